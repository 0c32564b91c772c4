/*
 * Gives a pressed look by moving each listed object by (moveX, moveY, moveZ) on pointer down and
 * by the opposite amount on pointer up or exit. isStateDown keeps down and up paired, so repeated
 * events never shift the objects twice in the same direction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonEventRegister : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IPointerExitHandler {
    public List<GameObject> objectList = new List<GameObject>();
    public float moveX;
    public float moveY = -5;
    public float moveZ;

    private bool isStateDown;

    public void OnPointerDown(PointerEventData eventData) {
        if (isStateDown) return;

        foreach (GameObject newObject in objectList) {
            newObject.transform.Translate(moveX, moveY, moveZ);
        }
        isStateDown = true;
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (!isStateDown) return;

        foreach (GameObject newObject in objectList) {
            newObject.transform.Translate(-moveX, -moveY, -moveZ);
        }
        isStateDown = false;
    }

    public void OnPointerExit(PointerEventData eventData) {
        // Leaving the button counts as a release, so the objects move back even if the pointer is
        // let go elsewhere.
        OnPointerUp(eventData);
    }
}
