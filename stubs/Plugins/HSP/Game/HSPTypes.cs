// Stand-in for HSP SDK API types that the present HSP files name and no file holds (HSPResumeCB, HSPItemDelivery,
// HSPPaymentProductInfo, HSPMyProfile, HSPDetailedProfile): the members that those files use. Built into
// Assembly-CSharp: their callbacks take the C# layer's HSPResult. See README.md.
using System.Collections.Generic;

// Resume's callback: the result of the login polling, as HSPCore.HSPLoginCB.
public interface HSPResumeCB
{
	void OnLogin(HSPResult result, bool isPlayable);
}

// A product of LoadProductInfos; no caller reads its fields.
public class HSPPaymentProductInfo
{
}

public class HSPItemDelivery
{
	// An item waiting for delivery; no caller reads its fields.
	public class HSPItemInfo
	{
	}

	public interface HSPRequestItemDeliveryCB
	{
		// The callers pass the result, the item count, the items and null.
		void OnRequestItemDelivery(HSPResult result, int count, List<HSPItemInfo> items, string data);
	}
}

public class HSPMyProfile
{
	// LoadMyProfile's callback; the caller never calls it back.
	public interface HSPLoadMyProfileCB
	{
	}
}

public class HSPDetailedProfile
{
	// ReportGender's argument; no caller names a value.
	public enum HSPGender
	{
	}
}
