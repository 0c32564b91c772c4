using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 매칭잭팟 조각(카드)
/// </summary>
public class MatchItem : MonoBehaviour
{
    /// <summary>
    /// 아이템 타입
    /// </summary>
    public enum TYPE
    {
        /// <summary>
        /// Enum order matters: SetType passes (int)t straight to the icon sprite setters, so each
        /// value must match a sprite index, and NONE must stay last because SetType treats NONE and
        /// above as invalid.
        /// </summary>
        JOKER,
        SPADE,
        HEART,
        DIAMOND,
        CLOVER,
        K,Q,J,
        GRAY,
        NONE,
    }

    /// <summary>
    /// UNSELECT hides the border; any other value starts the looping border animation, with SELECT2
    /// using the pair sprites and everything else the three-card sprites.
    /// </summary>
    public enum BORDER_TYPE
    {
        UNSELECT,
        SELECT2,
        SELECT3,
    }

    /// <summary>
    /// 배경
    /// </summary>
    [SerializeField]
    protected Image             _image;

    /// <summary>
    /// 배경 세팅해줌
    /// </summary>
    [SerializeField]
    protected SpriteSetter      _imageSpriteSetter;

    /// <summary>
    /// 카드 테두리 이펙트
    /// </summary>
    [SerializeField]
    protected Image _borderEffect;

    /// <summary>
    /// 페어일때 테두리
    /// </summary>
    [SerializeField]
    protected SpriteSetter	    _borderEffect2MatchSpriteSetter;

    /// <summary>
    /// 3장일때 테두리
    /// </summary>
    [SerializeField]
    protected SpriteSetter	    _borderEffect3MatchSpriteSetter;

    /// <summary>
    /// 카드 테두리 이펙트 스프라이트 변경 간격
    /// </summary>
    [SerializeField]
    private float _borderEffectChangeTime;

    /// <summary>
    /// 아이템-카드 위에 붙어서 나오는 이펙트 
    /// </summary>
    [SerializeField]
    protected Image             _iconEffect;

    /// <summary>
    /// 아이템-카드 위에 붙어서 나오는 이펙트 세팅
    /// </summary>
    [SerializeField]
    protected SpriteSetter      _iconEffectSpriteSetter;

    /// <summary>
    /// 아이템 이미지(겜블, 카드, ...)
    /// </summary>
    [SerializeField]
    protected Image             _icon;

    /// <summary>
    /// 아이템 이미지 스프라이트 세팅해줌
    /// </summary>
    [SerializeField]
    protected SpriteSetter      _iconSpriteSetter;

    /// <summary>
    /// 액수 표시해주는 텍스트
    /// </summary>
    [SerializeField]
    protected Text              _amount;

	void Start ()
    {
        // StopIconEffect is called twice and the border effect is not stopped here, so a border
        // left active in the scene stays visible until PlayBoarderEffect(UNSELECT) or
        // StopBorderEffect.
        StopIconEffect();
        StopScaleEffect();
        StopIconEffect();
	}

    /// <summary>
    /// 아이템 타입 세팅(겜블, 카드)
    /// </summary>
    public void SetType(TYPE t)
    {
        this.SetType(t, false);
    }

    public void SetAlpha(float a)
    {
        // Takes RGB from the background only, so the icon gets the background's tint along with
        // the new alpha.
        Color iconColor = new Color(this._image.color.r, this._image.color.g, this._image.color.b, a);
        this._image.color = iconColor;
        this._icon.color = iconColor;
    }

    public void RestoreAlpha ()
    {
        this.SetAlpha(1.0f);
    }

    /// <summary>
    /// 배경 타입, 아이템 타입 세팅
    /// </summary>
    public void SetType(TYPE t, bool gray)
    {
        // NONE and any out-of-range cast value are ignored entirely, leaving the previous
        // background, icon and alpha in place.
        if (TYPE.NONE <= t)
        {
            return;
        }

        StopIconEffect();
        // Resets alpha to 1 so a card dimmed earlier with SetAlpha shows fully when its type
        // changes.
        this.RestoreAlpha();

        // Stays -1 only if a new enum value is added without a case here; that -1 is then passed
        // to the background setter.
        int imageType = (int)(-1);
        if (gray)
        {
            // Gray overrides the suit, so background index 0 is used for every type while the icon
            // still shows the real type.
            imageType = 0; // rect_gray
        }
        else
        {
            switch (t)
            {
            case TYPE.JOKER:
                imageType = 4; // rect_black
                break;
            case TYPE.SPADE:
            case TYPE.CLOVER:
                imageType = 3; // rect_red_gold
                break;
            case TYPE.HEART:
            case TYPE.DIAMOND:
                imageType = 1; // rect_red
                break;
            case TYPE.K:
            case TYPE.Q:
            case TYPE.J:
                imageType = 2; // rect_gold
                break;
            case TYPE.GRAY:
                imageType = 0; // rect_gray
                break;
            }
        }

        this._imageSpriteSetter.Set(imageType);
        this._iconSpriteSetter.Set((int)t);
        // The icon effect setter is only touched when the effect image exists; cards without one
        // skip it.
        if (null != this._iconEffect)
        {
            this._iconEffectSpriteSetter.Set((int)t);
        }
    }

    /// <summary>
    /// 인풋 시 실행되는 "효과" 멈춤
    /// </summary>
    public void StopIconEffect()
    {
        if (null != this._iconEffect)
        {
            this._iconEffect.enabled = false;
        }
    }

    /// <summary>
    /// 인풋 시 실행되는 "효과" 실행
    /// </summary>
    public void PlaySelectedEffect(int cnt)
    {
        this.PlayScaleEffect();
        this.PlayIconEffect();

        // Exactly 2 selects the pair border; any other count, including 0 or 1, shows the
        // three-card border.
        if (cnt == 2)
        {
            this.PlayBoarderEffect(BORDER_TYPE.SELECT2);
        }
        else
        {
            this.PlayBoarderEffect(BORDER_TYPE.SELECT3);
        }
    }

    /// <summary>
    /// 카드 Scale효과 멈춤
    /// </summary>
    private void StopScaleEffect()
    {
        if (null != this.GetComponent<Animation>())
        {
            this.GetComponent<Animation>().Stop();
        }
    }

    /// <summary>
    /// 카드 Scale효과 재생
    /// </summary>
    private void PlayScaleEffect()
    {
        if (null != this.GetComponent<Animation>())
        {
            this.GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// 아이템 위에 떠있는 효과 재생
    /// </summary>
    public void PlayIconEffect()
    {
        if (null != this._iconEffect)
        {
            this._iconEffect.enabled = true;
        }
    }

    /// <summary>
    /// 잭팟 액수 세팅(단위까지 자동으로)
    /// Utility.MoneyToString 
    /// </summary>
    public void SetAmount(long a)
    {
        // Unit thresholds of 100000 and 100000000 pick how large amounts are shortened before
        // formatting.
        this._amount.text = Utility.MoneyToString(a, Utility.GetMoneyUnit(a, 100000L, 100000000L), M2S_OPT.SHOW_TENTH_PLACE);
    }

    public void StopBorderEffect()
    {
        if(null != this._borderEffect)
        {
            this._borderEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 테두리 이펙트 실행
    /// </summary>
    /// <param name="t"></param>
    public void PlayBoarderEffect(BORDER_TYPE t)
    {
        if (BORDER_TYPE.UNSELECT == t)
        {
            this._borderEffect.gameObject.SetActive(false);
            return;
        }
        this._borderEffect.gameObject.SetActive(true);
        // Stops every coroutine on this card, so only one border animation loop runs at a time.
        this.StopAllCoroutines();
        this.StartCoroutine(this.ChangeBorderEffectSprite(t));
    }
    
    /// <summary>
    /// 아이템 종류에 따른 테두리 이미지 변경(실제 플레이후에 계속 실행되는 애니메이션)
    /// </summary>
    private IEnumerator ChangeBorderEffectSprite(BORDER_TYPE t)
    {
        SpriteSetter ss = null;

        if (t == BORDER_TYPE.SELECT2)
        {
            ss = this._borderEffect2MatchSpriteSetter;
        }
        else
        {
            ss = this._borderEffect3MatchSpriteSetter;
        }

        int index = -1;
        while (true)
        {
            ++index;
            // Wraps to 0 after the last sprite, so frames repeat 0,1,...,n-1,0 for as long as the
            // coroutine lives.
            if (ss.GetSpritesLength() <= index)
            {
                index = 0;
            }
            ss.Set(index);
            // A change time of 0 still waits one frame per sprite because WaitForSeconds yields at
            // least once.
            yield return new WaitForSeconds(this._borderEffectChangeTime);
        }
    }

    /// <summary>
    /// UGUI 관련 크기 세팅 함수
    /// </summary>
    public void SetEntireSize(float w, float h, float bw, float bh)
    {
        Vector2 whsize = new Vector2(w, h);
        this._image.rectTransform.sizeDelta = whsize;
        this._icon.rectTransform.sizeDelta = whsize;
        // Like the other methods, this skips _iconEffect when it is absent, but it needs a border
        // image.
        if (null != this._iconEffect)
        {
            this._iconEffect.rectTransform.sizeDelta = whsize;
        }
        this._borderEffect.rectTransform.sizeDelta = new Vector2(bw, bh);
    }

    void Update ()
    {
	}
}
