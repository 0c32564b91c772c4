/*
 * Shows a VIP class badge through two sprite setters. Start enables only the Chinese-language one
 * or only the default one, and SetVIPClass passes the class to each setter that is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class VIPClassListItem : MonoBehaviour
{
    public SpriteSetter vipSetter;
    public SpriteSetter vipSetter_CN;

    void Start()
    {
        if (vipSetter != null)
        {
            vipSetter.gameObject.SetActive(!LanguagePack.IsLanguage_CN());
        }

        if (vipSetter_CN != null)
        {
            vipSetter_CN.gameObject.SetActive(LanguagePack.IsLanguage_CN());
        }
    }

    public void SetVIPClass(int vipClass)
    {
        if (vipSetter != null)
        {
            vipSetter.Set(vipClass);
        }

        if (vipSetter_CN != null)
        {
            vipSetter_CN.Set(vipClass);
        }
    }
}
