/*
 * Answers payment calls locally: the singleton and static methods here either do nothing, or log a
 * warning and invoke the callback at once with a success result or an empty list. Success results
 * come from GetSuccessHspResult, which carries the same warning text. The nested
 * RequestPreparePaymentForPCCB adapts a prepare-for-PC callback to a purchase callback, passing
 * failures onward only after signalling the payment-finished screen state to HspCoreImpl.
 */
using System;
using System.Collections.Generic;
using HSP;

namespace NE.Hsp {
    public class HspPaymentImpl {
		private class RequestPreparePaymentForPCCB : HSPPayment.HSPPreparePaymentForPCCB {
			private HSPPayment.HSPPurchaseCB callback;
			/// <summary>
			/// Keeps the purchase callback so the prepare result can be reported through it.
			/// </summary>
			public RequestPreparePaymentForPCCB(HSPPayment.HSPPurchaseCB callback) {
				this.callback = callback;
			}

			public void OnPreparePaymentForPC(string url, string productId, long txId, HSPResult result) {
		        // Only the failure branch acts: it first notifies the screen-state listener with
		        // HSP_PAYMENT_FINISH and then passes the failed result to the purchase callback,
		        // so the listener sees the finish before the purchase outcome.
		        if (result.IsSuccess()) {
				}
				else {
					HspCoreImpl.Instance.OnScreenStateCallback(HSPCore.HSPScreenState.HSP_PAYMENT_FINISH);
		            callback.OnPurchase(result);
				}
			}
		}

        private static HspPaymentImpl _instance;
        public static HspPaymentImpl Instance {
            get {
                if (_instance == null) {
                    _instance = new HspPaymentImpl();
                }
                return _instance;
            }
        }

        public void PurchaseItem(string productId, Nullable<Int64> memberNo = null, HSPPayment.HSPPurchaseCB callback = null) {}
		public static void Purchase(HSPPayment.HSPPurchaseCB callback, string productId, long memberNo) {}
		/// <summary>
		/// Ignores productId and data and reports success synchronously; a null callback throws.
		/// </summary>
		public static void Purchase(HSPPayment.HSPPurchaseCB callback, string productId, string data) {
            HSPLog.Warn("Not supported method in the editor. Always return success");
            callback.OnPurchase(GetSuccessHspResult());
        }
		private static void PreparePaymentForPC(string productId, long memberNo, HSPPayment.HSPPreparePaymentForPCCB callback) {}
		public static void LoadProductInfos(HSPPayment.HSPProductInfosCB callback) {}
		public static void LoadStoreProductInfos(List<string> productIdList, HSPPayment.HSPStoreProductInfoCB callback) {
            HSPLog.Warn("Not supported method in the editor. Always return success");
            // Returns an empty list rather than null, so callers can iterate without a null check.
            List<StoreProductInfo> list = new List<StoreProductInfo>();
            callback.onProductInfos(list);
        }

		public static void LoadGoogleIabProductInfos(List<string> productIdList, HSPPayment.HSPGoogleProductInfoCB callback) {
            HSPLog.Warn("Not supported method in the editor. Always return success");
            List<GoogleProductInfo> list = new List<GoogleProductInfo>();
            callback.onProductInfos(list);
        }

        public static void RequestItemDelivery(HSPItemDelivery.HSPRequestItemDeliveryCB callback) {
            HSPLog.Warn("Not supported method in the editor. Always return success");
            List<HSPItemDelivery.HSPItemInfo> list = new List<HSPItemDelivery.HSPItemInfo>();
            // Reports success with a zero count, an empty item list and null as the last argument.
            callback.OnRequestItemDelivery(GetSuccessHspResult(), 0, list, null);
        }
        
        public static void LoadGoogleSubscriptionInfo(HSPPayment.HSPGoogleSubscriptionInfoCB callback) {
            HSPLog.Warn("Not supported method in the editor. Always return success");
            List <GoogleSubscriptionInfo> list = new List<GoogleSubscriptionInfo>();
            callback.OnSubscriptionInfo(list);
        }

        private static HSPResult GetSuccessHspResult() {
            // Uses the PAYMENTSERVICE domain with 0 for both numeric fields; each call builds a
            // new HSPResult.
            return new HSPResult("PAYMENTSERVICE", 0, 0, "Not supported method in the editor. Always return success");
        }

    }
}
