/*
 * Flies a gift icon between two world positions, optionally with the particle effect at the same
 * index. By default it then scales the icon to 1.5 and hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class IconGift : MonoBehaviour {
	public Image icon;

	public SpriteSetter iconSetter;
	public ParticleSystem[] particles;   

	public void Translate(int iconIndex, Vector3 from, Vector3 to, bool playParticle = false, Action end = null)
	{
		if (!gameObject.activeSelf)
			gameObject.SetActive (true);

		// Position, scale and colour are reset on each call because the object is reused from a
		// pool.
		gameObject.transform.position = from;
		gameObject.transform.localScale = Vector3.one;
		iconSetter.Set (iconIndex);  //cur icon index
		icon.color = Color.white;

		//off all particle first
		for (int i = 0; i < particles.Length; i++) {
			particles [i].gameObject.SetActive (false);
		}

		if (playParticle && particles[iconIndex] != null) {
			particles [iconIndex].gameObject.SetActive (true);
			particles [iconIndex].transform.localPosition = Vector3.zero;  
			particles [iconIndex].Clear (true);
			particles [iconIndex].Play (true);  // with children
		}

		Tween tween = transform.DOMove(to, 0.5f);
		tween.SetEase (Ease.InCubic);
		// A passed end action replaces the default scale-out, so the caller then decides when the
		// icon is hidden.
		tween.OnComplete(()=>{
			if(end != null)end();
			else OnEndTranslate();
		});
	}

	void OnEndTranslate()
	{
		Tween tween = transform.DOScale(1.5f, 0.33f);
		tween.SetEase(Ease.InCubic);
		tween.OnComplete (OnClear);
	}

	void OnClear()
	{
		gameObject.SetActive (false);
	}
}
