/*
 * Two public methods each play one coin bank pile sound through Speaker.
 */
using UnityEngine;

public class CoinBankSound : MonoBehaviour {


	public void Sound_PileShine()
	{
		Speaker.instance.Play (SoundTag.cb_pile_shine_s);
	}

	public void Sound_PileFill()
	{
		Speaker.instance.Play (SoundTag.cb_pile_fill);
	}
}
