/*
 * Window whose close handler deactivates its own GameObject.
 */
using UnityEngine;

public class CaratGameWindow : MonoBehaviour {

    public void OnCloseWindow()
    {
        gameObject.SetActive(false);
    }
}
