using UnityEngine;
using System;

/// <summary>
/// Buys a store product through HSP for a popup and hands the result to the popup's callback.
/// </summary>
public class PurchaseManager : HSPPayment.HSPPurchaseCB
{
	private readonly Action<HSPResult> _onPurchase;

	public PurchaseManager(Action<HSPResult> onPurchase)
	{
		_onPurchase = onPurchase;
	}

	public void Purchase(string productId)
	{
		DebugLog.Print("[PurchaseManager] Purchase : " + productId);
		if (!HSPPayment.Purchase(productId, this))
		{
			// The request never started, so the popup hears of the failure at once.
			OnPurchase(new HSPResult(HSPResult.HSPResultDomain.HSP_RESULT_DOMAIN_PAYMENTSERVICE, -1, 0, "purchase not started"));
		}
	}

	public void OnPurchase(HSPResult result)
	{
		DebugLog.Print("[PurchaseManager] OnPurchase : " + result.IsSuccess());
		if (_onPurchase != null)
			_onPurchase(result);
	}
}
