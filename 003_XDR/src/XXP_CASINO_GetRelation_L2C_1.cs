/*
 * Holds the relation between the receiver and another user as one long user number and five
 * booleans, and moves them to and from a binary stream. Save and Load handle the fields in the
 * same fixed order with no counts or lists. The encoded size therefore depends only on the
 * sub-message flag and the Serializer's per-type lengths, which GetLength adds up.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_GetRelation_L2C_1 : IMessage
{
	public const int nMsgID = 110355258;

	/// <summary>
	/// Setting this true drops the identifier header so the message can travel as a nested part;
	/// Load must see the same setting, or it reads the header bytes as the start of the user
	/// number.
	/// </summary>
	private bool bSubMessageFlag;

	public long opponentUserNo;

	public bool isFriend;

	public bool hasProposedTo;

	public bool isProposedFrom;

	public bool hasBlocked;

	public bool isBlockedBy;


	public XXP_CASINO_GetRelation_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_CASINO_GetRelation_L2C_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_GetRelation_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_GetRelation_L2C_1.nMsgID);
		}

		nLength += Serializer.GetLongLength(opponentUserNo);
		nLength += Serializer.GetBooleanLength(isFriend);
		nLength += Serializer.GetBooleanLength(hasProposedTo);
		nLength += Serializer.GetBooleanLength(isProposedFrom);
		nLength += Serializer.GetBooleanLength(hasBlocked);
		nLength += Serializer.GetBooleanLength(isBlockedBy);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_GetRelation_L2C_1.nMsgID));
		}

		Serializer.SaveLong(stream, opponentUserNo);
		// The five flags go out in declaration order, matching Load below; reordering one side
		// alone would swap their meanings without any error.
		Serializer.SaveBoolean(stream, isFriend);
		Serializer.SaveBoolean(stream, hasProposedTo);
		Serializer.SaveBoolean(stream, isProposedFrom);
		Serializer.SaveBoolean(stream, hasBlocked);
		Serializer.SaveBoolean(stream, isBlockedBy);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_GetRelation_L2C_1.nMsgID)
			{
				throw new XDRException("XXP_CASINO_GetRelation_L2C_1.Load() - Invalid message identifier");
			}
		}

		opponentUserNo = Serializer.LoadLong(stream);
		isFriend = Serializer.LoadBoolean(stream);
		hasProposedTo = Serializer.LoadBoolean(stream);
		isProposedFrom = Serializer.LoadBoolean(stream);
		hasBlocked = Serializer.LoadBoolean(stream);
		isBlockedBy = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;

	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
