/*
 * Defines login and failure messages that each write a fixed identifier in network byte order,
 * unless the sub-message flag is set, followed by fields in an order shared by GetLength, Save and
 * Load. The login request carries three integers, a session number and two UTF-8 strings. The
 * reply carries only a session number. The failure message carries an int, a uint and a UTF-8
 * text. Load throws XDR.XDRException when the identifier it reads does not match.
 */
using System.IO;
using System.Net;

/// <summary>
/// The three int fields are written in the order nMajorVer, nMinorVer, nBuildNo. The long session
/// number follows them, before the two strings.
/// </summary>
public sealed class XXP_LBBY_TicketLoginToS : XDR.IMessage
{
	public XXP_LBBY_TicketLoginToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 104820730;
	}

	public override string GetName()
	{
		return "XXP_LBBY_TicketLoginToS";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(104820730);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nMajorVer);
		num += XDR.Translator.Serializer.GetIntLength(this.nMinorVer);
		num += XDR.Translator.Serializer.GetIntLength(this.nBuildNo);
		num += XDR.Translator.Serializer.GetLongLength(this.llSessionNo);
		num += XDR.Translator.Serializer.GetStringLength(this.strOSName, "utf-8");
		return num + XDR.Translator.Serializer.GetStringLength(this.strDeviceId, "utf-8");
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(104820730));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nMajorVer);
		XDR.Translator.Serializer.SaveInt(stream, this.nMinorVer);
		XDR.Translator.Serializer.SaveInt(stream, this.nBuildNo);
		XDR.Translator.Serializer.SaveLong(stream, this.llSessionNo);
		XDR.Translator.Serializer.SaveString(stream, this.strOSName, "utf-8");
		XDR.Translator.Serializer.SaveString(stream, this.strDeviceId, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 104820730)
		{
			throw new XDR.XDRException("XXP_LBBY_TicketLoginToS.Load() - Invalid message identifier");
		}
		// Read order must mirror Save exactly: the stream carries no field tags, so a reordered
		// read assigns values to the wrong fields.
		this.nMajorVer = XDR.Translator.Serializer.LoadInt(stream);
		this.nMinorVer = XDR.Translator.Serializer.LoadInt(stream);
		this.nBuildNo = XDR.Translator.Serializer.LoadInt(stream);
		this.llSessionNo = XDR.Translator.Serializer.LoadLong(stream);
		this.strOSName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.strDeviceId = XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 104820730;

	private bool bSubMessageFlag;

	public int nMajorVer;

	public int nMinorVer;

	public int nBuildNo;

	public long llSessionNo;

	public string strOSName;

	public string strDeviceId;
}

/// <summary>
/// Reply carrying a single long session number after the identifier.
/// </summary>
public sealed class XXP_LBBY_TicketLoginToC : XDR.IMessage
{
	public XXP_LBBY_TicketLoginToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 145412522;
	}

	public override string GetName()
	{
		return "XXP_LBBY_TicketLoginToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(145412522);
		}
		return num + XDR.Translator.Serializer.GetLongLength(this.llSessionNo);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(145412522));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.llSessionNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 145412522)
		{
			throw new XDR.XDRException("XXP_LBBY_TicketLoginToC.Load() - Invalid message identifier");
		}
		this.llSessionNo = XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 145412522;

	private bool bSubMessageFlag;

	public long llSessionNo;
}

/// <summary>
/// Reports a failure. nFailedMsgID is written as a signed int and nFailCode as an unsigned one,
/// followed by the UTF-8 text.
/// </summary>
public sealed class XXP_COMM_FailToC : XDR.IMessage
{
	public XXP_COMM_FailToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 18194298;
	}

	public override string GetName()
	{
		return "XXP_COMM_FailToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(18194298);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nFailedMsgID);
		num += XDR.Translator.Serializer.GetUIntLength(this.nFailCode);
		return num + XDR.Translator.Serializer.GetStringLength(this.strMessage, "utf-8");
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(18194298));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nFailedMsgID);
		XDR.Translator.Serializer.SaveUInt(stream, this.nFailCode);
		XDR.Translator.Serializer.SaveString(stream, this.strMessage, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 18194298)
		{
			throw new XDR.XDRException("XXP_COMM_FailToC.Load() - Invalid message identifier");
		}
		// Loaded with LoadInt and LoadUInt respectively. Changing either field's type means
		// changing the matching length, save and load calls together.
		this.nFailedMsgID = XDR.Translator.Serializer.LoadInt(stream);
		this.nFailCode = XDR.Translator.Serializer.LoadUInt(stream);
		this.strMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 18194298;

	private bool bSubMessageFlag;

	public int nFailedMsgID;

	public uint nFailCode;

	public string strMessage;
}
