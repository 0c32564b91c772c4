/*
 * Spins _pivot around z from one angle to another over _duration seconds, using a DOTween rotation
 * with OutCubic easing. While a spin is running, further Spin calls are ignored. The busy flag is
 * cleared before the completion callback runs.
 */
using UnityEngine;
using DG.Tweening;

public class Wheel : MonoBehaviour
{
    public GameObject _pivot;
    public float _duration = 2.0f;
    private bool _spinning;

    public bool spinning
    {
        get { return _spinning; }
    }

    public void Spin(float from, float to)
    {
        this.Spin(from, to, delegate
        {
        });
    }

    public void Reset()
    {
        // Sets the rotation only and leaves _spinning unchanged.
        _pivot.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    public void Spin(float from, float to, System.Action complete)
    {
        if (!this._spinning)
        {
            this._spinning = true;

            _pivot.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, from));
            // FastBeyond360 keeps full turns, so from 0 to 810 makes two whole turns plus a
            // quarter.
            _pivot.transform.DORotate(new Vector3(0.0f, 0.0f, to), _duration, RotateMode.FastBeyond360)
                .SetEase(Ease.OutCubic)
                .OnComplete(delegate
                {
                    this._spinning = false;
                    // complete is called without a null check, so a null callback throws once the
                    // tween ends.
                    complete();
                });
        }
    }
}
