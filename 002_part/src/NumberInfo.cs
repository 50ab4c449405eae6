/*
 * Shows a non-negative integer as a row of digit objects under this transform. Each digit is
 * cloned from the prefab for that digit, and the row is aligned left, centre or right of the local
 * origin. Every call first removes the digits from the previous call. Clones are tracked per digit
 * position so that cleanNumbers can destroy them later.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class NumberInfo : InfoComponent
{
    [NonSerialized]
	public const int MAX_DIGITS = 6;
	
	public float space;
	
	public DimensionInfo[] numbers;
	
	/// <summary>
	/// Slot i holds the clone for the i-th digit counted from the least significant end.
	/// </summary>
	private InfoComponent[] numberObjects;
	
	public NumberInfo()
	{
		numberObjects = new InfoComponent[MAX_DIGITS];
	}
	
	public virtual void  setNumber(int number,NumberAlign align,float scale)
	{
		setNumber(number, align, scale, false, 0);
	}
	
	public virtual void  setNumber(int number,NumberAlign align,float scale,bool useMinDigits,int minDigits)
	{
		// Clears earlier digits first, so calling again replaces the display instead of stacking
		// clones.
		clean();
		float startX = 0;
		
		InfoComponent digitInfo = null;
		Transform transform = null;
		
        // if no number, it destroyes the object            
		if (number > 0 || (useMinDigits && minDigits > 0))
		{
			int digitsCount = 0;
			int[] digits = new int[MAX_DIGITS];
			float totalWidth = 0;
			
			// Digits are stored least significant first. Only the lowest six are kept; for
			// example, 1234567 shows 234567.
			while (number > 0 && digitsCount < MAX_DIGITS)
			{
				digits[digitsCount] = number % 10;
				number /= 10;
				// The width also counts a space after the last digit, so CENTER and RIGHT shift by
				// that extra space too. Example: 42 with widths 1, space 0.2 and scale 1 gives
				// 2.4.
				totalWidth += (numbers[digits[digitsCount]].widthWorld + space) * scale;
				digitsCount++;
			}
			if (useMinDigits)
			{
				// Pads with leading zeros. Example: 7 with minDigits 3 shows 007. A number of 0
				// with minDigits takes this branch and shows only zeros.
				while (digitsCount < minDigits && digitsCount < MAX_DIGITS)
				{
					digits[digitsCount] = 0;
					totalWidth += (numbers[digits[digitsCount]].widthWorld + space) * scale;
					digitsCount++;
				}
			}
			switch (align)
			{
				
				case NumberAlign.LEFT:
                    startX = 0;
					break;
				case NumberAlign.CENTER:
					startX = -(totalWidth / 2);
					break;
				case NumberAlign.RIGHT:
					startX = - totalWidth;
					break;
			}
			
			// Placed from the most significant digit, left to right. Each clone is centred at
			// startX plus half its width. Example: 42 centred puts 4 at -0.7 and 2 at 0.5.
			for (int i = digitsCount - 1; i >= 0; i--)
			{
				digitInfo = (InfoComponent) instantiate(numbers[digits[i]].gameObject).GetComponent( typeof(InfoComponent) );
				
				numberObjects[i] = digitInfo;
				transform = digitInfo.transform;
				transform.position = this.transform.position;
				transform.parent = this.transform;
				// Scale is set after parenting, so it is relative to this object.
				transform.localScale = Vector3.one * scale;
				
				var localPosition = transform.localPosition;
				localPosition.x = startX + (numbers[digits[i]].widthWorld / 2f)*scale;
				transform.localPosition = localPosition;
						
				startX += (numbers[digits[i]].widthWorld + space) * scale;
			}
		}
		else if (number == 0)
		{
			// number == 0
			switch (align)
			{
				
				case NumberAlign.LEFT:
					startX = 0;
					break;
				case NumberAlign.CENTER:
					startX = -(numbers[0].widthWorld / 2 * scale);
					break;
				case NumberAlign.RIGHT:
					startX = - numbers[0].widthWorld * scale;
					break;
			}
			// A plain 0, with no padding, is shown as a single zero digit aligned the same way.
			digitInfo = (InfoComponent) instantiate(numbers[0].gameObject).GetComponent( typeof(InfoComponent) );
			
			numberObjects[0] = digitInfo;
			transform = digitInfo.transform;
			transform.position = this.transform.position;
			transform.parent = this.transform;
			transform.localScale = Vector3.one * scale;
			
			var localPosition1 = transform.localPosition;
			localPosition1.x = startX + (numbers[0].widthWorld / 2f)*scale;
			transform.localPosition = localPosition1;

		}
		else
		{
			// Negative numbers show nothing.
			cleanNumbers();
		}
	}
	
	public override void  clean()
	{
		base.clean();
		cleanNumbers();
	}
	
	public virtual void  cleanNumbers()
	{
		// The unity bool conversion skips slots that are empty or whose object has already been
		// destroyed.
		for (int i = 0; i < numberObjects.Length; i++)
		{
			if (numberObjects[i])
			{
				numberObjects[i].destroy();
				numberObjects[i] = null;
			}
		}
	}
}
