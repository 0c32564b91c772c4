/*
 * Holds the CardSetter that draws this shuffling card's face.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrawShufflingCard : MonoBehaviour
{
	public CardSetter card;
}
