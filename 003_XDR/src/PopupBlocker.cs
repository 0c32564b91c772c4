using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 팝업창이 나오면 blocker층을 만들어 이후 터치를 방염한다.
/// </summary>
public class PopupBlocker : MonoBehaviour
{
    public static Dictionary<PopupBase, PopupBlocker> _blockers = new Dictionary<PopupBase, PopupBlocker>();
    private static int _sortingOrder = 0;

    /// <summary>
    /// Popup beockers are in steps of 3
    /// </summary>
    public static int SortingOrder
    {
        get
        {
            // Every read advances the counter by 3, so reading it has a side effect; the Show and
            // Hide logging uses the field directly.
            _sortingOrder += 3;
            return _sortingOrder;
        }
        set
        {
            // Setting stores value - 3 so the next read returns value again. This rewinds the
            // counter to the closing popup's slot.
            _sortingOrder = value - 3;
        }
    }

    public static void InitSortingOrder()
    {
        _sortingOrder = 0;
    }

    /// <summary>
    /// popup, blocker를 블럭.
    /// </summary>
    public static PopupBlocker Show(PopupBase popup, int sortingOrder = 0)
    {
        GameObject obj;
        PopupBlocker blocker;

        // There is one blocker per popup instance; a hidden blocker that was not destroyed is
        // reactivated instead of made again.
        if (_blockers.ContainsKey(popup))
        {
            blocker = _blockers[popup];
            obj = blocker.gameObject;
            obj.SetActive(true);
        }
        else
        {
            obj = Instantiate(Resources.Load("Prefabs/Common/PopupBlocker")) as GameObject;
            blocker = obj.GetComponent<PopupBlocker>();
            _blockers.Add(popup, blocker);
        }

        obj.transform.SetParent(popup.Canvas.transform);
        // First sibling, so it draws behind the popup content but inside its canvas.
        obj.transform.SetAsFirstSibling();
        obj.transform.position = Vector3.zero;
        popup.transform.localPosition = new Vector3(0, 0, -80);

        DebugLog.Print("[PopupBlocker] show _sortingOrder" + _sortingOrder);

        // blocker sorting order
        popup.Canvas.sortingOrder = SortingOrder;

        return blocker;
    }

    /// <summary>
    /// 블럭을 해제한다. destory=true 블럭을 해제하면서 팝업 blocker 오브젝트를 없앤다.
    /// </summary>
    public static void Hide(PopupBase popup, bool destroy = true)
    {
        if (!_blockers.ContainsKey(popup))
        {
            return;
        }

        // Rewinds the counter to this popup's order only when it is the topmost, so closing a lower
        // one does not lower the order given to later popups. The topmost popup's canvas is 3 below
        // the counter, which its nested canvases read once more.
        if (popup.Canvas.sortingOrder + 3 >= _sortingOrder)
        {
            SortingOrder = popup.Canvas.sortingOrder;
        }
        DebugLog.Print("[PopupBlocker] hide _sortingOrder" + _sortingOrder);

        PopupBlocker blocker = _blockers[popup];
        blocker.gameObject.SetActive(false);

        if (destroy)
        {
            _blockers.Remove(popup);
            Destroy(blocker.gameObject);
        }
    }
}
