/*
 * Shows a share reward. It plays a popup sound each time it is enabled, and SetRewardMoney writes
 * the chip amount into two labels.
 */
using XXP_CASINO;
using UnityEngine;
using UnityEngine.UI;

public class ShareRewardPopup : PopupBase {

    public ShareRewardPopup() {
    }

    [SerializeField] protected Text chipsText;
    [SerializeField] protected Text guideText;

    public void OnEnable() {
        Speaker.instance.Play(SoundTag.fx_Carat_Exchange_PopUp);
    }

    public void SetRewardMoney(long chips) {
        // Integer division by 100 followed by N0 grouping, so 123456 shows as "1,234" in the
        // culture's format. The guide text receives the undivided value.
        chipsText.text = (chips/100).ToString("N0");
        guideText.text = string.Format(LanguagePack.GetMultiLingualText("FBPOST_REWARD_POPUP_03"), chips);
    }
}
