using System.Collections.Generic;
using NE.Hsp;


/// <summary>
/// HSB payment service
/// </summary>
public class HSPPayment {

    /// <summary>
    /// The callback interface for HSPPayment.Purchase()
    /// </summary>
    public interface HSPPurchaseCB
    {
        /// <summary>
        /// Called when HSPPayment.Purchase() has finished
        /// </summary>
        /// <param name="result">Result.</param>
        void OnPurchase(HSPResult result);
    }

    /// <summary>
    /// The callback interface for HSPPayment.LoadProductInfos()
    /// </summary>
    public interface HSPProductInfosCB
    {
        /// <summary>
        /// Called when HSPPayment.LoadProductInfos() has finished.
        /// </summary>
        /// <param name="productInfos">Product infos.</param>
        /// <param name="result">Result.</param>
        void onProductInfos(List<HSPPaymentProductInfo> productInfos, HSPResult result);
    }

    /// <summary>
    /// The callback interface to receive the url/transactionID is returned when the server request is successful.
    /// </summary>
    public interface HSPPreparePaymentForPCCB
    {
        /// <summary>
        /// Raises the PreparePaymentForPC event.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <param name="productId">Product identifier.</param>
        /// <param name="txId">The TransactionId of the PreparePayment Server.</param>
        /// <param name="result">Result.</param>
        void OnPreparePaymentForPC(string url, string productId, long txId, HSPResult result);
    }

    /// <summary>
    /// The callback interface for HSPPayment.LoadStoreProductInfos()
    /// </summary>
    public interface HSPStoreProductInfoCB
    {
        /// <summary>
        /// Called when HSPPayment.LoadStoreProductInfos() has finished.
        /// </summary>
        /// <param name="storeProductInfoList">Store product information list.</param>
        void onProductInfos (List<StoreProductInfo> storeProductInfoList);
    }

    /// <summary>
    /// Load google product info list.
    /// </summary>
    public interface HSPGoogleProductInfoCB
    {
        /// <summary>
        /// Raises the product infos event.
        /// </summary>
        /// <param name="googleProductInfoList">Google product info list.</param>
        void onProductInfos (List<GoogleProductInfo> googleProductInfoList);
    }

    /// <summary>
    /// Load google Subscription info list.
    /// 
    /// 获取安卓订阅物品信息（针对安卓）
    /// </summary>
    public interface HSPGoogleSubscriptionInfoCB
    {
        /// <summary>
        /// Raises the subscription info event.
        /// </summary>
        /// <param name="infoList">Google subscription info.</param>
        void OnSubscriptionInfo(List<GoogleSubscriptionInfo> infoList);
    }

    /// <summary>
    /// 发起虚拟物品（支付）请求
    /// </summary>
    /// <param name="productId">Product identifier.</param>
    /// <param name="callback">Callback.</param>
    public static bool Purchase(string productId, HSPPurchaseCB callback)
    {
        // Always returns true. The value only says the request was handed to the bridge; whether
        // the purchase succeeded arrives later in callback.OnPurchase.
        HspNativeBridge.PurchaseCall(Commands.PURCHASE, callback, productId);
        return true;
    }

    /// <summary>
    /// Purchase the specified a product for other users
    /// </summary>
    /// <returns><c>true</c>, if purchase was requested, <c>false</c> otherwise.</returns>
    /// <param name="productId">Product identifier.</param>
    /// <param name="receiverMemberNo">Receiver member no.</param>
    /// <param name="callback">Callback.</param>
    public static bool Purchase(string productId, long receiverMemberNo, HSPPurchaseCB callback)
    {
        // receiverMemberNo is sent with the product so another member receives it. The return
        // value is always true, as above.
        HspNativeBridge.PurchaseCall(Commands.PURCHASE_EXT, callback, productId, receiverMemberNo);
        return true;
    }

    /// <summary>
    /// Purchase the specified product with additional data
    /// </summary>
    /// <returns><c>true</c>, if purchase was requested, <c>false</c> otherwise.</returns>
    /// <param name="productId">Product identifier.</param>
    /// <param name="data">Data.</param>
    /// <param name="callback">Callback.</param>
    public static bool Purchase(string productId, string data, HSPPurchaseCB callback)
    {
        // data is forwarded unchanged next to productId. Again the return is always true, whatever
        // the outcome.
        HspNativeBridge.PurchaseCall(Commands.PURCHASE_V2, callback, productId, data);
        return true;
    }

    /// <summary>
    /// Loads the product info that declared in the developer center.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public static void LoadProductInfos(HSPProductInfosCB callback)
    {
        HspNativeBridge.PurchaseCall(Commands.LOAD_PRODUCT_INFOS, callback);
    }

    /// <summary> 
    ///  After HSPPayment.Purchase() and all products will save purchase information to the device storage. 
    /// This API is to retrieve for this information. This API is to exchange information about the data used in the game payment settlement mechanism for games. 
    /// In Android Google/In PRIVILIX aramjaki payment system, the game client download all non-processed transaction list of purchase information. 
    /// After download is complete, PRIVILIX service SDK then delete a transaction completed payment of the list included in the list. 
    ///warning : Payment Transaction ID of the purchase information on the client are not reused. This is as a result of the outworn transaction is not detected on the server. So now PRIVILIX SDK provides only API "delete without using the original. " 
    /// </summary>
    /// <returns>The purchase info.</returns>
    public static string GetPurchaseInfo()
    {
        // Synchronous read, unlike the callback-based calls in this class.
        return HspNativeBridge.PurchaseGet<string>(Commands.GET_PURCHASE_INFO);
    }

 
    /// <summary>
    /// Called when the store product information is requested.
    /// </summary>
    /// <param name="productIdList">Product identifier list.</param>
    /// <param name="callback">Callback.</param>
    public static void LoadStoreProductInfos(List<string> productIdList, HSPStoreProductInfoCB callback)
    {
    }

    /// <summary>
    /// Loads the google iab product infos.
    /// </summary>
    /// <param name="productIdList">Product identifier list.</param>
    /// <param name="callback">Callback.</param>
    public static void LoadGoogleIabProductInfos(List<string> productIdList, HSPGoogleProductInfoCB callback)
    {
        // productIdList is forwarded as is, with no check here for a null or empty list.
        HspNativeBridge.PurchaseCall(Commands.LOAD_GOOGLE_IAB_PRODUCT_INFOS, callback, productIdList);
    }

    /// <summary>
    /// Redeem item refills your gold or coins later.
    /// You should call this function during app launch and right after HSPCore has initialized

    /// 恢复物品，您维生素黄金或硬币的充值。
    /// 您应该调用该功能，应用程序启动和HSPCore已初始化正确的右后期间
    /// </summary>
    /// <param name="productIdList">Product identifier list.</param>
    /// <param name="callback">Callback.</param>
    public static void Redeem(List<string> productIdList, HSPCore.ResultDelegate callback)
    {
        // As above, there is no check here for a null or empty productIdList before it reaches the
        // bridge.
        HspNativeBridge.PurchaseCall(Commands.REDEEM, callback, productIdList);
    }

   

    /// <summary>
    /// Called when the google subscription information is requested.
    /// this api is for subscribing google consume product
    /// </summary>
    /// <param name="callback">Callback.</param>
    public static void LoadGoogleSubscriptionInfo(HSPGoogleSubscriptionInfoCB callback)
    {
        HspNativeBridge.PurchaseCall(Commands.LOAD_GOOGLE_SUBSCRIPTION_INFO, callback);
    }

    /// <summary>
    /// Request the delegate.
    /// This method is to query item deposit that is available from user account. 
    /// The withdrawal item is available if previously deposited item is not spent. 
    /// Example, when a user deposits 5,000 coins of Cameo and spends 4,000 coins for trading card pack, 1,000 coins will be remained. 
    /// Therefore, this method can be used to check again available deposited item balance and artifically refill balance to make 
    /// the withdrawable amount equal to initially deposited 5,000 coins. 
    /// It is recommended that this method is called during game initialization or when item is spent.
    /// 
    /// 查询加载需求
    /// 此方法用于查询存款从用户账户可用的项目。提款项目是可用的，如果先前存入的项目不会被使用。
    /// 例如，当一个用户存入的Cameo 5，000个硬币，贸易卡包4000 硬币，将保留花费，1000个硬币。因此，此方法可以
    /// 用来检查再不是本次最初存入的5000个硬币可用存款余额和artifically充值余额，使提款额等。
    /// 推荐使用被称为游戏初始化时使用此方法或当项目被花费。
    /// </summary>
    /// <param name="itemGroup">Item group.</param>
    /// <param name="callback">Callback.</param>
    public static void RequestAvailableAmount(string itemGroup, HSPCore.DataDelegate<long> callback)
    {
        HspNativeBridge.PurchaseCall(Commands.REQUEST_AVAILABLE_AMOUNT, callback, itemGroup);
    }

    /// <summary>
    /// Determines whether this instance is received redeem broadcast.

    /// 确定这个实例是赎回的广播接收
    /// </summary>
    /// <returns><c>true</c> if this instance is received redeem broadcast; otherwise, <c>false</c>.</returns>
    public static bool IsReceivedRedeemBroadcast()
    {
        return HspNativeBridge.PurchaseGet<bool>(Commands.IS_RECEIVED_REDEEM_BROADCAST);
    }

    /// <summary>
    /// Closes the payment service.

    /// 关闭支付服务
    /// </summary>
    /// <returns><c>true</c>, if payment service was closed, <c>false</c> otherwise.</returns>
    public static bool ClosePaymentService()
    {
        // Synchronous; the bool is the native layer's close result.
        return HspNativeBridge.PurchaseGet<bool>(Commands.CLOSE_PAYMENT_SERVICE);
    }

    /// <summary>
    /// Determines whether this instance is gambling.

    /// 确定这个实例的赌博
    /// </summary>
    /// <returns><c>true</c> if this instance is gambling; otherwise, <c>false</c>.</returns>
    public static bool IsGambling()
    {
        return HspNativeBridge.PurchaseGet<bool>(Commands.IS_GAMBLING);
    }

    /// <summary>
    /// Sets the gambling.

    /// 设置赌博
    /// </summary>
    /// <param name="gameblingOption">If set to <c>true</c> gamebling option.</param>
    public static void SetGambling(bool gameblingOption)
    {
        // A null callback is passed, so no result is reported for this setting; IsGambling() is
        // the way shown to check it.
        HspNativeBridge.PurchaseCall(Commands.SET_GAMBLING, null, gameblingOption);
    }

    /// <summary>
    /// Obtains the pending subscription transactions.

    /// 获取收费项目订阅交易（Android/Google）待处理的交易。

    /// 这个函数用于补偿信息处理的物料订阅玩家支付交易。

    /// 游戏客户端通过游戏服务器/ NHN支付服务器处理订阅交易开始使用支付交易ID返回。

    /// 这removePendingTransaction功能呼叫之前，游戏服务器处理处理订阅交易的结果，则返回到客户端后，成功。

    /// </summary>
    public static void SubscriptionTransactions(HSPCore.DataDelegate<List<string>> callback) {

    }

    /// <summary>
    /// 此订阅物品的续订服务
    /// 这是订阅服务的步骤，用户支付订阅服务，在游戏客户端。
    /// 赌博选项供用户选择的选择，如果用户选择的赌博选项，订阅信息就会丢失。
    /// 这Googleplay检测游戏客户端的订阅状态和获得订阅的详细信息，
    /// 因为续订已经开始，订阅交易的信息无效。
    /// </summary>
    public static void SetSubscriptionNotification(HSPCore.DataDelegate<List<string>> callback) {

    }

    /// <summary>
    /// This service will be requested to make a subscription transaction (appstore)
    /// When failed RRROR ( Failed to verify the receipt, please contact customer service) is appeared, you need to request again
    /// 
    /// 可以恢复同时，我们要去调用这个服务进行交易申请阶段（针对于苹果app store）
    /// 如果恢复失败出现RRROR（验证收据失败，请联系客服）需要从新请求
    /// </summary>
    public static void RestoreSubscriptions(HSPCore.DataDelegate<List<AppstoreSubscriptionInfo>> callback) {

    }
}
