/*
 * Shows a carat game win amount and a share button; the button is hidden only on Android when
 * GlobalData.CountryIndex is 1. SetRewardText must run before a share, since OnClickFBShare passes
 * the stored chips and game type to the lobby.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaratGameShareRewardPopup : PopupBase
{
    [SerializeField] protected Text _chipsText;
    public GameObject fbShareButton;

    protected long _chips;
    protected int _gameType;

    public void OnEnable()
    {
        Speaker.instance.Play(SoundTag.fx_Mega_Win);
    }

    void Start()
    {
        if (GlobalData.CountryIndex == 1 && Application.platform == RuntimePlatform.Android)
        {
            fbShareButton.SetActive(false);
        }
        else
        {
            fbShareButton.SetActive(true);
        }
    }
    
    public void SetRewardText(long chip, int gameType)
    {
        _chipsText .text = Utility.MoneyToString(chip);
        _chips = chip;
        _gameType = gameType;
    }

    public void OnClickFBShare()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        MCasinoLobby.instance.OnCaratGameBigWinFBShare(_chips,_gameType);
    }
}
