/*
 * Draws a whole number as a row of digit sprites, optionally with comma groups. SetNumber hides
 * every existing item, then walks the digits from least significant, creating items on demand and
 * reusing them on later calls. Each new item becomes the first sibling, so higher digits come
 * earlier in sibling order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteNumberPad : MonoBehaviour
{
	public GameObject numberItemPrefab;
	public bool usingComma;
	
	private List<SpriteNumberItem> _numberList = new List<SpriteNumberItem>();
	private List<SpriteNumberItem> _commaList = new List<SpriteNumberItem>();

	void Start()
	{
		ClearPad();
	}

	private void ClearPad()
	{
		foreach (SpriteNumberItem numberItem in _numberList)
		{
			numberItem.gameObject.SetActive(false);
		}
		foreach (SpriteNumberItem commaItem in _commaList)
		{
			commaItem.gameObject.SetActive(false);
		}
	}

	private SpriteNumberItem CreateNumberItem()
	{
		GameObject go = Instantiate(numberItemPrefab);
		SpriteNumberItem item = go.GetComponent<SpriteNumberItem>();
		item.transform.SetParent(transform);
		item.transform.SetAsFirstSibling();
		return item;
	}

	public void SetNumber(long number)
	{
		ClearPad();
		int numberCount = 1;
		// Negative numbers are drawn from the magnitude of each digit.
		int digit = (int)Math.Abs(number % 10);

		do
		{
			// A comma goes before the 4th, 7th and later such digits. For 1234567, commas come
			// before digits 4 and 7, and the one before digit 4 is _commaList[0].
			if (usingComma && (numberCount - 1) % 3 == 0 && numberCount > 3)
			{
				// Comma items are created lazily, at most one for each new group.
				if (_commaList.Count < numberCount / 3)
					_commaList.Add(CreateNumberItem());

				_commaList[(numberCount / 3) - 1].SetComma(true);
				_commaList[(numberCount / 3) - 1].gameObject.SetActive(true);
			}
			
			if (_numberList.Count < numberCount)
				_numberList.Add(CreateNumberItem());

			_numberList[numberCount -1].SetNumber(digit, true);
			_numberList[numberCount -1].gameObject.SetActive(true);

			// Because the loop is a do-while, an input of 0 still draws one digit.
			number /= 10;
			digit = (int)Math.Abs(number % 10);
			numberCount++;

		} while (number != 0);
	}
}
