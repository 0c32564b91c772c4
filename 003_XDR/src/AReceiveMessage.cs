using UnityEngine; 
using XDR;
using XDR.Translator;
using System.Net;
using System.Collections.Generic;

/// <summary>
/// This is a banner record. Save, Load and GetLength must list the fields in the same order and
/// with the same types, or the bytes on the wire will not line up with what the other side reads.
/// </summary>
public sealed class XXP_CASINO_Banner_1 : IMessage
{
	/// <summary>
	/// This identifier is written as the first 4 bytes of a standalone message and checked on Load.
	/// Changing it breaks compatibility with the peer.
	/// </summary>
	public const int nMsgID = 137042842;
	private bool bSubMessageFlag;

	public string title;
	public string imageUrl;
	public int order;
	public string actionType;
	public string action;
	public long startDate;
	public long endDate;
	public XXP_CASINO_Banner_1()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_Banner_1";
	}
	#endregion

	#region << XDR.IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The total covers the identifier only when this is not a sub-message. This matches Save
		// and Load, which skip the identifier in that case.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// «Ó title
		nTotalLen += Serializer.GetStringLength(title, "utf-8");

		// «Ó imageUrl
		nTotalLen += Serializer.GetStringLength(imageUrl, "utf-8");

		// «Ó order
		nTotalLen += Serializer.GetIntLength(order);

		// «Ó actionType
		nTotalLen += Serializer.GetStringLength(actionType, "utf-8");

		// «Ó action
		nTotalLen += Serializer.GetStringLength(action, "utf-8");

		// «Ó startDate
		nTotalLen += Serializer.GetLongLength(startDate);

		// «Ó endDate
		nTotalLen += Serializer.GetLongLength(endDate);

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, title, "utf-8");

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, imageUrl, "utf-8");

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveInt(stream, order);

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, actionType, "utf-8");

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, action, "utf-8");

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, startDate);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, endDate);
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_Banner_1.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_Banner_1.Load() - Invalid message identifier");
			}
		}

		// «Ó title
		title = Serializer.LoadString( stream, "utf-8");

		// «Ó imageUrl
		imageUrl = Serializer.LoadString( stream, "utf-8");

		// «Ó order
		order = Serializer.LoadInt( stream );

		// «Ó actionType
		actionType = Serializer.LoadString( stream, "utf-8");

		// «Ó action
		action = Serializer.LoadString( stream, "utf-8");

		// «Ó startDate
		startDate = Serializer.LoadLong( stream );

		// «Ó endDate
		endDate = Serializer.LoadLong( stream );
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// When true, the identifier is neither written, read nor counted. Both sides must agree on
		// the flag, or every following field shifts by 4 bytes.
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// This is a special offer record. The field order in GetLength, Save and Load must stay the same.
/// </summary>
public sealed class XXP_CASINO_SpecialOffer_1 : IMessage
{
	public const int nMsgID = 44425674;
	private bool bSubMessageFlag;

	public int id;
	public string imageUrl;
	public int order;
	public long startDate;
	public long endDate;
	public int miniteOfDisplay;
	public int hourOfCoolTime;
	public string productCode;
	public int additionalBonusPercent;
	public long lastOfferedTime;
	public long lastPurchaseTime;
	public XXP_CASINO_SpecialOffer_1()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_SpecialOffer_1";
	}
	#endregion

	#region << XDR.IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message, as in Save and Load.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// «Ó id
		nTotalLen += Serializer.GetIntLength(id);

		// «Ó imageUrl
		nTotalLen += Serializer.GetStringLength(imageUrl, "utf-8");

		// «Ó order
		nTotalLen += Serializer.GetIntLength(order);

		// «Ó startDate
		nTotalLen += Serializer.GetLongLength(startDate);

		// «Ó endDate
		nTotalLen += Serializer.GetLongLength(endDate);

		// «Ó miniteOfDisplay
		nTotalLen += Serializer.GetIntLength(miniteOfDisplay);

		// «Ó hourOfCoolTime
		nTotalLen += Serializer.GetIntLength(hourOfCoolTime);

		// «Ó productCode
		nTotalLen += Serializer.GetStringLength(productCode, "utf-8");

		// «Ó additionalBonusPercent
		nTotalLen += Serializer.GetIntLength(additionalBonusPercent);

		// «Ó lastOfferedTime
		nTotalLen += Serializer.GetLongLength(lastOfferedTime);

		// «Ó lastPurchaseTime
		nTotalLen += Serializer.GetLongLength(lastPurchaseTime);

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveInt(stream, id);

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, imageUrl, "utf-8");

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveInt(stream, order);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, startDate);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, endDate);

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveInt(stream, miniteOfDisplay);

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveInt(stream, hourOfCoolTime);

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, productCode, "utf-8");

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveInt(stream, additionalBonusPercent);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, lastOfferedTime);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, lastPurchaseTime);
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_SpecialOffer_1.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_SpecialOffer_1.Load() - Invalid message identifier");
			}
		}

		// «Ó id
		id = Serializer.LoadInt( stream );

		// «Ó imageUrl
		imageUrl = Serializer.LoadString( stream, "utf-8");

		// «Ó order
		order = Serializer.LoadInt( stream );

		// «Ó startDate
		startDate = Serializer.LoadLong( stream );

		// «Ó endDate
		endDate = Serializer.LoadLong( stream );

		// «Ó miniteOfDisplay
		miniteOfDisplay = Serializer.LoadInt( stream );

		// «Ó hourOfCoolTime
		hourOfCoolTime = Serializer.LoadInt( stream );

		// «Ó productCode
		productCode = Serializer.LoadString( stream, "utf-8");

		// «Ó additionalBonusPercent
		additionalBonusPercent = Serializer.LoadInt( stream );

		// «Ó lastOfferedTime
		lastOfferedTime = Serializer.LoadLong( stream );

		// «Ó lastPurchaseTime
		lastPurchaseTime = Serializer.LoadLong( stream );
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// This mail key uses a 64-bit useNo and a 32-bit mailNo. MailKeys_2 differs only in using a 64-bit
/// mailNo, so the two are not interchangeable on the wire.
/// </summary>
public sealed class XXP_CASINO_MailKeys_1 : IMessage
{
	public const int nMsgID = 92174570;
	private bool bSubMessageFlag;

	public long useNo;
	public int mailNo;
	public XXP_CASINO_MailKeys_1()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_MailKeys_1";
	}
	#endregion

	#region << XDR.IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// «Ó useNo
		nTotalLen += Serializer.GetLongLength(useNo);

		// «Ó mailNo
		nTotalLen += Serializer.GetIntLength(mailNo);

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, useNo);

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveInt(stream, mailNo);
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_MailKeys_1.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_MailKeys_1.Load() - Invalid message identifier");
			}
		}

		// «Ó useNo
		useNo = Serializer.LoadLong( stream );

		// «Ó mailNo
		mailNo = Serializer.LoadInt( stream );
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// Both keys here are 64-bit. Load must use LoadLong for mailNo to stay aligned with Save.
/// </summary>
public sealed class XXP_CASINO_MailKeys_2 : IMessage
{
	public const int nMsgID = 209628890;
	private bool bSubMessageFlag;

	public long useNo;
	public long mailNo;
	public XXP_CASINO_MailKeys_2()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_MailKeys_2";
	}
	#endregion

	#region << XDR.IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// «Ó useNo
		nTotalLen += Serializer.GetLongLength(useNo);

		// «Ó mailNo
		nTotalLen += Serializer.GetLongLength(mailNo);

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, useNo);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, mailNo);
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_MailKeys_2.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_MailKeys_2.Load() - Invalid message identifier");
			}
		}

		// «Ó useNo
		useNo = Serializer.LoadLong( stream );

		// «Ó mailNo
		mailNo = Serializer.LoadLong( stream );
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// This popup carries an embedded payload, message, as a raw byte list. messageClassName travels
/// alongside it as a string.
/// </summary>
public sealed class XXP_CASINO_Popup_1 : IMessage
{
	public const int nMsgID = 224468666;
	private bool bSubMessageFlag;

	public string name;
	public string imageUrl;
	public string actionType;
	public string action;
	public string messageClassName;
	/// <summary>
	/// The list is created up front, so Save and GetLength work on a new instance. Load clears and
	/// refills this same list.
	/// </summary>
	public List<byte> message = new List<byte>();
	public bool stopPopupToday;
	public XXP_CASINO_Popup_1()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_Popup_1";
	}
	#endregion

	#region << XDR.IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// «Ó name
		nTotalLen += Serializer.GetStringLength(name, "utf-8");

		// «Ó imageUrl
		nTotalLen += Serializer.GetStringLength(imageUrl, "utf-8");

		// «Ó actionType
		nTotalLen += Serializer.GetStringLength(actionType, "utf-8");

		// «Ó action
		nTotalLen += Serializer.GetStringLength(action, "utf-8");

		// «Ó messageClassName
		nTotalLen += Serializer.GetStringLength(messageClassName, "utf-8");

		// «Ó message ¹è¿­±æÀÌ
		nTotalLen += 4;
		// The 4 added just above covers the element count that Save writes with stream.Write(int).
		// Each byte then adds its own serialized length, so an empty list costs exactly 4 bytes
		// here.
		foreach (byte elem in message)
		{
			nTotalLen += Serializer.GetByteLength(elem);
		}

		// «Ó stopPopupToday
		nTotalLen += Serializer.GetBooleanLength(stopPopupToday);

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, name, "utf-8");

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, imageUrl, "utf-8");

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, actionType, "utf-8");

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, action, "utf-8");

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, messageClassName, "utf-8");

		// message ¹è¿­±æÀÌ
		stream.Write(IPAddress.HostToNetworkOrder(message.Count));
		// The bytes go out one by one after the count, with no padding. Load reads exactly the
		// number of bytes given by the count, then reads stopPopupToday.
		foreach (byte elem in message)
		{
			Serializer.SaveByte(stream, elem);
		}

		// This flag is written after the variable-length byte list. A reader only finds it if the
		// count before the list was correct.
		Serializer.SaveBoolean(stream, stopPopupToday);
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_Popup_1.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_Popup_1.Load() - Invalid message identifier");
			}
		}

		// «Ó name
		name = Serializer.LoadString( stream, "utf-8");

		// «Ó imageUrl
		imageUrl = Serializer.LoadString( stream, "utf-8");

		// «Ó actionType
		actionType = Serializer.LoadString( stream, "utf-8");

		// «Ó action
		action = Serializer.LoadString( stream, "utf-8");

		// «Ó messageClassName
		messageClassName = Serializer.LoadString( stream, "utf-8");

		// «Ó message ¹è¿­±æÀÌ
		message.Clear();
		// The element count is read in network byte order to match Save, which writes it through
		// HostToNetworkOrder. A zero or negative count leaves message empty, because the loop body
		// never runs.
		int __nList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0; i<__nList; i++)
		{
			byte tempValue = Serializer.LoadByte(stream);
			message.Add(tempValue);
		}

		// This is read last, after the byte list, in the same order Save writes it.
		stopPopupToday = Serializer.LoadBoolean( stream );
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// This is a shop notice with a type code and a string-to-string parameter map. The map is written
/// as a count followed by key/value pairs.
/// </summary>
public sealed class XXP_CASINO_NoticeShop_L2C_1 : IMessage
{
	public const int nMsgID = 248735386;
	private bool bSubMessageFlag;

	public ushort type;
	/// <summary>
	/// The map is created up front so Save and GetLength work without a null check. Load clears it
	/// before refilling.
	/// </summary>
	public Dictionary<string,string> param = new Dictionary<string,string>();
	public XXP_CASINO_NoticeShop_L2C_1()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_NoticeShop_L2C_1";
	}
	#endregion

	#region << XDR.IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// «Ó type
		nTotalLen += Serializer.GetUShortLength(type);

		// «Ó param Dictionary size
		nTotalLen += 4;
		// Each entry costs the encoded key length plus the encoded value length. Entries are
		// counted in enumeration order, the same order Save uses, so the sum matches what Save
		// writes.
		foreach (KeyValuePair<string, string> one in param)
		{
			nTotalLen += Serializer.GetStringLength(one.Key, "utf-8");
			nTotalLen += Serializer.GetStringLength(one.Value, "utf-8");
		}

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveUShort(stream, type);

		// param Dictionary size
		stream.Write(IPAddress.HostToNetworkOrder(param.Count));

		// param Dictionary save
		foreach (KeyValuePair<string, string> one in param)
		{
			// ¹®ÀÚ¿­ type(little) length(little) data(big)..
			Serializer.SaveString(stream, one.Key, "utf-8");

			// ¹®ÀÚ¿­ type(little) length(little) data(big)..
			Serializer.SaveString(stream, one.Value, "utf-8");
		}
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_NoticeShop_L2C_1.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_NoticeShop_L2C_1.Load() - Invalid message identifier");
			}
		}

		// Á¤¼ö type(little) data(little)..
		type = Serializer.LoadUShort( stream );

		// param Dictionary 
		param.Clear();
		// param Dictionary size
		int __nParamDictionarySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		// param Dictionary load
		for (int i=0; i<__nParamDictionarySize; i++)
		{
			// ¹®ÀÚ¿­ type(little) length(little) data(big)..
			string key = Serializer.LoadString( stream, "utf-8");

			// ¹®ÀÚ¿­ type(little) length(little) data(big)..
			string value = Serializer.LoadString( stream, "utf-8");

			// Dictionary.Add throws if the same key arrives twice in one packet, so a stream with
			// duplicate keys fails here rather than keeping the last value.
			param.Add(key, value);
		}
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// This notice embeds a XXP_CASINO_Person_1 as a nested message. Notice_L2C_2 has the same layout
/// but uses XXP_CASINO_Person_2.
/// </summary>
public sealed class XXP_CASINO_Notice_L2C_1 : IMessage
{
	public const int nMsgID = 33567130;
	private bool bSubMessageFlag;

	public ushort type;
	public List<string> param = new List<string>();
	public string message;
	/// <summary>
	/// The nested message is created up front, so Save and Load never see a null user.
	/// </summary>
	public XXP_CASINO_Person_1 user = new XXP_CASINO_Person_1();
	public ushort gameType;
	public ushort gameSubType;
	public long chip;
	public long carat;
	public XXP_CASINO_Notice_L2C_1()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_Notice_L2C_1";
	}
	#endregion

	#region << XDR.IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message. The nested user adds its own
		// length through GetMessageLength.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// «Ó type
		nTotalLen += Serializer.GetUShortLength(type);

		// «Ó param ¹è¿­±æÀÌ
		nTotalLen += 4;
		// The 4 added above covers the list count. Each string then adds its own encoded length,
		// so an empty list costs exactly 4 bytes here.
		foreach (string elem in param)
		{
			nTotalLen += Serializer.GetStringLength(elem, "utf-8");
		}

		// «Ó message
		nTotalLen += Serializer.GetStringLength(message, "utf-8");

		// «Ó user
		nTotalLen += Serializer.GetMessageLength(user);

		// «Ó gameType
		nTotalLen += Serializer.GetUShortLength(gameType);

		// «Ó gameSubType
		nTotalLen += Serializer.GetUShortLength(gameSubType);

		// «Ó chip
		nTotalLen += Serializer.GetLongLength(chip);

		// «Ó carat
		nTotalLen += Serializer.GetLongLength(carat);

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveUShort(stream, type);

		// param ¹è¿­±æÀÌ
		stream.Write(IPAddress.HostToNetworkOrder(param.Count));
		foreach (string elem in param)
		{
			Serializer.SaveString(stream, elem, "utf-8");
		}

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, message, "utf-8");

		// The nested user message sits between message and gameType. Load reads it at the same
		// position, so the two must be moved together.
		Serializer.SaveMessage(stream, user);

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveUShort(stream, gameType);

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveUShort(stream, gameSubType);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, chip);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, carat);
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_Notice_L2C_1.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_Notice_L2C_1.Load() - Invalid message identifier");
			}
		}

		// Á¤¼ö type(little) data(little)..
		type = Serializer.LoadUShort( stream );

		// param ¹è¿­±æÀÌ
		param.Clear();
		// The count is read in network byte order, as Save writes it. A count of zero or below
		// leaves param empty after the Clear above.
		int __nList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0; i<__nList; i++)
		{
			string tempValue = Serializer.LoadString(stream, "utf-8");
			param.Add(tempValue);
		}

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		message = Serializer.LoadString( stream, "utf-8");

		// The existing user instance is filled in place rather than replaced. Anything holding a
		// reference to user sees the new values after Load.
		Serializer.LoadMessage( stream, user );

		// Á¤¼ö type(little) data(little)..
		gameType = Serializer.LoadUShort( stream );

		// Á¤¼ö type(little) data(little)..
		gameSubType = Serializer.LoadUShort( stream );

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		chip = Serializer.LoadLong( stream );

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		carat = Serializer.LoadLong( stream );
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// This notice has the same field order as Notice_L2C_1, but the nested user is a
/// XXP_CASINO_Person_2.
/// </summary>
public sealed class XXP_CASINO_Notice_L2C_2 : IMessage
{
	public const int nMsgID = 147721754; // XXP_CASINO_Notice_L2C.2
	private bool bSubMessageFlag;

	public ushort type;
	public List<string> param = new List<string>();
	public string message;
	public XXP_CASINO_Person_2 user = new XXP_CASINO_Person_2();
	public ushort gameType;
	public ushort gameSubType;
	public long chip;
	public long carat;
	public XXP_CASINO_Notice_L2C_2()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_Notice_L2C_2";
	}
	#endregion

	#region << IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// «Ó type
		nTotalLen += Serializer.GetUShortLength(type);

		// «Ó param ¹è¿­±æÀÌ
		nTotalLen += 4;
		// The 4 added above covers the list count. Each string then adds its own encoded length,
		// so an empty list costs exactly 4 bytes here.
		foreach (string elem in param)
		{
			nTotalLen += Serializer.GetStringLength(elem, "utf-8");
		}

		// «Ó message
		nTotalLen += Serializer.GetStringLength(message, "utf-8");

		// «Ó user
		nTotalLen += Serializer.GetMessageLength(user);

		// «Ó gameType
		nTotalLen += Serializer.GetUShortLength(gameType);

		// «Ó gameSubType
		nTotalLen += Serializer.GetUShortLength(gameSubType);

		// «Ó chip
		nTotalLen += Serializer.GetLongLength(chip);

		// «Ó carat
		nTotalLen += Serializer.GetLongLength(carat);

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveUShort(stream, type);

		// param ¹è¿­±æÀÌ
		stream.Write(IPAddress.HostToNetworkOrder(param.Count));
		foreach (string elem in param)
		{
			Serializer.SaveString(stream, elem, "utf-8");
		}

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		Serializer.SaveString(stream, message, "utf-8");

		// The nested user message sits between message and gameType. Load reads it at the same
		// position, so the two must be moved together.
		Serializer.SaveMessage(stream, user);

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveUShort(stream, gameType);

		// Á¤¼ö type(little) data(little)..
		Serializer.SaveUShort(stream, gameSubType);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, chip);

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		Serializer.SaveLong(stream, carat);
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_Notice_L2C_2.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_Notice_L2C_2.Load() - Invalid message identifier");
			}
		}

		// Á¤¼ö type(little) data(little)..
		type = Serializer.LoadUShort( stream );

		// param ¹è¿­±æÀÌ
		param.Clear();
		// The count is read in network byte order, as Save writes it. A count of zero or below
		// leaves param empty after the Clear above.
		int __nList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0; i<__nList; i++)
		{
			string tempValue = Serializer.LoadString(stream, "utf-8");
			param.Add(tempValue);
		}

		// ¹®ÀÚ¿­ type(little) length(little) data(big)..
		message = Serializer.LoadString( stream, "utf-8");

		// The existing user instance is filled in place rather than replaced. Anything holding a
		// reference to user sees the new values after Load.
		Serializer.LoadMessage( stream, user );

		// Á¤¼ö type(little) data(little)..
		gameType = Serializer.LoadUShort( stream );

		// Á¤¼ö type(little) data(little)..
		gameSubType = Serializer.LoadUShort( stream );

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		chip = Serializer.LoadLong( stream );

		// 64ºñÆ® Á¤¼ö type(little) data(little)..
		carat = Serializer.LoadLong( stream );
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// These are server settings. The unsigned fields use the UInt serializers and the fees are
/// doubles, so each type must match on both sides of the wire.
/// </summary>
public sealed class XXP_CASINO_GetParameters_L2C_1 : IMessage
{
	public const int nMsgID = 88108282; // XXP_CASINO_GetParameters_L2C.1
	private bool bSubMessageFlag;

	public long ADMIN_USER_NO; // Admin User¢¥s User No.
	public uint LOST_FRIEND_DAYS; // ?¼Ò¼­ ?¹Ì À¯?ÁþçÁ Detect Days
	public uint TIME_BONUS_INTERVAL; // Time Bonus Î½?ÚÍÕ
	public uint BET_POINT_TO_CARAT; // ?Ú¬³õÓ Point¢¥s  CARAT Conversion
	public long TRANSFER_CHIP_MIN; // CHIP Transfer ??Ñõ Amount.
	public long TRANSFER_CHIP_MAX; // CHIP Transfer Ìù?ê¸¡ Amount.
	public double TRANSFER_CHIP_BROKERAGE; // Amount of money to chip transfer fee
	public long TRANSFER_CARAT_MIN; // CARAT Transfer ??Ñõ Amount.
	public long TRANSFER_CARAT_MAX; // CARAT Transfer Ìù?ê¸¡ Amount.
	public double TRANSFER_CARAT_BROKERAGE; // CARAT  transfer fee
	public string PRODUCT_ID_PREFIX_REGULAR; // ´Ý²¤ Purchase product code of the header.
	public string PRODUCT_ID_PREFIX_FIRST_PURCHASE; // ?¿Ô¸ «òØ´ù¹¸¨ú. Purchases product code of the header.
	public XXP_CASINO_GetParameters_L2C_1()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_GetParameters_L2C_1";
	}
	#endregion

	#region << IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message. The order below must match Save
		// and Load field for field.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// Admin User¢¥s User No. ADMIN_USER_NO
		nTotalLen += Serializer.GetLongLength(ADMIN_USER_NO);

		// ?¼Ò¼­ ?¹Ì À¯?ÁþçÁ Detect Days LOST_FRIEND_DAYS
		nTotalLen += Serializer.GetUIntLength(LOST_FRIEND_DAYS);

		// Time Bonus Î½?ÚÍÕ TIME_BONUS_INTERVAL
		nTotalLen += Serializer.GetUIntLength(TIME_BONUS_INTERVAL);

		// ?Ú¬³õÓ Point¢¥s  CARAT Conversion BET_POINT_TO_CARAT
		nTotalLen += Serializer.GetUIntLength(BET_POINT_TO_CARAT);

		// CHIP Transfer ??Ñõ Amount. TRANSFER_CHIP_MIN
		nTotalLen += Serializer.GetLongLength(TRANSFER_CHIP_MIN);

		// CHIP Transfer Ìù?ê¸Õ Amount. TRANSFER_CHIP_MAX
		nTotalLen += Serializer.GetLongLength(TRANSFER_CHIP_MAX);

		// Amount of money to chip transfer fee TRANSFER_CHIP_BROKERAGE
		nTotalLen += Serializer.GetDoubleLength(TRANSFER_CHIP_BROKERAGE);

		// CARAT Transfer ??Ñõ Amount. TRANSFER_CARAT_MIN
		nTotalLen += Serializer.GetLongLength(TRANSFER_CARAT_MIN);

		// CARAT Transfer Ìù?ê¸Õ Amount. TRANSFER_CARAT_MAX
		nTotalLen += Serializer.GetLongLength(TRANSFER_CARAT_MAX);

		// CARAT  transfer fee TRANSFER_CARAT_BROKERAGE
		nTotalLen += Serializer.GetDoubleLength(TRANSFER_CARAT_BROKERAGE);

		// ´Ý²¤ Purchase product code of the header. PRODUCT_ID_PREFIX_REGULAR
		nTotalLen += Serializer.GetStringLength(PRODUCT_ID_PREFIX_REGULAR, "utf-8");

		// ?¿Ô¸ «òØ´ù¹¸¨ú. Purchases product code of the header. PRODUCT_ID_PREFIX_FIRST_PURCHASE
		nTotalLen += Serializer.GetStringLength(PRODUCT_ID_PREFIX_FIRST_PURCHASE, "utf-8");

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Admin User¢¥s User No. ADMIN_USER_NO
		Serializer.SaveLong(stream, ADMIN_USER_NO);

		// ?¼Ò¼­ ?¹Ì À¯?ÁþçÁ Detect Days LOST_FRIEND_DAYS
		Serializer.SaveUInt(stream, LOST_FRIEND_DAYS);

		// Time Bonus Î½?ÚÍÕ TIME_BONUS_INTERVAL
		Serializer.SaveUInt(stream, TIME_BONUS_INTERVAL);

		// ?Ú¬³õÓ Point¢¥s  CARAT Conversion BET_POINT_TO_CARAT
		Serializer.SaveUInt(stream, BET_POINT_TO_CARAT);

		// CHIP Transfer ??Ñõ Amount. TRANSFER_CHIP_MIN
		Serializer.SaveLong(stream, TRANSFER_CHIP_MIN);

		// CHIP Transfer Ìù?ê¸Õ Amount. TRANSFER_CHIP_MAX
		Serializer.SaveLong(stream, TRANSFER_CHIP_MAX);

		// Amount of money to chip transfer fee TRANSFER_CHIP_BROKERAGE
		Serializer.SaveDouble(stream, TRANSFER_CHIP_BROKERAGE);

		// CARAT Transfer ??Ñõ Amount. TRANSFER_CARAT_MIN
		Serializer.SaveLong(stream, TRANSFER_CARAT_MIN);

		// CARAT Transfer Ìù?ê¸Õ Amount. TRANSFER_CARAT_MAX
		Serializer.SaveLong(stream, TRANSFER_CARAT_MAX);

		// CARAT  transfer fee TRANSFER_CARAT_BROKERAGE
		Serializer.SaveDouble(stream, TRANSFER_CARAT_BROKERAGE);

		// ´Ý²¤ Purchase product code of the header. PRODUCT_ID_PREFIX_REGULAR
		Serializer.SaveString(stream, PRODUCT_ID_PREFIX_REGULAR, "utf-8");

		// ?¿Ô¸ «òØ´ù¹¸¨ú. Purchases product code of the header. PRODUCT_ID_PREFIX_FIRST_PURCHASE
		Serializer.SaveString(stream, PRODUCT_ID_PREFIX_FIRST_PURCHASE, "utf-8");
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_GetParameters_L2C_1.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so the fields
				// keep their earlier values.
				throw new XDRException("XXP_CASINO_GetParameters_L2C_1.Load() - Invalid message identifier");
			}
		}

		// Admin User¢¥s User No. ADMIN_USER_NO
		ADMIN_USER_NO = Serializer.LoadLong( stream );

		// ?¼Ò¼­ ?¹Ì À¯?ÁþçÁ Detect Days LOST_FRIEND_DAYS
		LOST_FRIEND_DAYS = Serializer.LoadUInt( stream );

		// Time Bonus Î½?ÚÍÕ TIME_BONUS_INTERVAL
		TIME_BONUS_INTERVAL = Serializer.LoadUInt( stream );

		// ?Ú¬³õÓ Point¢¥s  CARAT Conversion BET_POINT_TO_CARAT
		BET_POINT_TO_CARAT = Serializer.LoadUInt( stream );

		// CHIP Transfer ??Ñõ Amount. TRANSFER_CHIP_MIN
		TRANSFER_CHIP_MIN = Serializer.LoadLong( stream );

		// CHIP Transfer Ìù?ê¸Õ Amount. TRANSFER_CHIP_MAX
		TRANSFER_CHIP_MAX = Serializer.LoadLong( stream );

		// Amount of money to chip transfer fee TRANSFER_CHIP_BROKERAGE
		TRANSFER_CHIP_BROKERAGE = Serializer.LoadDouble( stream );

		// CARAT Transfer ??Ñõ Amount. TRANSFER_CARAT_MIN
		TRANSFER_CARAT_MIN = Serializer.LoadLong( stream );

		// CARAT Transfer Ìù?ê¸Õ Amount. TRANSFER_CARAT_MAX
		TRANSFER_CARAT_MAX = Serializer.LoadLong( stream );

		// CARAT  transfer fee TRANSFER_CARAT_BROKERAGE
		TRANSFER_CARAT_BROKERAGE = Serializer.LoadDouble( stream );

		// ´Ý²¤ Purchase product code of the header. PRODUCT_ID_PREFIX_REGULAR
		PRODUCT_ID_PREFIX_REGULAR = Serializer.LoadString( stream, "utf-8");

		// ?¿Ô¸ «òØ´ù¹¸¨ú. Purchases product code of the header. PRODUCT_ID_PREFIX_FIRST_PURCHASE
		PRODUCT_ID_PREFIX_FIRST_PURCHASE = Serializer.LoadString( stream, "utf-8");
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
/// <summary>
/// This message carries a single boolean setting.
/// </summary>
public sealed class XXP_CASINO_GetParameters_L2C_2 : IMessage
{
	public const int nMsgID = 55555242; // XXP_CASINO_GetParameters_L2C.2
	private bool bSubMessageFlag;

	public bool deactivate; // ?À¾î»ß
	public XXP_CASINO_GetParameters_L2C_2()
	{
		bSubMessageFlag = false;
	}

	// ÇÃ·¡±× ¸Þ¼¼Áö ÀÎÁöÀÚ Å¸ÀÔ¿¡ µû¸¥ ÇÃ·¡±×
	#region << Common >>
	// ¸Þ¼¼Áö ÀÎÁöÀÚ¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override int GetID()
	{
		return nMsgID;
	}

	// ¸Þ¼¼Áö ÀÌ¸§À» ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override string GetName()
	{
		return "XXP_CASINO_GetParameters_L2C_2";
	}
	#endregion

	#region << IMessage.[Save/Load/GetLength] >>
	// ¸Þ¼¼Áö °ü·Ã ÇÔ¼ö
	public override int GetLength()
	{
		// The identifier is counted only for a standalone message.
		int nTotalLen = 0;

		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ Ã³¸®ÇÑ´Ù.
			nTotalLen += Serializer.GetIntLength(nMsgID);
		}

		// ?À¾î»ß deactivate
		nTotalLen += Serializer.GetBooleanLength(deactivate);

		return nTotalLen;
	}

	// ¸Þ¼¼Áö¸¦ ÆÐÅ¶À¸·Î ÀúÀåÇÏ´Â ÇÔ¼ö
	public override void Save(System.IO.BinaryWriter stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// nMsgID¸¦ ÆÐÅ¶ÀÇ Ã¹¹ø° 4byte·Î ÀúÀåÇÑ´Ù.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveBoolean(stream, deactivate);
	}

	// ÆÐÅ¶À» ¸Þ¼¼Áö·Î ·ÎµåÇÏ´Â ÇÔ¼ö
	public override void Load(System.IO.BinaryReader stream)
	{
		// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×°¡ false¶ó¸é
		if (false == bSubMessageFlag)
		{
			// PacketReader¿¡¼­ ±×·± Àü¹®ÀûÀÎ ÀÌ¸§À¸·Î Ã³¸®ÇÔ.. ³»ºÎ ±¸Á¶¸¦ ÃßÃøÇÒ¼öÀÖ´Ù.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// ÀÎÀÚ·Î ³Ñ¾î¿Â ¸Þ¼¼Áö ÀÎÁö ¹øÈ£¿Í µ¿ÀÏÇÏÁö ¾ÊÀ¸¸é ¿¹¿Ü¹ß»ý
			if( nMsgID != XXP_CASINO_GetParameters_L2C_2.nMsgID )
			{
				// Load stops on a mismatched identifier before reading any field, so deactivate
				// keeps its earlier value.
				throw new XDRException("XXP_CASINO_GetParameters_L2C_2.Load() - Invalid message identifier");
			}
		}

		deactivate = Serializer.LoadBoolean( stream );
	}
	#endregion

	#region << XDR.IMessage.[SubMessageFlag] >>
	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¼³Á¤ÇÏ´Â ÇÔ¼ö
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	// ¼­ºê ¸Þ¼¼Áö ÇÃ·¡±×¸¦ ¸®ÅÏÇÏ´Â ÇÔ¼ö
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
