/*
 * A single filter-list entry: clicking it reports its filter index and list position to the table
 * list, and the table list can recolor its label to mark it as chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomFilterButton : MonoBehaviour {

	public Button btn;
    public UITextKey dText;
    public GameObject line;

    public Color choicedColor = new Color(1f, 0.8156863f, 0.41568628f);

    public PokerConfig.FilterIndex filterIndex;
    public int index;

    public void OnClickListItem()
    {
        MPokerTableList.instance.OnClickFilterItem(filterIndex, index);
    }

    public void SetChoicedMark(bool tf)
    {
        // Deselecting always resets the label to white, whatever its starting color.
        if ( tf )
        {
            dText.text.color = choicedColor;
        }
        else
        {
            dText.text.color = Color.white;
        }
    }
}
