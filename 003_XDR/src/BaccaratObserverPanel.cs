/*
 * Holds a reference to the join button and adds no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaccaratObserverPanel : MonoBehaviour 
{
		public Button _joinButton;

}
