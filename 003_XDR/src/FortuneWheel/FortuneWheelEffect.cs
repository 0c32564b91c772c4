/*
 * Drives the wheel scene's visual feedback: lights, glows, particles, the pointer pin and the win
 * banner. FortuneWheel switches it between its State values through SetEffectState, which routes
 * by name to the matching _On handler. It calls the result, pin and win methods directly as each
 * ring stops. PlayWin is a coroutine that FortuneWheel waits on before re-enabling spins.
 */
using System.Collections;
using HSPClient;
using structure;
using UnityEngine;
using UnityEngine.UI;

namespace FortuneWheel
{
	public class FortuneWheelEffect : MonoBehaviour
	{
		public GameObject[] readyParticleList;

		public Animator outlineLightAnimator;

		public Animator innerWheelGlowAnimator;
		public Animator outerWheelGlowAnimator;

		public Animator displayLightAnimator;

		public Animator pinAnimator;
		public GameObject pinObj;

		public GameObject resultInnerParticle;
		public GameObject resultOuterParticle;

		public GameObject innerBestObj;
		public GameObject outerBestObj;
		public Text outerBestTxt;

		public Animator winTxtAnimator;
		public Animator winAnimator;
		public Text winChipTxt;
		public GameObject winCaratObj;
		public Text winCaratTxt;

		public void SetEffectState(FortuneWheel.State state)
		{
			// SendMessage routes by name to the _On handler on this GameObject; each State value
			// has one here.
			SendMessage("_On" + state.ToString());
		}

		void _OnReady()
		{
			DebugLog.Warning("[Effect] _OnReady");

			// Ready is the no-coins look: ready particles and the result particles are off, and
			// the static pin is shown.
			_SetReadyParticleOn(false);
			_SetResultParticleOn(false);

			outlineLightAnimator.Play("Outline_Light_Effect_Ready01");

			innerWheelGlowAnimator.gameObject.SetActive(true);
			outerWheelGlowAnimator.gameObject.SetActive(true);
			innerWheelGlowAnimator.Play("Inner_Wheel_Glow_Ready01");
			outerWheelGlowAnimator.Play("Outer_Wheel_Glow_Ready01");
			innerBestObj.SetActive(false);
			outerBestObj.SetActive(false);

			displayLightAnimator.gameObject.SetActive(false);

			winTxtAnimator.gameObject.SetActive(false);
			winAnimator.gameObject.SetActive(false);

			_SetPinAnimatorOn(false);
		}

		void _SetReadyParticleOn(bool active)
		{
			for (int i = 0; i < readyParticleList.Length; i++)
			{
				readyParticleList[i].SetActive(active);
			}
		}

		void _SetResultParticleOn(bool active)
		{
			resultInnerParticle.SetActive(active);
			resultOuterParticle.SetActive(active);
		}

		/// <summary>
		/// SpinReady differs from Ready by ready particles, second-variant outline and inner glow,
		/// and the display light.
		/// </summary>
		void _OnSpinReady()
		{
			DebugLog.Warning("[Effect] _OnSpinReady");
			_SetReadyParticleOn(true);
			_SetResultParticleOn(false);

			outlineLightAnimator.Play("Outline_Light_Effect_Ready02");

			innerWheelGlowAnimator.gameObject.SetActive(true);
			outerWheelGlowAnimator.gameObject.SetActive(true);
			innerWheelGlowAnimator.Play("Inner_Wheel_Glow_Ready02");
			outerWheelGlowAnimator.Play("Outer_Wheel_Glow_Ready01");

			innerBestObj.SetActive(false);
			outerBestObj.SetActive(false);

			displayLightAnimator.gameObject.SetActive(true);
			displayLightAnimator.Play("Display_Light_Effect_Ready");

			winTxtAnimator.gameObject.SetActive(false);
			winAnimator.gameObject.SetActive(false);
			_SetPinAnimatorOn(false);
		}

		void _OnSpin()
		{
			DebugLog.Warning("[Effect] _OnSpin");

			_SetResultParticleOn(false);

			outlineLightAnimator.Play("Outline_Light_Effect_Spin");

			// Glows are hidden while spinning; SetInnerResult and SetOuterResult switch them back
			// on.
			innerWheelGlowAnimator.gameObject.SetActive(false);
			outerWheelGlowAnimator.gameObject.SetActive(false);

			displayLightAnimator.gameObject.SetActive(true);
			displayLightAnimator.Play("Display_Light_Effect_Spin");
		}

		/// <summary>
		/// Only logs; the stop visuals come from the Set*Result and Set*Best methods.
		/// </summary>
		void _OnSpinEnd()
		{
			DebugLog.Warning("[Effect] _OnSpinEnd");
		}

		public void PlayPin(bool isAuto)
		{
			_SetPinAnimatorOn(true);

			// The clip lengths match the default autoDuration of 2 and duration of 4 seconds.
			if (isAuto)
			{
				pinAnimator.Play("Wheel_Pin_Spin(2sec)");
				Speaker.instance.Play(SoundTag.fortune_wheel_auto_act);
			}
			else
			{
				pinAnimator.Play("Wheel_Pin_Spin(4sec)");
				Speaker.instance.Play(SoundTag.fortune_wheel_act);
			}
		}

		void _SetPinAnimatorOn(bool active)
		{
			// Swaps the static pin for the animated one, so exactly one of them is visible.
			pinObj.SetActive(!active);
			pinAnimator.gameObject.SetActive(active);
		}

		public void SetInnerResult()
		{
			innerWheelGlowAnimator.gameObject.SetActive(true);
			innerWheelGlowAnimator.Play("Inner_Wheel_Glow_Result");

			resultInnerParticle.SetActive(true);
		}

		public void SetOuterResult()
		{
			outerWheelGlowAnimator.gameObject.SetActive(true);
			outerWheelGlowAnimator.Play("Outer_Wheel_Glow_Result");

			displayLightAnimator.gameObject.SetActive(true);
			displayLightAnimator.Play("Display_Light_Effect_Result");
			outlineLightAnimator.Play("Outline_Light_Effect_Result");

			resultOuterParticle.SetActive(true);

			// Ends the outer spin by returning to the static pin.
			pinObj.SetActive(true);
			pinAnimator.gameObject.SetActive(false);
		}
		public void SetInnerBest()
		{
			innerWheelGlowAnimator.gameObject.SetActive(false);
			outerWheelGlowAnimator.gameObject.SetActive(false);

			displayLightAnimator.gameObject.SetActive(true);
			displayLightAnimator.Play("Display_Light_Effect_Result");
			outlineLightAnimator.Play("Outline_Light_Effect_Result");

			resultInnerParticle.SetActive(true);
			innerBestObj.SetActive(true);

			pinObj.SetActive(true);
			pinAnimator.gameObject.SetActive(false);
		}

		public void SetOuterBest(string outerBest)
		{
			innerWheelGlowAnimator.gameObject.SetActive(false);
			outerWheelGlowAnimator.gameObject.SetActive(false);

			displayLightAnimator.gameObject.SetActive(true);
			displayLightAnimator.Play("Display_Light_Effect_Result");
			outlineLightAnimator.Play("Outline_Light_Effect_Result");

			resultOuterParticle.SetActive(true);

			outerBestObj.SetActive(true);
			outerBestTxt.text = outerBest;

			pinObj.SetActive(true);
			pinAnimator.gameObject.SetActive(false);

		}

		public void SetWinTxt(long chip, long carat)
		{
			winChipTxt.text = Utility.MoneyToString(chip);

			// The carat row is hidden when the carat amount is 0; carat is scaled by 100 before
			// formatting, chip is not.
			if (carat != 0)
			{
				winCaratTxt.text = Utility.MoneyToString(carat*100);
				winCaratObj.SetActive(true);
				winCaratTxt.gameObject.SetActive(true);
			}
			else
			{
				winCaratObj.SetActive(false);
				winCaratTxt.gameObject.SetActive(false);
			}
		}


		public IEnumerator PlayWin(sbyte winEffectType)
		{
			// Short pause after the ring stops before the banner appears.
			yield return new WaitForSeconds(0.5f);

			winAnimator.gameObject.SetActive(true);
			winTxtAnimator.gameObject.SetActive(true);

			// Only types 0, 1 and 2 play a clip and sound; other values show the objects without
			// either.
			if (winEffectType == 0)
			{
				Speaker.instance.Play(SoundTag.fortune_slot_win_3);

				winAnimator.Play("Result_JackPot");
				winTxtAnimator.Play("Result_JackPot");
			}
			else if (winEffectType == 1)
			{
				Speaker.instance.Play(SoundTag.fortune_slot_win_2);

				winAnimator.Play("Result_MegaWin");
				winTxtAnimator.Play("Result_MegaWin");
			}
			else if (winEffectType == 2)
			{
				Speaker.instance.Play(SoundTag.fortune_slot_win_1);

				winAnimator.Play("Result_BigWin");
				winTxtAnimator.Play("Result_BigWin");
			}

			// The banner stays for 5 seconds and is then hidden.
			yield return new WaitForSeconds(5);
			winAnimator.gameObject.SetActive(false);
			winTxtAnimator.gameObject.SetActive(false);

			yield return null;
		}
	}
}
