/*
 * Shows one digit or a comma as a sprite chosen from the numbers list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SpriteNumberItem : MonoBehaviour
{
	public Image targetImage;
	/// <summary>
	/// The comma sprite's position in numbers; with the default value, numbers needs at least 11
	/// entries.
	/// </summary>
	public int commaIndex = 10;
	public List<Sprite> numbers;

	public void SetNumber(int number, bool setNativeSize = false)
	{
		// A number at or above numbers.Count leaves the current sprite unchanged.
		if (number < numbers.Count)
		{
			targetImage.sprite = numbers[number];
			
			if (setNativeSize)
				targetImage.SetNativeSize();
		}
	}
	
	public void SetComma(bool setNativeSize = false)
	{
		targetImage.sprite = numbers[commaIndex];
		
		if (setNativeSize)
			targetImage.SetNativeSize();
	}
}
