/*
 * VIP shop error popup: SetData fills in the message with the VIP class name, and Learn More
 * closes all popups and opens the VIP popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopVIPErrorPopup : PopupBase
{
	public Text descTxt;

	public void SetData(byte vipClass)
	{
		descTxt.text = string.Format(LanguagePack.GetMultiLingualText("POP_SHOP_LIMITEDVIP_2"), VIPPopup.GetVIPClassName(vipClass));
	}

	public void OnClickLearnMore()
	{
		PopupManager.instance.CloseAllPopups();

		var go = PopupManager.instance.OpenPopup(PopupType.VIPPopup);

		go.SendMessage("SelectTab", 1);
	}
}
