/*
 * Turns the league emblem's highlight on or off: the animator's active flag, the flare objects and
 * the particle system. Both methods do nothing while the object is inactive in the hierarchy, and
 * any optional reference left empty is skipped.
 */
using UnityEngine;

public class BaccaratLeagueEmblemIcon : MonoBehaviour
{
    [SerializeField]
    private Animator _emblemEffect;
    [SerializeField]
    private Animator _flareEffect;
    [SerializeField]
    private GameObject _flare;
    [SerializeField]
    private ParticleSystem _particle;

    public void Active()
    {
        // The check comes first, so a call made while hidden is not replayed when the object
        // becomes active.
        if (gameObject.activeInHierarchy == false)
            return;

        if (_emblemEffect)
        {
            _emblemEffect.SetBool("active", true);
        }

        if (_flareEffect != null)
        {
            _flareEffect.gameObject.SetActive(true);
        }   


        if (_flare != null)
        {
            _flare.SetActive(true);
        }  

        if (_particle != null)
        {
            _particle.Play();          
        }
    }

    public void Unactive()
    {
        if (gameObject.activeInHierarchy == false)
            return;

        if (_emblemEffect)
        {
            _emblemEffect.SetBool("active", false);
        }

        if (_flareEffect != null)
        {
            _flareEffect.gameObject.SetActive(false);
        }

        if (_flare != null)
        {
            _flare.SetActive(false);
        }

        if (_particle != null)
        {
            _particle.Stop();
        }
    }
}
