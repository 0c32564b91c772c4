/*
 * Sets the views shown by the fortune wheel screen from server values: the inner and outer wheel
 * slices, pay-table chip amounts, rows in the scrolling results list, and the spin button. Each
 * item class only sets the visuals of the widgets wired to it. The spin button controller maps a
 * state value to a handler method by name, and its credit count decides whether any state change
 * is applied at all.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using XDR;

namespace FortuneWheel
{
	public class InnerWheelListItem : MonoBehaviour
	{
		public Image wheel;
		public Text  valueTxt;
		public Outline outline;

		public Image jackpot;

		public GameObject dimmed;

		public void SetColor(Color wheelColor, Color strokeColor)
		{
			wheel.color = wheelColor;
			outline.effectColor = strokeColor;
		}

		/// <summary>
		/// A jackpot slice shows the jackpot image instead of the amount text; the text is still
		/// written, just hidden.
		/// </summary>
		public void SetValue(long value, bool isJackpot = false)
		{
			valueTxt.text = Utility.MoneyToString(value, true, M2S_OPT.SHOW_TENTH_PLACE); 	

			jackpot.gameObject.SetActive(isJackpot);
			valueTxt.gameObject.SetActive(!isJackpot);
		}

		public void SetDimmed(bool active)
		{
			this.dimmed.SetActive(active);
		}
	}


	public class OuterWheelListItem : MonoBehaviour
	{
		public enum Type
		{
			MULTIPLE = 1,
			CARAT = 2,
		}

		public Image wheel;
		public Text  valueTxt;
		public Outline outline;
		public GameObject caratPanel;
		public GameObject dimmed;

		public void SetColor(Color wheelColor, Color strokeColor)
		{
			wheel.color = wheelColor;
			outline.effectColor = strokeColor;
		}

		/// <summary>
		/// The raw sbyte from the server is cast to Type; any value other than 1 takes the carat
		/// branch.
		/// </summary>
		public void SetValue(sbyte type, long value)
		{
			if ((Type)type == Type.MULTIPLE)
			{
				valueTxt.text = "X"+value.ToString();
				caratPanel.SetActive(false);
			}
			else
			{
				// Carat values are scaled by 100 before formatting, so a carat value of 5 is
				// passed in as 500.
				valueTxt.text = Utility.MoneyToString(value * 100, true, M2S_OPT.SHOW_TENTH_PLACE); 				

				caratPanel.SetActive(true);
			}
		}

		public void SetDimmed(bool active)
		{
			this.dimmed.SetActive(active);
		}
	}

	
	public class PayTableListItem : MonoBehaviour
	{
		public Text chipTxt;

		public void SetChip(long chip)
		{
			// Integer division drops the last two digits before grouping, so 1234567 is shown as
			// "12,345".
			chipTxt.text = string.Format("{0:#,0}", chip/100);
		}
	}

	public class ResultListItem : ReuseScrollRectItem
	{
		public Text spinCountText;
		public Text chipText;
		public GameObject bonus;
		public Text bonusText;


		/// <summary>
		/// spinCount is the one-based row number supplied by the list, and the carat bonus row
		/// appears only when the result has carats.
		/// </summary>
		public void Reset(XXP_CASINO_RunGachaWheel_L2C_1 result, int spinCount)
		{
			spinCountText.text = spinCount.ToString() + " SPIN";
			chipText.text = Utility.MoneyToString(result.chip);

			if (result.carat != 0)
			{
				bonusText.text = Utility.MoneyToString(result.carat * 100);
				bonus.gameObject.SetActive(true);
			}
			else
			{
				bonus.gameObject.SetActive(false);
			}
		}



	}

	public class SpinButtonController : MonoBehaviour
	{
		public enum State
		{
			NormalSpinReady = 0,
			NormalSpin,
			NormalAuto,
			Press,
		}

		public GameObject normalObj;
		public GameObject pressObj;
		public GameObject noCreditObj;
		public GameObject haveCreditObj;
		public GameObject haveCredit_Press;
		public Animator haveCredit_Normal_Spin;
		public Animator haveCredit_Normal_Auto;

		public Text spinTxt;
		public Text defTxt;

		public Text creditCountTxt;

		public void SetButtonState(bool press)
		{
			normalObj.SetActive(!press);
			pressObj.SetActive(press);
		}

		/// <summary>
		/// The state name is turned into a method name, so State.Press calls _OnPress; renaming an
		/// enum member without renaming its handler leaves that state with no handler. While the
		/// with-credit object is inactive, no state change is applied.
		/// </summary>
		public void SetButtonState(State srate)
		{
			if( haveCreditObj.activeSelf == false )
				return;

			// SendMessage calls a method with this name on every component of this GameObject.
			this.SendMessage("_On"+srate.ToString());
		}

		private void _OnPress()
		{
			DebugLog.Warning("_OnPress");
			_HideAllObj();
			pressObj.SetActive(true);
			haveCredit_Press.SetActive(true);
		}

		private void _OnNormalSpinReady()
		{
			DebugLog.Warning("_OnNormalSpinReady");
			_HideAllObj();
			normalObj.SetActive(true);
			haveCredit_Normal_Spin.gameObject.SetActive(true);

			haveCredit_Normal_Spin.Play("Spin_Btn_Ready");
		}

		private void _OnNormalSpin()
		{
			DebugLog.Warning("_OnNormalSpin");
			_HideAllObj();
			normalObj.SetActive(true);
			haveCredit_Normal_Spin.gameObject.SetActive(true);

			haveCredit_Normal_Spin.Play("Spin_Btn_Spin");
		}

		/// <summary>
		/// Unlike the spin states, auto mode only activates the animator's object and does not
		/// start a named animation.
		/// </summary>
		private void _OnNormalAuto()
		{
			DebugLog.Warning("_OnNormalAuto");
			_HideAllObj();
			normalObj.SetActive(true);
			haveCredit_Normal_Auto.gameObject.SetActive(true);
		}

		/// <summary>
		/// Each handler first turns everything off, so only the objects the current state enables
		/// stay visible.
		/// </summary>
		private void _HideAllObj()
		{
			haveCredit_Press.SetActive(false);
			haveCredit_Normal_Spin.gameObject.SetActive(false);
			haveCredit_Normal_Auto.gameObject.SetActive(false);

			normalObj.SetActive(false);
			pressObj.SetActive(false);
		}

		/// <summary>
		/// While spinning, only the count text changes, so the credit and no-credit panels stay as
		/// they were. When not spinning and the count is zero or less, the text keeps its old value
		/// and the no-credit panel is shown instead.
		/// </summary>
		public void SetCredit(int remainCredit, bool spinning = false)
		{
			if( spinning )
			{
				creditCountTxt.text = string.Format(LanguagePack.GetMultiLingualText("GACHA_COMMON_COIN")+" : {0}", remainCredit);
			}
			else
			{
				if( remainCredit > 0 )
				{
					creditCountTxt.text = string.Format(LanguagePack.GetMultiLingualText("GACHA_COMMON_COIN")+" : {0}", remainCredit);
				}

				noCreditObj.SetActive(remainCredit <= 0);
				haveCreditObj.SetActive(remainCredit > 0);
			}
		}

		public void SetAuto(bool auto)
		{
			spinTxt.text = auto ? LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON2") : LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON1");
			defTxt.text = auto ? LanguagePack.GetMultiLingualText("GACHA_WHEEL_BUTTON2") : LanguagePack.GetMultiLingualText("GACHA_WHEEL_BUTTON1");
		}
	}
}
