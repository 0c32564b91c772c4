/*
 * Puts a blocker prefab under a given object to stop touches reaching whatever lies beneath it.
 * Each object gets one blocker, kept in a static dictionary, and a shared layer count moves each
 * newly shown object further along negative z. Show reuses or creates the blocker and raises the
 * count, and Hide lowers it and then deactivates or destroys the blocker. OnEndFadeIn and
 * OnEndFadeOut call the assigned actions, if any.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 팝업창이 나오면 blocker층을 만들어 이후 터치를 방염한다.
/// </summary>
public class UIBlocker : MonoBehaviour
{
    /// <summary>
    /// An entry is added on the first Show and removed only by Hide with destroy true, so Hide with
    /// destroy false keeps the blocker for reuse.
    /// </summary>
    public static Dictionary<GameObject, UIBlocker> _blockers = new Dictionary<GameObject, UIBlocker>();
    /// <summary>
    /// Show raises the count even when the object already has a blocker.
    /// </summary>
    private static int _layer = 0;

    public Action OnEndFadeInEvent;
    public Action OnEndFadeOutEvent;

    /// <summary>
    /// obj, blocker를 블럭.
    /// </summary>
    public static UIBlocker Show(GameObject obj, int localZPosition = -1)
    {
        GameObject blockerObj;
        UIBlocker blocker;

        if (_blockers.ContainsKey(obj))
        {
            blocker = _blockers[obj];
            blockerObj = blocker.gameObject;
            blockerObj.SetActive(true);
        }
        else
        {
            blockerObj = Instantiate(Resources.Load("Prefabs/Common/UIBlocker")) as GameObject;
            Canvas canvas = blockerObj.GetComponentInChildren<Canvas>();
            // Lets the blocker's canvas use its own sorting order instead of inheriting its
            // parent's.
            canvas.overrideSorting = true;
            blocker = blockerObj.GetComponent<UIBlocker>();
            _blockers.Add(obj, blocker);
        }

        blockerObj.transform.SetParent(obj.transform);
        blockerObj.transform.position = Vector3.zero;
        // From the world origin, moves the blocker along its own z by the object's z plus
        // localZPosition; with the object at z 0 and the default -1, it moves by -1.
        blockerObj.transform.Translate(0, 0, obj.transform.position.z + localZPosition);
        _layer++;
        // Each layer adds another 80 units: the first Show gives z -80 and a second one -160.
        obj.transform.localPosition = new Vector3(0, 0, _layer * -80);

        return blocker;
    }

    /// <summary>
    /// 블럭을 해제한다. destory=true 블럭을 해제하면서 UIBlocker 오브젝트를 없앤다.
    /// </summary>
    public static void Hide(GameObject obj, bool destroy = true)
    {
        if (_blockers.ContainsKey(obj) == false)
            return;

        // Only objects that have a blocker lower the count, because untracked ones returned above.
        _layer--;

        UIBlocker blocker = _blockers[obj];
        blocker.gameObject.SetActive(false);

        if (destroy)
        {
            _blockers.Remove(obj);
            Destroy(blocker.gameObject);
        }
    }

    public void OnEndFadeIn()
    {
        if (OnEndFadeInEvent != null)
            OnEndFadeInEvent();
    }

    public void OnEndFadeOut()
    {
        if (OnEndFadeOutEvent != null)
            OnEndFadeOutEvent();
    }
}
