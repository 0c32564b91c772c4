/*
 * Holds the four account rows of a profile (chips, carats, likes, friends) and routes values and
 * button states to them. Each Type value is cast to an index into list, so the list must follow
 * the enum order. Init also restores the like and carat buttons' lockout from request times stored
 * per key and user.
 */
using UnityEngine;

/// <summary>
/// 프로필 계좌 정보를 관리.
/// </summary>
public class ProfileAccount : MonoBehaviour
{
    /// <summary>
    /// 프로필 계좌 타입.
    /// </summary>
    public enum Type
    {
        CHIPS,      ///< 칩
        CARATS,     ///< 캐럿
        NICE,       ///< 좋아요
        FRIENDS,    ///< 친구수
    }

    public ProfileListItem[] list;

    long _userNo;

    /// <summary>
    /// Init
    /// </summary>
    public void Init(bool isMe, long userNo)
    {
        for (int i = 0; i < list.Length; i++)
            list[i].Init(isMe);

        _userNo = userNo;

        // The friends button starts disabled. For other users, the relation reply later sets its
        // real label and state.
        SetBtnStatus(Type.FRIENDS, LanguagePack.GetMultiLingualText("POP_PROFILE_ME_FRIEND"), false);
        SetBtnStatus(Type.NICE, LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_SENDLIKE"), "RequestNice");

        // With HideVersion the carat button is hidden instead of being given a label.
        if(GlobalData.HideVersion)
            SetBtnVisible(Type.CARATS, false); 
        else
            SetBtnStatus(Type.CARATS, LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_SENDCARAT"), "RequestCarat");
    }

    /// <summary>
    /// 계좌 수치 설정.
    /// </summary>
    public void SetAmount(Type type, long amount)
    {
        if (type == Type.CHIPS)
        {
            // Chips are shown in units of 100 using integer division, so 12345 becomes 123.
            amount = amount / 100L;
            list[(int)type].SetAmount(amount, string.Empty);
        }
        else
        {
            list[(int)type].SetAmount(amount, string.Empty);
        }

    }

    /// <summary>
    /// 친구수 설정.
    /// </summary>
    public void SetFriendCount(uint friendCount)
    {
        list[(int)Type.FRIENDS].SetAmount(friendCount);
    }

    public void SetBtnVisible(Type type, bool isEnable)
    {
        list[(int)type].SetBtnVisivle(isEnable);
    }
    

    /// <summary>
    /// 버튼 상태 설정.
    /// </summary>
    public void SetBtnStatus(Type type, string name, bool isEnable)
    {
        list[(int)type].SetBtnStatus(name, isEnable);
    }

    /// <summary>
    /// Disables the button while a request under this key for this user is still within the
    /// 60-minute interval. For example, 30 minutes 20 seconds left shows the plural text with 30,
    /// while 40 seconds left shows the singular text with 0.
    /// </summary>
    public void SetBtnStatus(Type type, string name, string key)
    {
        long requestInterval = 36000000000; //60분
        var remainTimeSpan = TimerManager.GetRemainTimeSpan(GlobalData.GetRequestTime(key, _userNo), requestInterval);
        
        // One second or less remaining counts as expired and enables the button with its normal
        // label.
        if (remainTimeSpan.TotalSeconds > 1)
        {
            int min = remainTimeSpan.Minutes;
            name = min<= 1 ? string.Format(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_MINUTELEFT"), min) : string.Format(LanguagePack.GetMultiLingualText("POP_PROFILE_OTHER_MINUTESLEFT"), min);
            SetBtnStatus(type, name, false);
        }
        else
        {
            SetBtnStatus(type, name, true);
        }
    }
}
