/*
 * Stores one carat amount and shows it with an "x " prefix; for example, 3 shows as "x 3".
 */
using UnityEngine;
using UnityEngine.UI;

public class SendCaratsListItem : MonoBehaviour
{
    public Text caratTxt;

    private long _carat;

    public void SetCarat(long carat)
    {
        _carat = carat;
        caratTxt.text = "x " + carat;
    }

    public long GetCarat()
    {
        return _carat;
    }
}
