/*
 * A popup for open-source licenses that adds nothing to PopupBase.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenSourceLicensePopup : PopupBase {

    public OpenSourceLicensePopup() {
    }
}
