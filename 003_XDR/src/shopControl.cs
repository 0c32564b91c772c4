/*
 * Static registry that sorts server products into buckets by product-id substrings. SetProductID
 * is called once per product. It adds the product to the RG or LG lists, each kept in descending
 * chipBase order, or to the fortune slot and wheel lists. The coin bank, the two scratch cards and
 * the carat game each keep the first product that matches. ClearProductID empties every bucket and
 * should come before a fresh load. RequestItemDelivery stores one callback and sends the delivery
 * request.
 */
using System.Collections.Generic;

using XDR;
using XXP_CASINO;
using NE;
using NE.Hsp;
using static HSPCore;

public class ShopControl
{
    /// <summary>
    /// Matching uses Contains, so any id that includes one of these substrings falls into that
    /// bucket, and an id that includes several lands in several buckets.
    /// </summary>
    public const string AllinProductPU = "gg_pu";
    public const string AllinProductNP = "gg_np";
    public const string AllinProductRP = "gg_rp";

    public const string ShopProductRG = "gg_rg";
    public const string ShopProductLG = "gg_lg";
    public const string CoinBankProductID = "gg_cb";
    public const string FortuneSlotProductID = "gg_gs";
    public const string FortuneWheelProductID = "gg_gw";
    public const string FortuneScratchProduct0ID = "gg_gc01";
    public const string FortuneScratchProduct1ID = "gg_gc02";
	public const string CaratGameProductID = "gg_ct";

    public delegate void ReceiveItemDelivery(IMessage m);
    /// <summary>
    /// Only one callback is held; each RequestItemDelivery call replaces it, and the default null
    /// clears it.
    /// </summary>
    public static ReceiveItemDelivery OnItemDelivery = null;

    public static List<XXP_CASINO_Product_1> ShopProductRgList = new List<XXP_CASINO_Product_1>();
    public static List<XXP_CASINO_Product_1> ShopProductLgList = new List<XXP_CASINO_Product_1>();

    public static XXP_CASINO_Product_1 CoinBankProduct = null;
    public static List<XXP_CASINO_Product_1> FortuneSlotProduct = new List<XXP_CASINO_Product_1>();
    public static List<XXP_CASINO_Product_1> FortuneWheelProduct = new List<XXP_CASINO_Product_1>();
    public static XXP_CASINO_Product_1 FortuneScratchProduct0 = null;
    public static XXP_CASINO_Product_1 FortuneScratchProduct1 = null;
	public static XXP_CASINO_Product_1 CaratGameProduct = null;

    public static void RequestItemDelivery( ReceiveItemDelivery onItemDelivery = null )
    {
        OnItemDelivery = onItemDelivery;

        XXP_CASINO_RequestItemDelivery_C2L_3 c2l = new XXP_CASINO_RequestItemDelivery_C2L_3 ();
        NetController.Instance.Send (c2l);
    }

    public static void ClearProductID()
    {
        ShopProductRgList.Clear ();
        ShopProductLgList.Clear ();
        CoinBankProduct = null;
        FortuneSlotProduct.Clear ();
        FortuneWheelProduct.Clear ();
        FortuneScratchProduct0 = null;
        FortuneScratchProduct1 = null;
		CaratGameProduct = null;
    }

    public static void SetProductID(XXP_CASINO_Product_1 product )
    {
        if (null == product) return;

        if(product.productID.Contains (ShopProductRG))
        {
            ShopProductRgList.Add (product);
        }

        if(ShopProductRgList.Count > 0)
        {
            // The list is resorted after every call, even when nothing was added. For example,
            // chipBase values 100, 500 and 300 end up ordered 500, 300, 100.
            ShopProductRgList.Sort ((a,b) => {
                return b.chipBase.CompareTo (a.chipBase);
            });
        }

        if(product.productID.Contains (ShopProductLG))
        {
            ShopProductLgList.Add (product);
        }

        if(ShopProductLgList.Count > 0)
        {
            ShopProductLgList.Sort ((a,b) => {
                return b.chipBase.CompareTo (a.chipBase);
            });
        }

        // The first matching product is kept, and later matches are ignored until ClearProductID
        // resets the slot; the scratch-card and carat slots below work the same way.
        if(null == CoinBankProduct)
        {
            if(product.productID.Contains (CoinBankProductID))
            {
                CoinBankProduct = product;
            }
        }

        if (product.productID.Contains (FortuneSlotProductID))
        {
           // The list accepts duplicates: passing the same product twice adds it twice.
           FortuneSlotProduct.Add (product);
        }

        if (product.productID.Contains (FortuneWheelProductID))
        {
            FortuneWheelProduct.Add (product);
        }

        if(null == FortuneScratchProduct0)
        {
            if (product.productID.Contains (FortuneScratchProduct0ID))
            {
                FortuneScratchProduct0 = product;
            }
        }

        if(null == FortuneScratchProduct1)
        {
            if (product.productID.Contains (FortuneScratchProduct1ID))
            {
                FortuneScratchProduct1 = product;
            }
        }

		if(null == CaratGameProduct)
		{
			if (product.productID.Contains (CaratGameProductID))
			{
				CaratGameProduct = product;
			}
		}


    }

}
