/*
 * Gathers stateless helpers for a card-game UI: moving transforms, formatting money with K/M/B
 * suffixes, mapping cards to sprite indices, measuring text, converting Unix times, choosing a
 * product price, and dumping objects to the log by reflection. The money helpers share one path.
 * GetMoneyUnit picks a unit from thresholds. The three-argument MoneyToString then divides by that
 * unit and treats the last two digits of the result as a fraction. MakeClassLog walks public
 * fields recursively into one StringBuilder and writes the log only when the top-level call
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Logger = Flush.Components.Logger;

public static class Utility
{
	/// <summary>
	/// transform의 localPosition의 Z btw localZ = 0으로 설정
	/// </summary>
	public static void LocalZTo0(Transform t)
	{
		// localPosition returns a Vector3 copy, so the copy is edited and then assigned back.
		// Setting t.localPosition.z directly would not compile.
		var pos = t.localPosition;
		pos.Set(pos.x, pos.y, 0);
		t.localPosition = pos;
	}
	
	/// <summary>
	/// transform의 localPosition의 Z btw localZ = z로 설정
	/// </summary>
	public static void LocalZTo(Transform t, float localZ)
	{
		var pos = t.localPosition;
		pos.Set(pos.x, pos.y, localZ);
		t.localPosition = pos;
	}

	public static string NumberToCommaString(long number)
	{
		// "N0" uses the current culture's group separator and no decimals. For example, 1234567
		// becomes "1,234,567" under en-US.
		return number.ToString("N0");
	}
	
	/// <summary>
	/// Example: 250,000,000 reaches the MEGA unit. Dividing by 1,000,000 gives 250, whose last two
	/// digits are the fraction, so the result is "2M" with no decimals requested.
	/// </summary>
	public static string BaccaratMoneyToString(long money)
	{
		string str = null;
		MONEY_UNIT unit = GetMoneyUnit(money, 100000, 100000000);

		if(MONEY_UNIT.ONE == unit)
		{
			str = MoneyToString(money);
		}
		else if(MONEY_UNIT.KILO == unit)
		{
			str = MoneyToString(money, MONEY_UNIT.KILO);
		}
		else
		{
			str = MoneyToString(money, MONEY_UNIT.MEGA);
		}
		
		return str;
	}

	/// <summary>
	/// Same as BaccaratMoneyToString: raw 50,000 gives "500" and 300,000 gives "3K".
	/// </summary>
	public static string HoldemSidePotMoneyToString(this long money)
	{
		string str = null;
		MONEY_UNIT unit = GetMoneyUnit(money, 100000, 100000000);
		
		if(MONEY_UNIT.ONE == unit)
		{
			str = MoneyToString(money);			
		}
		else if(MONEY_UNIT.KILO == unit)
		{
			str = MoneyToString(money, MONEY_UNIT.KILO);
		}
		else
		{
			str = MoneyToString(money, MONEY_UNIT.MEGA);
		}
		
		return str;
	}

	public static string MoneyToString(this long money, params M2S_OPT[] options)
	{
		// Never scales. For example, 12,345 gives "123", or "123.45" with SHOW_HUNDREDTH_PLACE.
		return MoneyToString(money, MONEY_UNIT.ONE, options);
	}

	public static string MoneyToString(this long money, bool addUnit, params M2S_OPT[] options)
	{
		// With addUnit, the unit comes from the default thresholds, so the result can be ONE, KILO
		// or MEGA but not GIGA.
		if(addUnit)
			return MoneyToString(money, GetMoneyUnit(money, 100000, 100000000), options);
		
		return MoneyToString(money, MONEY_UNIT.ONE, options);
	}
	
	/// <summary>
	/// Scales money by unit and prints the last two digits of the scaled value as a fraction, so
	/// amounts count in hundredths. When both tenth and hundredth options are passed, the later one
	/// wins.
	/// </summary>
	public static string MoneyToString(long money, MONEY_UNIT unit, params M2S_OPT[] options)
	{
		byte decimalPlace = 0;
		bool IsZero = false;
		bool IsComma = false;
		
		foreach(var option in options)
		{
			switch(option)
			{
			case M2S_OPT.SHOW_TENTH_PLACE:
				decimalPlace = 1;
				break;
				
			case M2S_OPT.SHOW_HUNDREDTH_PLACE:
				decimalPlace = 2;
				break;
				
			case M2S_OPT.SHOW_ZERO_POINT:
				IsZero = true;
				break;

			case M2S_OPT.HIDE_COMMA:
				// HIDE_COMMA sets IsComma, and a true IsComma prints the whole part without group
				// separators.
				IsComma = true;
				break;
			}
		}
		
		string unitString = string.Empty;
		
		switch(unit)
		{
		case MONEY_UNIT.ONE:
			break;
			
		case MONEY_UNIT.KILO:
			// Integer division truncates: 123,456 becomes 123 before the fraction split.
			money /= 1000;
			unitString = "K";
			break;
			
		case MONEY_UNIT.MEGA:
			money /= 1000000;
			unitString = "M";
			break;

		// GIGA is reached only when a caller passes it explicitly, because GetMoneyUnit never
		// returns it.
		case MONEY_UNIT.GIGA:
			money /= 1000000000;
			unitString = "B";
			break;
		}

		string val2 = string.Empty;
		// The last two digits become val and the rest becomes the whole part. For example, 12,345
		// gives whole 123 and val 45.
		int val = (int)(money % 100);
		money = money / 100;
		
		if(1 == decimalPlace) // Tenth
		{
			// The tenth place truncates instead of rounding: val 57 becomes 5.
			val = val / 10;
			val2 = val.ToString("D1");
		}
		else if(2 == decimalPlace) // Hundredth
		{
			val2 = val.ToString("D2");
		}
		
		System.Text.StringBuilder str = new System.Text.StringBuilder();
		
		if(IsComma)
		{
			str.Append(money.ToString());
		}
		else
		{
			str.Append(NumberToCommaString(money));
		}

		// The fraction is printed only when decimals were requested and are nonzero or
		// SHOW_ZERO_POINT is set. With SHOW_TENTH_PLACE, 1,200 gives "12", and adding
		// SHOW_ZERO_POINT gives "12.0".
		if(0 != decimalPlace && (IsZero || 0 != val))
		{
			str.Append(".");
			str.Append(val2);
		}
		
		str.Append(unitString);
		
		return str.ToString();
	}
	
	public static MONEY_UNIT GetMoneyUnit(long money, long kilo = 100000, long mega = 100000000)
	{
		MONEY_UNIT unit = MONEY_UNIT.ONE;
		
		// The raw amount is compared against the thresholds, and mega is checked first. With the
		// defaults, 99,999 is ONE, 100,000 is KILO and 100,000,000 is MEGA.
		if(mega <= money)
		{
			unit = MONEY_UNIT.MEGA;
		}
		else if(kilo <= money)
		{
			unit = MONEY_UNIT.KILO;
		}
		
		return unit;
	}
	
	public static void AddMoneyUnit(ref string str, MONEY_UNIT unit)
    {
		// Appends the same suffix letters that MoneyToString uses. ONE leaves the string
		// unchanged.
		switch(unit)
		{
		case MONEY_UNIT.KILO:
			str += "K";
			break;
		case MONEY_UNIT.MEGA:
			str += "M";
			break;
		case MONEY_UNIT.GIGA:
			str += "B";
			break;
		}
	}

	public static void InvokeOnce(MonoBehaviour mono, string methodName, float time)
	{
		// Cancelling first leaves a single pending call of methodName and restarts its delay from
		// now.
		if(mono.IsInvoking(methodName))
		{
			mono.CancelInvoke(methodName);
		}

		mono.Invoke(methodName ,time);
	}
	
	public static string GetBetTypeString(BET_TYPE betType)
	{
		string str = string.Empty;
		return str;
	}
	
	public static int ConvertToCardIndex(_CARD cardData)
	{
		int i = 0;
		
		// 이미지 순서라서 좀 이상함
		switch(cardData.suit)
		{
		// Maps the suit bit to a row of 13 cards: 0x8 gives row 0, 0x2 row 1, 0x4 row 2 and 0x1
		// row 3. Any other suit value keeps row 0.
		case 0x1:
			i = 3;
			break;
		case 0x2:
			i = 1;
			break;
		case 0x4:
			i = 2;
			break;
		case 0x8:
			i = 0;
			break;
		}
		
		// rank 0 is shown as 2, and rank 12 (j 14) is moved to 1 as the Ace. Example: suit 0x2
		// with rank 12 gives 1 + 13 = 14, and suit 0x8 with rank 0 gives 2. Results run from 1 to
		// 52.
		int j = cardData.rank + 2;
		if(j == 14)
		{	// Ace
			j = 1;
		}
		j += 13 * i;
		
		return j;
	}
	
	public static bool SetTexture(RawImage ri, string path)
	{
		// Returns false when nothing exists at the path. The explicit cast throws if the loaded
		// asset is not a Texture2D.
		Texture2D tex = (Texture2D)Resources.Load(path);
		
		if(null != tex)
		{
			SetTexture(ri, tex);
			tex = null;
			
			return true;
		}
		
		return false;
	}
	
	public static void SetTexture(RawImage ri, Texture2D tex)
	{
		ri.texture = tex;
		// Resets uvRect so the whole texture is shown.
		ri.uvRect = new Rect(0, 0, 1, 1);
	}

	public static void SetLocalXPosition(GameObject obj, float x)
	{
		Vector3 pos = obj.transform.localPosition;
		pos.x = x;
		obj.transform.localPosition = pos;
	}

	public static void SetLocalZPosition(GameObject obj, float z)
	{
		Vector3 pos = obj.transform.localPosition;
		pos.z = z;
		obj.transform.localPosition = pos;
	}
	
	public static void MakeClassLog(this object obj, int indent = 0, System.Text.StringBuilder stringBuilder = null, bool fileLog = false)
	{
        // All reflection work is skipped while logging is off.
        if(Logger.Level == Logger.Level_None)
            return;

		if(null == stringBuilder)
		{
			stringBuilder = new System.Text.StringBuilder();
		}
		
		// Only the top-level call, with indent 0, writes the header line. Recursive calls pass a
		// larger indent and skip it.
		if(0 == indent)
		{
			string str = obj.ToString();
			string prefix = "-";

			// If the second-to-last character is "_", the last two characters are dropped before
			// the suffix check. For example, "ABC2C_1" becomes "ABC2C".
			if(2 < str.Length && "_" == str.Substring(str.Length-2, 1))
			{
				str = str.Substring(0, str.Length-2);
			}

			// 서버에서 받은 거면 <-, client 에서 보낸 거면 -> 로 표시
			if(2 < str.Length)
			{
				string suffix = str.Substring(str.Length-2, 2);

				if("2C" == suffix)
				{
					prefix = "<-";
				}
				else if("2S" == suffix || "2L" == suffix ||"2R" == suffix)
				{
                    prefix = "->";
                }
			}
            
			stringBuilder.Append(prefix);
			// The header prints the untrimmed obj.ToString(); the trimmed str only chooses the
			// arrow.
			stringBuilder.Append(obj.ToString());
			stringBuilder.Append("\n");
		}
		
		indent += 1;
		
		string space = new string(' ', indent);
		// GetFields() without flags returns public fields, both static and instance.
		System.Reflection.FieldInfo[] fieldInfoArr = obj.GetType().GetFields();
		
		foreach(System.Reflection.FieldInfo fieldInfo in fieldInfoArr)
		{
			if(fieldInfo.FieldType.IsPrimitive || fieldInfo.FieldType == typeof(string))
			{
				// Every primitive or string field is printed as name:value, except a static field
				// named nMsgID.
				if(!fieldInfo.IsStatic || !fieldInfo.Name.Equals("nMsgID"))
				{
					stringBuilder.Append(space);
					stringBuilder.Append(fieldInfo.Name);
					stringBuilder.Append(":");
					stringBuilder.Append(fieldInfo.GetValue(obj));
					stringBuilder.Append("\n");
				}
			}
			else if(null != fieldInfo.FieldType.Namespace && fieldInfo.FieldType.Namespace.Equals("System.Collections.Generic"))
			{
				// Each element of a generic collection is printed as name(index) and then dumped
				// recursively. A null collection is treated as empty and printed as name(empty).
				int i = 0;
				
				foreach(object tmp in (IEnumerable)fieldInfo.GetValue(obj) ?? new object[0])
				{
					stringBuilder.Append(space);
					stringBuilder.Append("-");
					stringBuilder.Append(fieldInfo.Name);
					stringBuilder.Append("(");
					stringBuilder.Append(i);
					stringBuilder.Append(")\n");
					
					MakeClassLog(tmp, indent, stringBuilder);
					++i;
				}
				
				if(0 == i)
				{
					stringBuilder.Append(space).Append("-").Append(fieldInfo.Name).Append("(empty)\n");
				}
			}
			else
			{
				stringBuilder.Append(space);
				stringBuilder.Append("-");
				stringBuilder.Append(fieldInfo.Name);
				stringBuilder.Append("\n");
                // Any other field prints its name and then, when not null, its own fields one
                // level deeper.
                object fieldValue = fieldInfo.GetValue(obj);
                if(null != fieldValue)
                {
                    MakeClassLog(fieldValue, indent, stringBuilder);
                }
			}
		}
		
		// indent was incremented above, so 1 here means this is the top-level call. It finishes
		// the text and writes it once.
		if(1 == indent)
		{
			// 마지막 "\n" 제거
			stringBuilder.Remove(stringBuilder.Length-1, 1);
			stringBuilder.Append("\ntime : " + Time.time);
			Logger.Log(stringBuilder.ToString());

			if( fileLog)
			{
				// Recursive calls never pass fileLog, so only the top-level call's argument
				// decides file output.
				DebugLog.OutputFile(string.Empty, stringBuilder.ToString());
			}
		}
	}

    public static bool IsSameCard(_CARD card1, _CARD card2)
    {
        if((card1.suit == card2.suit) && (card1.rank == card2.rank))
        {
            return true;
        }
        return false;
    }

    //// <summary>
    /// Text Renderer를 이용하여 UIText가 사용하는 공간의 크기를 반환.
    /// (위치, 정점 월드 좌표 구함)
    /// </summary>
    public static Rect3D CalcTextRendererSize(UnityEngine.UI.Text text)
    {
        // Builds the top-left, top-right and bottom-left corners of the renderer's world bounds on
        // the bounds' near z plane. Without a Renderer it returns an empty Rect3D.
        if (text.GetComponent<Renderer>() == null)
        {
            return new Rect3D();
        }

        Renderer renderer = text.GetComponent<Renderer>();
        Vector3 min = renderer.bounds.min;
        Vector3 max = renderer.bounds.max;

        Vector3 pos1 = new Vector3(min.x, max.y, min.z);
        Vector3 pos2 = new Vector3(max.x, max.y, min.z);
        Vector3 pos3 = new Vector3(min.x, min.y, min.z);
        
        return new Rect3D(pos1, pos2, pos3);
    }

    /// <summary>
    /// Text를 이용하여 UIText가 사용하는 공간의 크기를 반환.
    /// (위치, 정점 월드 좌표 구함)
    /// </summary>
    //postion은 pivot의 위치
    public static Rect3D CalcSize(UnityEngine.UI.Text uiText, string text)
    {
        return CalcSize(uiText.font, uiText.fontSize, uiText.fontStyle, uiText.alignment, uiText.transform.position, text);
    }

    public static Rect3D CalcSize(UnityEngine.Font font, int fontSize, UnityEngine.FontStyle fontStyle, UnityEngine.TextAnchor anchor, Vector3 position, string text)
    {
        // Measures the string with an IMGUI GUIStyle using the text's font and style, at a
        // scaled-down size.
        UnityEngine.GUIStyle style = new UnityEngine.GUIStyle();
        style.font = font; // font
        style.fontSize = (int)(fontSize / 2.05f); // UnityEditor에 나오는 폰트 사이즈의 절반
        style.fontStyle = fontStyle;
        UnityEngine.Vector2 textSize = style.CalcSize(new UnityEngine.GUIContent(text));       
        // Each anchor case places the measured box around position and passes three corners in
        // order: top-left, top-right and bottom-left, with y growing upward. Example: UpperLeft at
        // (0,0) with size (40,10) gives (0,10), (40,10) and (0,0). Unlisted anchors give an empty
        // Rect3D.
        switch (anchor)
        {
            case TextAnchor.UpperCenter: return new Rect3D(new Vector3(position.x - textSize.x * 0.5f, position.y + textSize.y), new Vector3(position.x + textSize.x * 0.5f, position.y + textSize.y), new Vector3(position.x - textSize.x * 0.5f, position.y));
            case TextAnchor.UpperLeft:   return new Rect3D(new Vector3(position.x, position.y + textSize.y), new Vector3(position.x + textSize.x, position.y + textSize.y), new Vector3(position.x, position.y));
            case TextAnchor.UpperRight:  return new Rect3D(new Vector3(position.x - textSize.x, position.y + textSize.y), new Vector3(position.x, position.y + textSize.y), new Vector3(position.x - textSize.x, position.y));
            case TextAnchor.MiddleCenter: return new Rect3D(new Vector3(position.x - textSize.x * 0.5f, position.y + textSize.y * 0.5f), new Vector3(position.x + textSize.x * 0.5f, position.y + textSize.y * 0.5f), new Vector3(position.x - textSize.x * 0.5f, position.y - textSize.y * 0.5f));
            case TextAnchor.MiddleLeft: return new Rect3D(new Vector3(position.x, position.y + textSize.y * 0.5f), new Vector3(position.x + textSize.x, position.y + textSize.y * 0.5f), new Vector3(position.x, position.y - textSize.y * 0.5f));
            case TextAnchor.MiddleRight: return new Rect3D(new Vector3(position.x - textSize.x, position.y + textSize.y * 0.5f), new Vector3(position.x, position.y + textSize.y * 0.5f), new Vector3(position.x - textSize.x, position.y - textSize.y * 0.5f));
            case TextAnchor.LowerCenter: return new Rect3D(new Vector3(position.x - textSize.x * 0.5f, position.y), new Vector3(position.x + textSize.x * 0.5f, position.y), new Vector3(position.x - textSize.x * 0.5f, position.y - textSize.y));
            case TextAnchor.LowerLeft: return new Rect3D(new Vector3(position.x, position.y), new Vector3(position.x + textSize.x, position.y), new Vector3(position.x, position.y - textSize.y));
            case TextAnchor.LowerRight: return new Rect3D(new Vector3(position.x - textSize.x, position.y), new Vector3(position.x, position.y), new Vector3(position.x - textSize.x, position.y - textSize.y));
            default:
                return new Rect3D();
        }
    }

	public static System.DateTime DefaultUnixTimestamp()
	{
		// The DateTime is built without a DateTimeKind, so it is Unspecified and no time-zone
		// conversion happens.
		return new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
	}

	public static System.DateTime ConvertFromUnixTimestamp(double timestamp)
	{
		return DefaultUnixTimestamp().AddSeconds(timestamp);
	}

	public static long ConvertToUnixTimestamp(this System.DateTime date)
	{
		System.DateTime origin = DefaultUnixTimestamp();

		// Floor rounds toward negative infinity: 1.9 seconds after the epoch gives 1, and 0.5
		// seconds before it gives -1.
		return (long)System.Math.Floor(date.Subtract(origin).TotalSeconds);
	}

	public static XXP_CASINO_ProductPrice_1 GetLocalCurrency(List<XXP_CASINO_ProductPrice_1> priceList)
	{
		// Find Local Currency
		XXP_CASINO_ProductPrice_1 localInfo = priceList.Find((info) => {
			return info.currency == FBCurrency._preferredCurrency;
		});

		// Convert USD to local currency
		if (localInfo == null)
		{
			XXP_CASINO_ProductPrice_1 usdInfo = priceList.Find((info) => {
				return info.currency == FBCurrency._defaultCurrency;
			});
			
			if (usdInfo == null)
			{
				DebugLog.Error("ERROR : CHECK DEFAULT CURRENCY (EX. USD)");
				return null;
			}

			localInfo = new XXP_CASINO_ProductPrice_1();
			localInfo.currency = FBCurrency._preferredCurrency;
			// The converted price is the default price multiplied by _usdExchangeInverseRate; a
			// price of 2 with a rate of 1100 becomes 2200.
			localInfo.price = usdInfo.price * FBCurrency._usdExchangeInverseRate;
		}


		return localInfo;
	}
}
