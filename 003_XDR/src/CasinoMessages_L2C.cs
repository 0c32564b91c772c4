using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

#region Message: XXP_CASINO_GetProductList_L2C_1
/// <summary>
/// A store's product list. The wire order is: identifier (top level only), storeID, element count,
/// then each product.
/// </summary>
public sealed class XXP_CASINO_GetProductList_L2C_1 : IMessage
{
	/// <summary>
	/// This is the wire identifier that Load checks against the first Int32. Changing it breaks
	/// reading by any peer that uses the old value.
	/// </summary>
	public const Int32 nMsgID = 234260330;
	// message alias: XXP_CASINO_GetProductList_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public String storeID;
	public List<XXP_CASINO_Product_1> productList;
	// END: variable member


	public XXP_CASINO_GetProductList_L2C_1()
	{
		// A new instance starts as a top-level message, so it writes and expects its identifier
		// until SetSubMessageFlag(true) is called.
		this.bSubMessageFlag = false;

		// The list is created here because GetLength and Save iterate it and Load calls Clear on
		// it. A null list would throw in all three.
		this.productList = new List<XXP_CASINO_Product_1>();
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_GetProductList_L2C_1"; 
	}

	/// <summary>
	/// This must match Save byte for byte. The identifier counts only when this is not a
	/// sub-message, because Save skips it in that case.
	/// </summary>
	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_GetProductList_L2C_1.nMsgID );

		// variable member
		nMsgLength += Serializer.GetStringLength( storeID, "utf-8" );
		// This 4 is the Int32 element count that Save writes before the list. GetLength must add
		// up exactly what Save writes. For a top-level message with two products that is 4
		// (identifier) + the storeID string length + 4 (count) + the two product lengths.
		nMsgLength += 4;
		foreach ( IMessage var in productList )
		{
			nMsgLength += Serializer.GetMessageLength( var );
		}

		return nMsgLength;
	}

	/// <summary>
	/// Field order here is the wire format. Load reads in the same order, so reordering one side
	/// alone misaligns every field that follows.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_GetProductList_L2C_1.nMsgID ));

		// variable member
		Serializer.SaveString( stream, storeID, "utf-8" );
		// The count goes out big-endian through HostToNetworkOrder, because a plain
		// BinaryWriter.Write would be little-endian. Load reverses this with NetworkToHostOrder,
		// so the two must change together.
		stream.Write(IPAddress.HostToNetworkOrder( productList.Count ));
		foreach ( IMessage var in productList )
		{
			Serializer.SaveMessage( stream, var );
		}
	}

	/// <summary>
	/// The identifier is read and checked only for a top-level message. Embedded as a sub-message,
	/// the stream starts directly at storeID.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			// This local shadows the constant, so the comparison uses the qualified class name to
			// reach the constant.
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched identifier throws before any field is changed, so the instance keeps
			// its previous contents.
			if (nMsgID != XXP_CASINO_GetProductList_L2C_1.nMsgID) throw new XDRException("XXP_CASINO_GetProductList_L2C_1.Load() - Invalid message identifier");
		}


		// variable member
		storeID = Serializer.LoadString( stream, "utf-8" );
		// Clear first so that reusing an instance replaces the list instead of appending to
		// products from an earlier Load.
		productList.Clear();
		{
			// The element count comes from the stream. A zero or negative count runs the loop no
			// times and leaves the list empty.
			Int32 length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < length; i++)
			{
				// Each element is a fresh instance, so entries never share state. Elements are
				// read in the order Save wrote them.
				XXP_CASINO_Product_1 element = new XXP_CASINO_Product_1();
				Serializer.LoadMessage( stream, element );
				productList.Add( element );
			}
		}
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		// Set this before GetLength, Save or Load. Length, output and expected input all change
		// with it.
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_RequestItemDelivery_L2C_1
/// <summary>
/// Item delivery with the resulting chip and carat balances. The wire order is: identifier,
/// delivery count, deliveries, chip, carat.
/// </summary>
public sealed class XXP_CASINO_RequestItemDelivery_L2C_1 : IMessage
{
	public const Int32 nMsgID = 13347578;
	// message alias: XXP_CASINO_RequestItemDelivery_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public List<XXP_CASINO_ItemDelivery_1> deliveryList;
	public long chip;
	public long carat;
	// END: variable member


	public XXP_CASINO_RequestItemDelivery_L2C_1()
	{
		this.bSubMessageFlag = false;

		this.deliveryList = new List<XXP_CASINO_ItemDelivery_1>();
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_RequestItemDelivery_L2C_1"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_RequestItemDelivery_L2C_1.nMsgID );

		// variable member
		nMsgLength += 4;
		foreach ( IMessage var in deliveryList )
		{
			nMsgLength += Serializer.GetMessageLength( var );
		}
		// chip and carat come after the list, so a reader must consume every delivery before it
		// reaches the balances.
		nMsgLength += Serializer.GetLongLength( chip );
		nMsgLength += Serializer.GetLongLength( carat );

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_RequestItemDelivery_L2C_1.nMsgID ));

		// variable member
		stream.Write(IPAddress.HostToNetworkOrder( deliveryList.Count ));
		foreach ( IMessage var in deliveryList )
		{
			Serializer.SaveMessage( stream, var );
		}
		Serializer.SaveLong( stream, chip );
		Serializer.SaveLong( stream, carat );
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_RequestItemDelivery_L2C_1.nMsgID) throw new XDRException("XXP_CASINO_RequestItemDelivery_L2C_1.Load() - Invalid message identifier");
		}


		// variable member
		deliveryList.Clear();
		{
			// A zero or negative count reads no deliveries. The read then goes straight on to chip
			// and carat.
			Int32 length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < length; i++)
			{
				XXP_CASINO_ItemDelivery_1 element = new XXP_CASINO_ItemDelivery_1();
				Serializer.LoadMessage( stream, element );
				deliveryList.Add( element );
			}
		}
		chip = Serializer.LoadLong( stream );
		carat = Serializer.LoadLong( stream );
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_RequestItemDelivery_L2C_2
/// <summary>
/// This has the same fields as version 1 plus gachaCoins at the end. It has its own identifier, so
/// Load rejects a version 1 stream.
/// </summary>
public sealed class XXP_CASINO_RequestItemDelivery_L2C_2 : IMessage
{
	public const Int32 nMsgID = 15661578;
	// message alias: XXP_CASINO_RequestItemDelivery_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public List<XXP_CASINO_ItemDelivery_1> deliveryList;
	public long chip;
	public long carat;
	public List<XXP_CASINO_GachaCoinInfo_1> gachaCoins;
	// END: variable member


	public XXP_CASINO_RequestItemDelivery_L2C_2()
	{
		this.bSubMessageFlag = false;

		this.deliveryList = new List<XXP_CASINO_ItemDelivery_1>();
		this.gachaCoins = new List<XXP_CASINO_GachaCoinInfo_1>();
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_RequestItemDelivery_L2C_2"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_RequestItemDelivery_L2C_2.nMsgID );

		// variable member
		nMsgLength += 4;
		foreach ( IMessage var in deliveryList )
		{
			nMsgLength += Serializer.GetMessageLength( var );
		}
		nMsgLength += Serializer.GetLongLength( chip );
		nMsgLength += Serializer.GetLongLength( carat );
		// This 4 is the gachaCoins count that Save writes after carat.
		nMsgLength += 4;
		foreach ( IMessage var in gachaCoins )
		{
			nMsgLength += Serializer.GetMessageLength( var );
		}

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_RequestItemDelivery_L2C_2.nMsgID ));

		// variable member
		stream.Write(IPAddress.HostToNetworkOrder( deliveryList.Count ));
		foreach ( IMessage var in deliveryList )
		{
			Serializer.SaveMessage( stream, var );
		}
		Serializer.SaveLong( stream, chip );
		Serializer.SaveLong( stream, carat );
		// gachaCoins comes last, after the two balances. Load depends on this position.
		stream.Write(IPAddress.HostToNetworkOrder( gachaCoins.Count ));
		foreach ( IMessage var in gachaCoins )
		{
			Serializer.SaveMessage( stream, var );
		}
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_RequestItemDelivery_L2C_2.nMsgID) throw new XDRException("XXP_CASINO_RequestItemDelivery_L2C_2.Load() - Invalid message identifier");
		}


		// variable member
		deliveryList.Clear();
		{
			Int32 length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < length; i++)
			{
				XXP_CASINO_ItemDelivery_1 element = new XXP_CASINO_ItemDelivery_1();
				Serializer.LoadMessage( stream, element );
				deliveryList.Add( element );
			}
		}
		chip = Serializer.LoadLong( stream );
		carat = Serializer.LoadLong( stream );
		// This second list is read only after chip and carat, which mirrors Save.
		gachaCoins.Clear();
		{
			Int32 length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < length; i++)
			{
				XXP_CASINO_GachaCoinInfo_1 element = new XXP_CASINO_GachaCoinInfo_1();
				Serializer.LoadMessage( stream, element );
				gachaCoins.Add( element );
			}
		}
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_RequestItemDelivery_L2C_3
/// <summary>
/// The layout is identical to version 2. Only the identifier differs, and Load accepts only this
/// identifier, so version 2 and version 3 streams cannot be swapped.
/// </summary>
public sealed class XXP_CASINO_RequestItemDelivery_L2C_3 : IMessage
{
	/// <summary>
	/// This identifier is the only thing on the wire that tells this message apart from version 2.
	/// </summary>
	public const Int32 nMsgID = 121402906;
	// message alias: XXP_CASINO_RequestItemDelivery_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public List<XXP_CASINO_ItemDelivery_1> deliveryList;
	public long chip;
	public long carat;
	public List<XXP_CASINO_GachaCoinInfo_1> gachaCoins;
	// END: variable member


	public XXP_CASINO_RequestItemDelivery_L2C_3()
	{
		this.bSubMessageFlag = false;

		this.deliveryList = new List<XXP_CASINO_ItemDelivery_1>();
		this.gachaCoins = new List<XXP_CASINO_GachaCoinInfo_1>();
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_RequestItemDelivery_L2C_3"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_RequestItemDelivery_L2C_3.nMsgID );

		// variable member
		nMsgLength += 4;
		foreach ( IMessage var in deliveryList )
		{
			nMsgLength += Serializer.GetMessageLength( var );
		}
		nMsgLength += Serializer.GetLongLength( chip );
		nMsgLength += Serializer.GetLongLength( carat );
		nMsgLength += 4;
		foreach ( IMessage var in gachaCoins )
		{
			nMsgLength += Serializer.GetMessageLength( var );
		}

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_RequestItemDelivery_L2C_3.nMsgID ));

		// variable member
		stream.Write(IPAddress.HostToNetworkOrder( deliveryList.Count ));
		foreach ( IMessage var in deliveryList )
		{
			Serializer.SaveMessage( stream, var );
		}
		Serializer.SaveLong( stream, chip );
		Serializer.SaveLong( stream, carat );
		stream.Write(IPAddress.HostToNetworkOrder( gachaCoins.Count ));
		foreach ( IMessage var in gachaCoins )
		{
			Serializer.SaveMessage( stream, var );
		}
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_RequestItemDelivery_L2C_3.nMsgID) throw new XDRException("XXP_CASINO_RequestItemDelivery_L2C_3.Load() - Invalid message identifier");
		}


		// variable member
		deliveryList.Clear();
		{
			Int32 length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < length; i++)
			{
				XXP_CASINO_ItemDelivery_1 element = new XXP_CASINO_ItemDelivery_1();
				Serializer.LoadMessage( stream, element );
				deliveryList.Add( element );
			}
		}
		chip = Serializer.LoadLong( stream );
		carat = Serializer.LoadLong( stream );
		gachaCoins.Clear();
		{
			Int32 length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < length; i++)
			{
				XXP_CASINO_GachaCoinInfo_1 element = new XXP_CASINO_GachaCoinInfo_1();
				Serializer.LoadMessage( stream, element );
				gachaCoins.Add( element );
			}
		}
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_GetOAuth_L2C_1
/// <summary>
/// Sign-in link result. The wire order is: sno, oauth, oauthProvider, with both strings UTF-8.
/// </summary>
public sealed class XXP_CASINO_GetOAuth_L2C_1 : IMessage
{
	public const Int32 nMsgID = 6376090;
	// message alias: XXP_CASINO_GetOAuth_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public long sno;
	public String oauth;
	public String oauthProvider;
	// END: variable member


	public XXP_CASINO_GetOAuth_L2C_1()
	{
		// Unlike the list messages, no fields are initialised here. The strings stay null until
		// Load or the caller sets them.
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_GetOAuth_L2C_1"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_GetOAuth_L2C_1.nMsgID );

		// variable member
		nMsgLength += Serializer.GetLongLength( sno );
		// The string lengths depend on the UTF-8 byte count, so GetLength has to use the same
		// encoding name as Save.
		nMsgLength += Serializer.GetStringLength( oauth, "utf-8" );
		nMsgLength += Serializer.GetStringLength( oauthProvider, "utf-8" );

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_GetOAuth_L2C_1.nMsgID ));

		// variable member
		Serializer.SaveLong( stream, sno );
		Serializer.SaveString( stream, oauth, "utf-8" );
		Serializer.SaveString( stream, oauthProvider, "utf-8" );
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_GetOAuth_L2C_1.nMsgID) throw new XDRException("XXP_CASINO_GetOAuth_L2C_1.Load() - Invalid message identifier");
		}


		// variable member
		sno = Serializer.LoadLong( stream );
		oauth = Serializer.LoadString( stream, "utf-8" );
		oauthProvider = Serializer.LoadString( stream, "utf-8" );
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_SwitchResultInfo_L2C_1
/// <summary>
/// Chip and carat granted by an account switch. This class is also embedded inside the switch and
/// confirm messages.
/// </summary>
public sealed class XXP_CASINO_SwitchResultInfo_L2C_1 : IMessage
{
	public const Int32 nMsgID = 135817706;
	// message alias: XXP_CASINO_SwitchResultInfo_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	/// <summary>
	/// Two longs make up the whole payload, so the size is the identifier (if top level) plus two
	/// GetLongLength values.
	/// </summary>
	public long giftChip;
	public long giftCarat;
	// END: variable member


	public XXP_CASINO_SwitchResultInfo_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_SwitchResultInfo_L2C_1"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_SwitchResultInfo_L2C_1.nMsgID );

		// variable member
		nMsgLength += Serializer.GetLongLength( giftChip );
		nMsgLength += Serializer.GetLongLength( giftCarat );

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_SwitchResultInfo_L2C_1.nMsgID ));

		// variable member
		Serializer.SaveLong( stream, giftChip );
		Serializer.SaveLong( stream, giftCarat );
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_SwitchResultInfo_L2C_1.nMsgID) throw new XDRException("XXP_CASINO_SwitchResultInfo_L2C_1.Load() - Invalid message identifier");
		}


		// variable member
		giftChip = Serializer.LoadLong( stream );
		giftCarat = Serializer.LoadLong( stream );
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_SwitchAuthentication_L2C_1
/// <summary>
/// Switch result. The wire order is: result, the source profile, the target profile, then
/// switchResult.
/// </summary>
public sealed class XXP_CASINO_SwitchAuthentication_L2C_1 : IMessage
{
	public const Int32 nMsgID = 215853386;
	// message alias: XXP_CASINO_SwitchAuthentication_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public int result;
	/// <summary>
	/// source and target share a type. Only their position on the wire tells them apart, so
	/// swapping the Save or Load order swaps the accounts.
	/// </summary>
	public XXP_CASINO_GetProfile_L2C_1 source;
	public XXP_CASINO_GetProfile_L2C_1 target;
	public XXP_CASINO_SwitchResultInfo_L2C_1 switchResult;
	// END: variable member


	public XXP_CASINO_SwitchAuthentication_L2C_1()
	{
		this.bSubMessageFlag = false;

		// The nested messages are created here because Load fills existing instances instead of
		// creating new ones. A null member would fail in Load.
		this.source = new XXP_CASINO_GetProfile_L2C_1();
		this.target = new XXP_CASINO_GetProfile_L2C_1();
		this.switchResult = new XXP_CASINO_SwitchResultInfo_L2C_1();
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_SwitchAuthentication_L2C_1"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_SwitchAuthentication_L2C_1.nMsgID );

		// variable member
		nMsgLength += Serializer.GetIntLength( result );
		nMsgLength += Serializer.GetMessageLength( source );
		nMsgLength += Serializer.GetMessageLength( target );
		nMsgLength += Serializer.GetMessageLength( switchResult );

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_SwitchAuthentication_L2C_1.nMsgID ));

		// variable member
		Serializer.SaveInt( stream, result );
		Serializer.SaveMessage( stream, source );
		Serializer.SaveMessage( stream, target );
		Serializer.SaveMessage( stream, switchResult );
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_SwitchAuthentication_L2C_1.nMsgID) throw new XDRException("XXP_CASINO_SwitchAuthentication_L2C_1.Load() - Invalid message identifier");
		}


		// variable member
		result = Serializer.LoadInt( stream );
		// Nested messages are loaded into the objects already held, so references taken before
		// Load see the new values.
		Serializer.LoadMessage( stream, source );
		Serializer.LoadMessage( stream, target );
		Serializer.LoadMessage( stream, switchResult );
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_SwitchAuthentication_L2C_2
/// <summary>
/// This is the same layout as version 1 but with version 2 profiles. The nested length and content
/// follow that profile type.
/// </summary>
public sealed class XXP_CASINO_SwitchAuthentication_L2C_2 : IMessage
{
	public const Int32 nMsgID = 264242186;
	// message alias: XXP_CASINO_SwitchAuthentication_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public int result;
	public XXP_CASINO_GetProfile_L2C_2 source;
	public XXP_CASINO_GetProfile_L2C_2 target;
	public XXP_CASINO_SwitchResultInfo_L2C_1 switchResult;
	// END: variable member


	public XXP_CASINO_SwitchAuthentication_L2C_2()
	{
		this.bSubMessageFlag = false;

		// These are version 2 profiles. Load reads whatever layout XXP_CASINO_GetProfile_L2C_2
		// defines for each of them.
		this.source = new XXP_CASINO_GetProfile_L2C_2();
		this.target = new XXP_CASINO_GetProfile_L2C_2();
		this.switchResult = new XXP_CASINO_SwitchResultInfo_L2C_1();
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_SwitchAuthentication_L2C_2"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_SwitchAuthentication_L2C_2.nMsgID );

		// variable member
		nMsgLength += Serializer.GetIntLength( result );
		nMsgLength += Serializer.GetMessageLength( source );
		nMsgLength += Serializer.GetMessageLength( target );
		nMsgLength += Serializer.GetMessageLength( switchResult );

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_SwitchAuthentication_L2C_2.nMsgID ));

		// variable member
		Serializer.SaveInt( stream, result );
		Serializer.SaveMessage( stream, source );
		Serializer.SaveMessage( stream, target );
		Serializer.SaveMessage( stream, switchResult );
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_SwitchAuthentication_L2C_2.nMsgID) throw new XDRException("XXP_CASINO_SwitchAuthentication_L2C_2.Load() - Invalid message identifier");
		}


		// variable member
		result = Serializer.LoadInt( stream );
		Serializer.LoadMessage( stream, source );
		Serializer.LoadMessage( stream, target );
		Serializer.LoadMessage( stream, switchResult );
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_ConfirmAuthentication_L2C_1
/// <summary>
/// Confirmation result. The wire order is: result, then the embedded switchResult.
/// </summary>
public sealed class XXP_CASINO_ConfirmAuthentication_L2C_1 : IMessage
{
	public const Int32 nMsgID = 132633146;
	// message alias: XXP_CASINO_ConfirmAuthentication_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public int result;
	public XXP_CASINO_SwitchResultInfo_L2C_1 switchResult;
	// END: variable member


	public XXP_CASINO_ConfirmAuthentication_L2C_1()
	{
		this.bSubMessageFlag = false;

		// Load fills this instance in place, so it must exist before Load is called.
		this.switchResult = new XXP_CASINO_SwitchResultInfo_L2C_1();
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_ConfirmAuthentication_L2C_1"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_ConfirmAuthentication_L2C_1.nMsgID );

		// variable member
		nMsgLength += Serializer.GetIntLength( result );
		nMsgLength += Serializer.GetMessageLength( switchResult );

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_ConfirmAuthentication_L2C_1.nMsgID ));

		// variable member
		Serializer.SaveInt( stream, result );
		Serializer.SaveMessage( stream, switchResult );
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_ConfirmAuthentication_L2C_1.nMsgID) throw new XDRException("XXP_CASINO_ConfirmAuthentication_L2C_1.Load() - Invalid message identifier");
		}


		// variable member
		result = Serializer.LoadInt( stream );
		Serializer.LoadMessage( stream, switchResult );
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_ChangeAccountInfo_L2C_1
/// <summary>
/// The chip and carat balances after a change, written in that order.
/// </summary>
public sealed class XXP_CASINO_ChangeAccountInfo_L2C_1 : IMessage
{
	public const Int32 nMsgID = 124629290;
	// message alias: XXP_CASINO_ChangeAccountInfo_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public long chip;
	public long carat;
	// END: variable member


	public XXP_CASINO_ChangeAccountInfo_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_ChangeAccountInfo_L2C_1"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_ChangeAccountInfo_L2C_1.nMsgID );

		// variable member
		nMsgLength += Serializer.GetLongLength( chip );
		nMsgLength += Serializer.GetLongLength( carat );

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_ChangeAccountInfo_L2C_1.nMsgID ));

		// variable member
		Serializer.SaveLong( stream, chip );
		Serializer.SaveLong( stream, carat );
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_ChangeAccountInfo_L2C_1.nMsgID) throw new XDRException("XXP_CASINO_ChangeAccountInfo_L2C_1.Load() - Invalid message identifier");
		}


		// variable member
		chip = Serializer.LoadLong( stream );
		carat = Serializer.LoadLong( stream );
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 

#region Message: XXP_CASINO_ReviewReward_L2C_1
/// <summary>
/// Review reward outcome. The payload is a single boolean after the identifier.
/// </summary>
public sealed class XXP_CASINO_ReviewReward_L2C_1 : IMessage
{
	public const Int32 nMsgID = 258945018;
	// message alias: XXP_CASINO_ReviewReward_L2C

	// START: variable member
	bool bSubMessageFlag;		// this is to indicate that this is used as a submessage

	public bool result;
	// END: variable member


	public XXP_CASINO_ReviewReward_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID() 
	{ 
		return nMsgID; 
	}

	public override String GetName() 
	{ 
		return "XXP_CASINO_ReviewReward_L2C_1"; 
	}

	public override Int32 GetLength()
	{
		// message length
		Int32 nMsgLength = 0;
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) nMsgLength += Serializer.GetIntLength( XXP_CASINO_ReviewReward_L2C_1.nMsgID );

		// variable member
		nMsgLength += Serializer.GetBooleanLength( result );

		return nMsgLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// if this message is not sub-message
		if (this.bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder( XXP_CASINO_ReviewReward_L2C_1.nMsgID ));

		// variable member
		Serializer.SaveBoolean( stream, result );
	}

	public override void Load(BinaryReader stream)
	{
		// verify message identifier
		if (this.bSubMessageFlag == false)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_CASINO_ReviewReward_L2C_1.nMsgID) throw new XDRException("XXP_CASINO_ReviewReward_L2C_1.Load() - Invalid message identifier");
		}


		// variable member
		result = Serializer.LoadBoolean( stream );
	}

	// this function is used for internal purpose only
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// this function is used to determine whether this is sub message or not
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion 
