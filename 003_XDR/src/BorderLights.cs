/*
 * Drives a ring of seat indicators, each a list of UI images whose first image marks it as lit.
 * Lighting a seat shows only that seat's first image. It then looks backward around the ring for
 * the nearest lit seat, and shows every image on that seat and on each seat after it up to the new
 * one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BorderLights : MonoBehaviour
{
    /// <summary>
    /// Lit state is read from the first image only, so an empty list makes isLighting, TurnOn and
    /// MoveNext throw.
    /// </summary>
    [Serializable]
    public class Indicator
    {
        [SerializeField]
        protected List<Image> _sprites = new List<Image>();

        public bool isLighting
        {
            get
            {
                return _sprites[0].gameObject.activeSelf;
            }
        }

        public void TurnOn()
        {
            _sprites[0].gameObject.SetActive(true);
            for (int i = 1; i < _sprites.Count; i++)
            {
                if (_sprites[i].gameObject.activeSelf)
                {
                    _sprites[i].gameObject.SetActive(false);
                }
            }
        }

        public void TurnOff()
        {
            foreach (Image item in _sprites)
            {
                if (item.gameObject.activeSelf)
                {
                    item.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Unlike TurnOn, this leaves every image shown, including those after the first.
        /// </summary>
        public void MoveNext()
        {
            if (!_sprites[0].gameObject.activeSelf)
            {
                _sprites[0].gameObject.SetActive(true);
            }
            for (int i = 1; i < _sprites.Count; i++)
            {
                if (!_sprites[i].gameObject.activeSelf)
                {
                    _sprites[i].gameObject.SetActive(true);
                }
            }
        }
    }

    [SerializeField]
    protected List<Indicator> _indicators = new List<Indicator>();

    protected void Start()
    {
        if (Application.isPlaying)
        {
            foreach (Indicator _indicator in _indicators)
            {
                _indicator.TurnOff();
            }
        }
    }

    public void TurnOffIndicator()
    {
        foreach (Indicator _indicator in _indicators)
        {
            _indicator.TurnOff();
        }
    }

    public void TurnOnIndicator(int sitNo)
    {
        _indicators[sitNo].TurnOn();
        // Checks seats sitNo-1, sitNo-2 and so on, wrapping around and leaving out sitNo itself.
        // Example: with 4 seats, sitNo 1 and only seat 3 lit, i = 1 checks seat 0, then i = 2
        // checks seat 3 and stops.
        int num = -1;
        for (int i = 1; i < _indicators.Count; i++)
        {
            num = (_indicators.Count + sitNo - i) % _indicators.Count;
            if (_indicators[num].isLighting)
            {
                break;
            }
            num = -1;
        }
        if (num != -1)
        {
            _indicators[num].MoveNext();
            // Walks forward from the found seat; in the example, seats 3 and 0 get all their
            // images and seat 1 keeps only its first.
            for (int j = 1; j < _indicators.Count; j++)
            {
                int num2 = (_indicators.Count + num + j) % _indicators.Count;
                if (sitNo == num2)
                {
                    _indicators[num2].TurnOn();
                    break;
                }
                _indicators[num2].MoveNext();
            }
        }
    }

    public bool IsLighting(int pos)
    {
        return _indicators[pos].isLighting;
    }
}
