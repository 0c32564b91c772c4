/*
 * Declares an empty MonoBehaviour that SendCaratsPopup only shows and hides.
 */
using UnityEngine;

public class SendCaratsStep1 : MonoBehaviour
{
}
