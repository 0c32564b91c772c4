/*
 * Shows one playing card as a sprite and converts between three encodings: a frame index from 0 to
 * 52 where 0 is face down, a suit plus a number from 1 to 13, and a _CARD whose suit is 1, 2, 4 or
 * 8 and whose rank is shifted. Set and Flip decode a frame index into _suit and _number, and
 * SetFrame turns these back into the sprite index given to SpriteSetter. Flip applies the new face
 * halfway through a squash-and-grow scale animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Logger = Flush.Components.Logger;

public class Card : MonoBehaviour
{
    public const int WIDTH = 102;

    public const int HEIGHT = 136;

    public const int RANGE = 96;

    public const int ACE = 1;

    public const int JACK = 11;

    public const int QUEEN = 12;

    public const int KING = 13;

    private const int CardsOfSuit = 13;

    [SerializeField]
    protected int _number;

    [SerializeField]
    private Image _image;

    [SerializeField]
    private SpriteSetter _spriteSetter;

    [SerializeField]
    protected Suit _suit = Suit.Spade;

    public Suit suit
    {
        get
        {
            return _suit;
        }
    }

    public int number
    {
        get
        {
            return _number;
        }
    }

    public int rank
    {
        get
        {
            return ToFrame(_suit, _number);
        }
    }

    public bool faceDown
    {
        get
        {
            return _number == 0;
        }
    }

    public Image Image
    {
        get
        {
            return _image;
        }
    }

    public Color Color
    {
        get
        {
            return _image.color;
        }
        set
        {
            _image.color = value;
        }
    }

    /// <summary>
    /// On an out-of-range index, ToFrame still writes Spade and -1 into the fields and returns
    /// false, so the sprite stays as it was while number reads -1.
    /// </summary>
    public void Set(int rank)
    {
        if (ToFrame(rank, out _suit, out _number))
        {
            Set(_suit, _number);
        }
    }

    public void Set(_CARD c)
    {
        int rank = ToFrame(c);
        Set(rank);
    }

    /// <summary>
    /// Example: 27 gives suit index 26 / 13 = 2 and number 26 % 13 + 1 = 1; 13 gives suit index 0
    /// and number 13; 0 passes through as a face-down Spade.
    /// </summary>
    public static bool ToFrame(int rank, out Suit suit, out int number)
    {
        if (0 > rank || 52 < rank)
        {
            Logger.LogError("SetCard() - card index is out of range. " + rank);
            suit = Suit.Spade;
            number = -1;
            return false;
        }
        if (rank != 0)
        {
            suit = (Suit)((rank - 1) / CardsOfSuit);
            number = (rank - 1) % CardsOfSuit + 1;
        }
        else
        {
            suit = Suit.Spade;
            number = rank;
        }
        return true;
    }

    public static _CARD ToCard(Card c)
    {
        return ToCard(c.rank);
    }

    public static _CARD ToCard(int suit, int rank)
    {
        _CARD ret = new _CARD
        {
            suit = suit,
            rank = rank
        };
        return ret;
    }

    public static _CARD ToCard(int rank)
    {
        Suit suit;
        int num;
        ToFrame(rank, out suit, out num);
        return ToCard(suit, num);
    }

    /// <summary>
    /// Numbers 2 to 13 become ranks 0 to 11 and the ace becomes 12, the value of QUEEN. A face-down
    /// card gets -1 in both fields, and a negative number only logs, leaving rank 0.
    /// </summary>
    public static _CARD ToCard(Suit s, int n)
    {
        _CARD ret = new _CARD();
        if (n == 0)
        {
            ret.suit = (ret.rank = -1);
            return ret;
        }
        if (n > 1)
        {
            ret.rank = n - 2;
        }
        else if (n == 1)
        {
            ret.rank = QUEEN;
        }
        else
        {
            DebugLog.Error("rank out of range. : " + n);
        }

        switch (s)
        {
            case Suit.Club:
                ret.suit = 1;
                break;
            case Suit.Diamond:
                ret.suit = 2;
                break;
            case Suit.Heart:
                ret.suit = 4;
                break;
            case Suit.Spade:
                ret.suit = 8;
                break;
            default:
                DebugLog.Error("unable to parse.");
                break;
        }

        return ret;
    }

    /// <summary>
    /// Reverses ToCard(Suit, int): suit -1 gives the face-down frame 0, and a suit outside 1, 2, 4,
    /// 8 falls back to Club. Example: rank 12 gives number 1 and rank 0 gives number 2, then 13
    /// times the suit's enum value is added.
    /// </summary>
    public static int ToFrame(_CARD c)
    {
        Suit suit = Suit.Club;
        switch (c.suit)
        {
            case -1:
                return 0;
            case 1:
                suit = Suit.Club;
                break;
            case 2:
                suit = Suit.Diamond;
                break;
            case 4:
                suit = Suit.Heart;
                break;
            case 8:
                suit = Suit.Spade;
                break;
        }

        int num = 0;
        if (c.rank == QUEEN)
        {
            num = 1;
        }
        else
        {
            num = c.rank + 2;
        }
        num += CardsOfSuit * (int)suit;

        return num;
    }

    public static int ToFrame(Suit suit, int number)
    {
        return (int)suit * CardsOfSuit + number;
    }

    /// <summary>
    /// Resetting here means a card disabled mid-flip, or through Hide, comes back unsquashed and
    /// untinted.
    /// </summary>
    private void OnDisable()
    {
        _image.color = Color.white;
        base.transform.localScale = Vector3.one;
    }

    public void Set(Suit suit, int number)
    {
        // When CountryIndex is 1, a face-down card is drawn with the last sprite in SpriteSetter
        // rather than sprite 0, through the KING + 1 marker that SetFrame checks.
        if (GlobalData.CountryIndex == 1)
        {
            if (number == 0)
            {
                SetFrame(suit, KING + 1);
            }
            else
            {
                SetFrame(suit, number);
            }
        }
        else
        {
            SetFrame(suit, number);
        }
    }

    public void Flip(float duration, int rank)
    {
        Flip(duration, rank, Vector3.one);
    }

    public void Flip(float duration, int rank, Vector3 scale)
    {
        if (ToFrame(rank, out _suit, out _number))
        {
            ScaleAnimation(duration, scale);
        }
    }

    public void ScaleAnimation(float duration, Vector3 scale)
    {
        StartCoroutine(ScaleAnimationCoroutine(duration, scale));
    }

    private IEnumerator ScaleAnimationCoroutine(float duration, Vector3 scale)
    {
        // Each half of the flip takes half the duration. With zero duration neither loop runs, so
        // the face changes at once and the scale is untouched.
        float time = duration * 0.5f;
        float current = 0f;
        Vector3 dest = new Vector3(0f, 1f, 0f);
        Vector3 delta = (dest - gameObject.transform.localScale) / time;
        while (current < time)
        {
            // Lerp with t = deltaTime moves the scale by delta times deltaTime, so delta is a
            // per-second rate: from scale 1 over a 0.2 s half, x drops by 5 per second, and the
            // snap below lands exactly on dest.
            gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, gameObject.transform.localScale + delta, Time.deltaTime);
            current += Time.deltaTime;
            if (current >= time)
            {
                current = time;
                gameObject.transform.localScale = dest;
            }
            yield return null;
        }
        // Skips the face change and the second half once the card is destroyed or inactive.
        if (this != null && gameObject.activeSelf)
        {
            Set(_suit, _number);
            current = 0f;
            dest = scale;
            delta = (dest - gameObject.transform.localScale) / time;
            while (current < time)
            {
                gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, gameObject.transform.localScale + delta, Time.deltaTime);
                current += Time.deltaTime;
                if (current >= time)
                {
                    current = time;
                    gameObject.transform.localScale = dest;
                }
                yield return null;
            }
        }
    }

    private void SetFrame(Suit suit, int number)
    {
        if (number == KING + 1)
        {
            _spriteSetter.Set(_spriteSetter.GetSpritesLength() - 1);
            return;
        }
        if (number == 0)
        {
            _spriteSetter.Set(number);
            return;
        }
        int frame = ToFrame(suit, number);
        _spriteSetter.Set(frame);
    }

    /// <summary>
    /// Hiding only disables this component, which runs OnDisable; the GameObject and its image stay
    /// active.
    /// </summary>
    public void Hide(bool tf)
    {
        enabled = !tf;
    }

    public bool IsHidden()
    {
        return !enabled;
    }
}
