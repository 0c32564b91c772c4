/*
 * Fills one cell of a score board by choosing a background sprite from _sprite and, in the
 * detailed overload, a label and pair marks.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class PopupScoreBoardItem : MonoBehaviour
{

    public Sprite[] _sprite;
    public Image _bg;
    public Text _label;

    public GameObject[] _pairMark;

    public void SetItem(int shape, int result)
    {
        int index = 0;
        switch (shape)
        {
            case 0:
                index = result == 2 ? 7 : 2;
                break;
            case 1:
                index = result == 2 ? 8 : 3;
                break;
            case 2:
                index = result == 2 ? 9 : 4;
                break;
        }
        _bg.sprite = _sprite[index];
    }

    public void SetItem(int type, int number, int result, int pairType)
    {
        int index = 0;
        // Type 0 shows a localized result letter, while other types show the number wrapped in a
        // rich-text colour tag. A result outside 1 to 3 keeps sprite 0 and the plain number. For
        // example, type 1, number 5 and result 3 give sprite 1 and the label
        // <color=#A50611>5</color>.
        string value = number.ToString();
        _label.color = Color.white;
        switch (result)
        {
            case 1: // tie
                index = type == 0 ? 10 : 11;

                if(type == 0)
                {
                    value = LanguagePack.IsLanguage_CN() ? "和" : "T";
                }else{
                    value = "<color=#489c1b>"+value +"</color>";
                }



                break;
            case 2: // player
                index = type == 0 ? 5 : 6;

                if(type == 0)
                {
                    value = LanguagePack.IsLanguage_CN() ? "闲" : "P";
                }else{
                    value = "<color=#005AB3>"+value +"</color>";
                }
 
                break;
            case 3: // banker
                index = type == 0 ? 0 : 1;
                if(type == 0)
                {
                    value = LanguagePack.IsLanguage_CN() ? "庄":  "B";
                }else{
                    value = "<color=#A50611>"+value +"</color>";
                }

                break;
        }
        _label.text = value;
        // A pairType of 3 shows both marks, 1 or 2 shows only the matching mark, and any other
        // value shows neither.
        if (pairType == 3)
        {
            _pairMark[0].SetActive(true);
            _pairMark[1].SetActive(true);
        }
        else
        {
            _pairMark[0].SetActive(pairType == 1);
            _pairMark[1].SetActive(pairType == 2);
        }
        _bg.sprite = _sprite[index];
    }
}
