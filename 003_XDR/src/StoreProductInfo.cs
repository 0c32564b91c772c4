/// <summary>
/// Store product information.

/// 物品的详细信息
/// </summary>
public class StoreProductInfo {
	
/// <summary>
/// Store Product Identifier. 
/// </summary>
    public string mProductIdentifier;

/// <summary>
/// Locale for the product price.
/// </summary>
    public string mPriceLocale;

/// <summary>
/// Price of the product.
/// </summary>
    public string mPrice;

/// <summary>
/// Human readable description for the product.
/// </summary>
    public string mlocalizedDescription;

/// <summary>
/// Human readable title for the product.
/// </summary>
    public string mlocalizedTitle;

/// <summary>
/// Currency alphabetic code
/// </summary>
    public string mCurrencyCode;

/// <summary>
/// Currency iso code
/// </summary>
    public string mCurrencyIsoCode;
}

/// <summary>
/// Google product information
/// 
/// 物品信息（Android/Google）
/// 这InAppProductInfo结构表示物品在应用商品目录
/// GoogleProductInfo类在HSP中表示相同的概念和字段。
/// </summary>
public class GoogleProductInfo {
    /// <summary>
    /// Product identifier.
    /// </summary>
    public string mProductId;
    
    /// <summary>
    /// Type of the product.
    /// </summary>
    public string mType;
    
    /// <summary>
    /// Formatted price of the item, including its currency sign. 
    /// The price does not include tax.
    /// </summary>
    public string mPrice;
    
    /// <summary>
    /// Title of product.
    /// </summary>
    public string mTitle;
    
    /// <summary>
    /// Description of product.
    /// </summary>
    public string mDescription;
    
    /// <summary>
    /// Currency code associated with the price. 
    /// </summary>
    public string mCurrencyCode;

    /// <summary>
    /// Price in micro-units, where 1,000,000 micro-units equal one unit of the 
    /// currency
    /// </summary>
    public string mPriceAmountMicro;
}

/// <summary>
/// Google subscription information
/// 
/// 订阅物料信息（针对于安卓）
/// 这PURCHASE_INFO结构表示购买物品
/// GoogleSubscriptionInfo类具有相同的属性和字段
/// </summary>
public class GoogleSubscriptionInfo {
    /// <summary>
    /// A unique order identifier for the transaction.
    /// This corresponds to the Google Wallet Order ID.
    /// </summary>
    /// 
    /// <remarks>
    /// 交易的唯一身份。
    /// 这相当于Google Wallet的订单ID。
    /// </remarks>
    public string orderId;

    /// <summary>
    /// The product ID for the subscription.
    /// </summary>
    ///
    /// <remarks>
    /// 订阅的产品ID。
    /// </remarks>
    public string sku;

    /// <summary>
    /// The time the product was purchased, in milliseconds since the epoch (Jan 1, 1970).
    /// </summary>
    /// 
    /// <remarks>
    /// 时间产品被购买，从1970年1月1日的历元毫秒。
    /// </remarks>
    public long purchaseTime;

    /// <summary>
    /// The purchase state of the order. Possible values are 0(purchased), 1(canceled), 2(refunded).
    /// </summary>
    /// 
    /// <remarks>
    /// 该订单的购买状态。可能的值是0（已购买），1（已取消），2（退款）。
    /// </remarks>
    public int purchaseState;

    /// <summary>
    /// A developer-specified string that contains supplemental information about an order. You can specify a value for this field when you make a getBuyIntent() or getBuyIntentExtraParams() request.
    /// </summary>
    /// 
    /// <remarks>
    /// 一个开发者指定的字符串，包含约一顺序补充信息。你可以指定此字段当您创建一个getBuyIntent（）或getBuyIntentExtraParams（）的请求的值。
    /// </remarks>
    public string developerPayload;

    /// <summary>
    /// A token that uniquely identifies a purchase for a given item and user pair.
    /// </summary>
    /// 
    /// <remarks>
    /// 一个令牌，唯一标识的给定项目和用户对的购买。
    /// </remarks>
    public string token;

    /// <summary>
    /// The auto-renew status.
    /// </summary>
    /// 
    /// <remarks>
    /// 自动续费现状。
    /// </remarks>
    public string autoRenewing;

    ///<summary>
    ///The billing receipt certificate string
    /// </summary>
    public string signature;
}

/// <summary>
/// Appstore subscription information
/// 
/// 订阅物料信息（针对苹果）
/// </summary>
public class AppstoreSubscriptionInfo {
    /// <summary>
    /// The transaction identifier of the subscription.
    /// </summary>
    /// 
    /// <remarks>
    /// 订阅的的事务标识符。
    /// </remarks>
    public string transactionID;

    /// <summary>
    /// The original transaction identifier of the subscription.
    /// </summary>
    /// 
    /// <remarks>
    /// 订阅的原始事务标识符。
    /// </remarks>
    public string originalTransactionID;

    /// <summary>
    /// The member number of the user who requested the subscription.
    /// </summary>
    /// 
    /// <remarks>
    /// 请求订阅的用户的成员编号。
    /// </remarks>
    public long memberNO;

    /// <summary>
    /// The product ID of the subscribed object.
    /// </summary>
    /// 
    /// <remarks>
    /// 订阅的对象的产品ID。
    /// </remarks>
    public string productID;
}
