/*
 * Gives each child SpriteSetter the index _offset plus its order among children, so the buttons
 * show a run of emoticon sprites. A click passes the chosen index to the target object.
 */
using UnityEngine;

public class InitEmoticon : MonoBehaviour {

	public int _offset;
	public GameObject _goTarget;

	// Use this for initialization
	void Start ()
	{
		SpriteSetter[] spriteSetters = GetComponentsInChildren<SpriteSetter>();
		for ( int i = 0; i < spriteSetters.Length; ++i ) 
		{
			spriteSetters[i].Set(_offset+i);
		}
	}

	public void OnClick(int emoticonIndex)
	{
		DebugLog.Print("initEmoticon onClick "+emoticonIndex);
		if( _goTarget != null )
		{
			// SendMessage calls SendEmoticon on every component of the target; a null target drops
			// the click.
			_goTarget.SendMessage("SendEmoticon", emoticonIndex);
		}
	}
}
