/*
 * Binds pairs of recommended-friend entries to a reusable two-cell scroll row, hiding the lower
 * cell when the row has only one entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecommendFriendItem : ReuseScrollRectItem
{
    public RecommendFriendItemUI upper;
    public RecommendFriendItemUI lower;

    int _index;
    public int index
    {
        get { return _index; }
        private set { _index = value; }
    }

    public void Reset(int index, FriendItemData upperData, FriendItemData lowerData)
    {
        // upperData must not be null, since its name is logged before binding.
        DebugLog.Print("Reset : " + index + ", upperData : " + upperData.name + ", lowerData : " + (lowerData == null ? "null": lowerData.name));
        this.index = index;

        upper.Set(upperData);
        if (lowerData != null)
        {
            lower.gameObject.SetActive(true);
            lower.Set(lowerData);
        }
        else
        {
            lower.gameObject.SetActive(false);
        }
    }
}
