using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pooled icon (nice or carat) that flies from the giving seat to the receiving one. arrived runs
/// when it reaches the receiver, end once it has faded out and can go back to the pool.
/// </summary>
public class GiftIcon : MonoBehaviour
{
	public SpriteSetter iconSetter;

	public void Translate(IconFrame frame, Vector3 from, Vector3 to, float duration, Action arrived, Action end)
	{
		gameObject.SetActive(true);
		transform.position = from;
		transform.localScale = Vector3.one;
		if (iconSetter != null && iconSetter.GetSpritesLength() > 0)
			iconSetter.Set((int)frame);

		Tween tween = transform.DOMove(to, duration);
		tween.SetEase(Ease.InCubic);
		tween.OnComplete(() =>
		{
			if (arrived != null) arrived();

			Tween grow = transform.DOScale(1.5f, 0.33f);
			grow.SetEase(Ease.InCubic);
			grow.OnComplete(() =>
			{
				if (end != null) end();
			});
		});
	}
}
