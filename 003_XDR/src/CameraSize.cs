/*
 * Computes a virtual camera size whose height is fixed at 1000 and whose width scales with the
 * screen's long-side to short-side ratio, and sorts that ratio into one of five aspect buckets.
 * The shared instance is created and initialised on first access only, so later screen changes are
 * not picked up unless Init is called again.
 */
using UnityEngine;
using Logger = Flush.Components.Logger;

public class CameraSize
{
	const float m_defaultScreenWidth = 1000.0f;
	const float m_defaultScreenHeight = 1000.0f;
	const float m_defMinScreenWidth = 853.333333f;

	public float m_width;//使用的game view的width
	public float m_height;
	public float m_resolutionRatio;

	public enum ScreenRatio
	{
		_16TO9 = 0,
		_16TO10,
		_5TO3,
		_3TO2,
		_4TO3,
	}

	static CameraSize s_instance = null;

	public CameraSize() {}

	public static CameraSize	instance 	{
		get
		{
			if (s_instance == null) {
				s_instance = new CameraSize ();
				s_instance.Init ();
			}

			return s_instance;
		}
	}

	public void Init()
	{
		m_height = m_defaultScreenHeight;
		float ratio = GetScreenRatio ();
		m_width = m_defaultScreenWidth * ratio;
		// Linear map where a width of 853.33 gives 1 and a width of 1000 gives 0. Wider widths go
		// below zero: on a 4:3 screen the width is 1333.33, giving 1 - 480/146.67 ≈ -2.27.
		m_resolutionRatio = 1.0f - (m_width - m_defMinScreenWidth) / (m_defaultScreenWidth - m_defMinScreenWidth);
		Logger.Log("CameraSize:Init() - width:" + m_width + ",height:" + m_height);
	}

	public float GetDefaultScreenWidth()
	{
		return m_defaultScreenWidth;
	}

	public float GetDefaultScreenHeight()
	{
		return m_defaultScreenHeight;
	}

	public float GetScreenRatio()
	{
		// Long side over short side, so the result is at least 1 in either orientation.
		if (Screen.width < Screen.height) { // rotation screen
			return (float)Screen.height / (float)Screen.width;
		} else {
			return (float)Screen.width / (float)Screen.height;
		}
	}
	/// <summary>
	/// Thresholds are checked in ascending order, so 5:3 (1.667) passes 1.63 and lands in _5TO3,
	/// and 16:9 (1.778) reaches the last branch. The return value is the enum number, where _16TO9
	/// is 0, not a rank by ratio.
	/// </summary>
	public int GetScreenRatioIndex()
	{
		float ratio = GetScreenRatio ();
		if(ratio < 1.4) // 4:3
		{
			return (int)ScreenRatio._4TO3;
		}
		else if(ratio < 1.53) // 3:2
		{
			return (int)ScreenRatio._3TO2;
		}
		else if(ratio < 1.63) // 16:10
		{
			return (int)ScreenRatio._16TO10;
		}
		else if(ratio < 1.7) // 5:3
		{
			return (int)ScreenRatio._5TO3;
		}
		else // 16:9
		{
			return (int)ScreenRatio._16TO9;
		}
	}

	public bool IsScreen4to3Ratio()
	{
		if (GetScreenRatioIndex () == (int)ScreenRatio._4TO3) {
			return true;
		}
		return false;
	}
}
