/*
 * Lets a DailyBonusWheel handle the server bonus message chosen by BonusType. When the wheel
 * reports that its spin has finished, the popup reveals the aniList entries one by one, each
 * followed by its own delay. Show first hides every entry and the optional hide object. Closing
 * adds totalChip and totalCarat to the displayed account and clears
 * GlobalData.HoldUpdatingAccount.
 */
using UnityEngine;
using System.Collections;

public class BonusPopupBase : PopupBase {
	public enum BonusType
	{
		DAILY,
		WELCOME,
		WELCOME_BACK
	}
	
	[System.Serializable]
	public class BonusAni
	{
		public GameObject target;
		public float delay;
		public SoundTag sound;
		public bool playSound = true;
	}
	
	public BonusAni[] aniList;
	public DailyBonusWheel wheel;
	public BonusType bonusType;

	protected long totalChip = 0;
	protected long totalCarat = 0;
	[SerializeField]
	public GameObject _hideObject;

	public override void Show()
	{
		base.Show();

		if(_hideObject)
		{
			_hideObject.SetActive(false);
		}
		
		_ReadyAnimation();
	}

	void OnDisable()
	{
		// The sequence was started by string name, so it has to be stopped by the same name; this
		// halts it when the popup is disabled.
		StopCoroutine("_Play");
	}
	
	public override void OnClose()
	{
		base.OnClose();

		MCasinoLobby.instance.UpdateAccount(GlobalData.UIChips + totalChip, GlobalData.UICarats + totalCarat);
		GlobalData.HoldUpdatingAccount = false;
	}
	
	void _ReadyAnimation()
	{
		for(int i=0; i<aniList.Length; i++)
		{
			aniList[i].target.SetActive(false);
		}
	}
	
	public virtual void PlayAnimation()
	{
		
		if(_hideObject)
		{
			_hideObject.SetActive(true);
		}

		_PlayAnimation();
	}
	
	
	void _PlayAnimation()
	{
		// The first entry is activated at once and again inside the coroutine. Any other entries
		// stay hidden until their turn comes.
		aniList[0].target.SetActive(true);
		StartCoroutine("_Play");
	}
	
	IEnumerator _Play()
	{
		int index = 0;
		
		while(index < aniList.Length)
		{
			aniList[index].target.SetActive(true);
			Animation anim = aniList[index].target.GetComponent<Animation>();
			if(anim != null)
				aniList[index].target.GetComponent<Animation>().Play();
		
			yield return new WaitForSeconds(aniList[index].delay);
			
			// The wheel is hidden only after the first entry's delay has passed, so the wheel and
			// the first entry are on screen together until then.
			if(index == 0)
			{
				wheel.gameObject.SetActive(false);
			}
			index++;
		}
	}
	
	public virtual void SetInfo(XDR.IMessage message)
	{
		switch(bonusType)
		{
		case BonusType.DAILY:		
			wheel.SetDailyBonus(message);
			break;
		case BonusType.WELCOME:
			wheel.SetGreetingNewUser(message);
			break;
		case BonusType.WELCOME_BACK:
			wheel.SetGreetingComeBack(message);
			break;
		}
		
		// The wheel calls PlayAnimation when its spin completes, which starts the reveal sequence.
		wheel.callbackCompletedSpin = PlayAnimation;
	}
	
	public void _OnCollect()
	{
		OnClose();
	}
}
