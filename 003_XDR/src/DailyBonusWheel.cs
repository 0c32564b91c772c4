using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

/// <summary>
/// Bonus wheel of the daily, welcome and welcome-back popups: its slots show the amounts the
/// server sent, and it spins to the slot of the amount won, then calls callbackCompletedSpin.
/// </summary>
public class DailyBonusWheel : MonoBehaviour
{
	public Wheel wheel;
	public DailyBonusNum[] chipSlots;
	public DailyBonusNum[] caratSlots;
	public int extraTurns = 3;

	public Action callbackCompletedSpin;

	private int _wonSlot = -1;
	private int _slotCount = 1;
	private bool _spinPending = false;

	public int wonSlot { get { return _wonSlot; } }

	public void SetDailyBonus(IMessage message)
	{
		XXP_CASINO_DailyBonus_L2C_1 msg = (XXP_CASINO_DailyBonus_L2C_1)message;
		Set(msg.wheelChip, msg.wheelCarat, msg.chip, msg.carat);
	}

	public void SetGreetingNewUser(IMessage message)
	{
		XXP_CASINO_GreetingNewUser_L2C_1 msg = (XXP_CASINO_GreetingNewUser_L2C_1)message;
		Set(msg.wheelChip, msg.wheelCarat, msg.chip, msg.carat);
	}

	public void SetGreetingComeBack(IMessage message)
	{
		XXP_CASINO_GreetingComeBack_L2C_1 msg = (XXP_CASINO_GreetingComeBack_L2C_1)message;
		Set(msg.wheelChip, msg.wheelCarat, msg.chip, msg.carat);
	}

	void Set(List<long> wheelChip, List<long> wheelCarat, long chip, long carat)
	{
		gameObject.SetActive(true);
		Fill(chipSlots, wheelChip);
		Fill(caratSlots, wheelCarat);

		// The slot won is the one showing the chips won, else the one showing the carats won.
		_wonSlot = wheelChip.IndexOf(chip);
		if (_wonSlot < 0 || chip == 0)
		{
			int caratSlot = wheelCarat.IndexOf(carat);
			if (caratSlot >= 0)
				_wonSlot = caratSlot;
		}
		if (_wonSlot < 0)
			_wonSlot = 0;

		_slotCount = Math.Max(1, Math.Max(wheelChip.Count, wheelCarat.Count));

		// A popup queued by the popup list is set while still hidden: the wheel spins once it shows.
		_spinPending = true;
		if (isActiveAndEnabled)
			SpinToWonSlot();
	}

	void OnEnable()
	{
		if (_spinPending)
			SpinToWonSlot();
	}

	void SpinToWonSlot()
	{
		_spinPending = false;
		if (wheel == null)
		{
			OnSpinCompleted();
			return;
		}
		wheel.Reset();
		wheel.Spin(0f, 360f * extraTurns + _wonSlot * (360f / _slotCount), OnSpinCompleted);
	}

	static void Fill(DailyBonusNum[] slots, List<long> amounts)
	{
		if (slots == null)
			return;
		for (int i = 0; i < slots.Length; i++)
		{
			if (slots[i] == null)
				continue;
			slots[i].gameObject.SetActive(i < amounts.Count);
			if (i < amounts.Count)
				slots[i].SetAmount(amounts[i]);
		}
	}

	void OnSpinCompleted()
	{
		if (callbackCompletedSpin != null)
			callbackCompletedSpin();
	}
}
