using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 프로필 계좌 아이템...
/// </summary>
public class ProfileListItem : MonoBehaviour
{
    /// [ GameObject mees ].
    public GameObject meBtn;

    /// [ GameObject other ].
    public Button otherBtn;
    public Text otherBtnTxt;

    /// [ 금액 ].
    public Text amountTxt;

    long _amount_long;
    uint _amount_uint;

    /// <summary>
    /// Init.
    /// </summary>
    public void Init(bool isMe)
    {
        meBtn.SetActive(isMe);
        otherBtn.gameObject.SetActive(isMe == false);

        // Resets the uint amount; the long amount keeps its old value until SetAmount(long) is
        // called.
        SetAmount((uint)0);
    }

    /// <summary>
    /// 버튼 상태 설정.
    /// </summary>
    public void SetBtnStatus(string btnName, bool enabled)
    {
        // An empty name keeps the current label and only changes whether the button can be
        // clicked.
        if (btnName != string.Empty)
        {
            // The text is grey when the button is disabled and white when enabled.
            string  colorType = enabled ? "#ffffff" : "#bbbbbb";
            otherBtnTxt.text = string.Format("<color={0}>{1}</color>", colorType, btnName);
        }


        // 버튼 on/off
        otherBtn.interactable = enabled;
    }

    /// <summary>
    /// 버튼 노출 여부.
    /// </summary>
    public void SetBtnVisivle(bool enabled)
    {
        otherBtn.gameObject.SetActive(enabled);
    }

    /// <summary>
    /// 금액 설정.
    /// </summary>
    public void SetAmount(long amount, string prefix = "")
    {
        // Shows the amount with thousands separators: 1234567 becomes "1,234,567".
        amountTxt.text = string.Format("{0}{1:#,0}", prefix, amount);
        _amount_long = amount;
    }

    /// <summary>
    /// 금액 설정.
    /// </summary>
    public void SetAmount(uint amount)
    {
        amountTxt.text = string.Format("{0:#,0}", amount);
        _amount_uint = amount;
    }

    public long GetAmount_long()
    {
        return _amount_long;
    }

    public uint GetAmount_uint()
    {
        return _amount_uint;
    }
}
