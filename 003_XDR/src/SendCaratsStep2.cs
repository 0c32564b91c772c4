/*
 * Shows exactly one icon: SetIcon hides all of them, then activates the one at index, which must
 * lie inside the array.
 */
using UnityEngine;

public class SendCaratsStep2 : MonoBehaviour
{
    public GameObject[] icons;

    public void SetIcon(int index)
    {
        for (int i = 0; i < icons.Length; ++i)
        {
            icons[i].gameObject.SetActive(false);
        }

        icons[index].gameObject.SetActive(true);
    }
}
