using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Money label that can count its shown amount to another one over a time.
/// </summary>
public class TextCounter : Text
{
	private Coroutine _counting;

	public Rect3D CalcSize(string str)
	{
		return Utility.CalcSize(this, str);
	}

	/// <summary>
	/// Counts from the amount shown now to target in duration seconds.
	/// </summary>
	public void Count(long target, float duration)
	{
		if (_counting != null)
			StopCoroutine(_counting);
		_counting = null;
		if (duration <= 0f || !gameObject.activeInHierarchy)
		{
			text = Utility.MoneyToString(target);
			return;
		}
		_counting = StartCoroutine(_Count(ParseMoney(text), target, duration));
	}

	IEnumerator _Count(long from, long to, float duration)
	{
		float elapsed = 0f;
		while (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			float t = Mathf.Clamp01(elapsed / duration);
			text = Utility.MoneyToString((long)(from + (to - from) * (double)t));
			yield return null;
		}
		text = Utility.MoneyToString(to);
		_counting = null;
	}

	/// <summary>
	/// Reads the amount back from a money text (which shows hundredths as whole units): digits with
	/// separators and a decimal point, and a K, M or B unit.
	/// </summary>
	static long ParseMoney(string str)
	{
		if (string.IsNullOrEmpty(str))
			return 0;

		double value = 0;
		double fraction = 0;
		double scale = 1;
		bool afterPoint = false;
		foreach (char c in str)
		{
			if (c >= '0' && c <= '9')
			{
				if (afterPoint) { fraction = fraction * 10 + (c - '0'); scale *= 10; }
				else value = value * 10 + (c - '0');
			}
			else if (c == '.') afterPoint = true;
			else if (c == 'K' || c == 'k') { value = (value + fraction / scale) * 1000; fraction = 0; scale = 1; }
			else if (c == 'M' || c == 'm') { value = (value + fraction / scale) * 1000000; fraction = 0; scale = 1; }
			else if (c == 'B' || c == 'b') { value = (value + fraction / scale) * 1000000000; fraction = 0; scale = 1; }
		}
		return (long)((value + fraction / scale) * 100);
	}
}
