/*
 * Hold'em record panel with a share button. Its effect shows only while FirstBestHandShare is 0. A
 * click plays a press sound and hands the last stats reply to the lobby's best-hand share.
 */
using UnityEngine;

public class RecordHoldem : RecordBase
{
    public GameObject fbShareButton;
    public GameObject fbShareEffect;

    private void OnEnable()
    {
        if (fbShareEffect)
            fbShareEffect.SetActive(GlobalData.FirstBestHandShare == 0);
    }

    public override void Init()
    {
        base.Init();
    }

    public void OnClickFBShare()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        // msg is null until a stats reply has been passed to Set.
        MCasinoLobby.instance.OnBestHandFBShare(msg);
    }
}
