/*
 * Serializes two lists of unsigned 16-bit values after the optional message id. Each list is
 * written as a 32-bit count in network byte order followed by its items through Serializer's
 * ushort helpers. GetLength mirrors Save item by item. Load rebuilds both lists from the counts it
 * reads, clearing them first so a reused instance does not append to old data.
 */
using System;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;
/// <summary>
/// The per-spin half of XXP_SLOT_ClientFactor_1, laid out like its per-win sibling
/// XXP_SLOT_ClientFactor_Win_1: two count-prefixed lists of unsigned 16-bit factors.
/// </summary>
public sealed class XXP_SLOT_ClientFactor_Spin_1 : XDR.IMessage
{
  public const int nMsgID = 489897;
  public List<UInt16> factor1 = new List<UInt16>();
  public List<UInt16> factor2 = new List<UInt16>();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_ClientFactor_Spin_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_ClientFactor_Spin_1";
  }
  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    // Counts four bytes for the count that Save writes with stream.Write(int). For example, two
    // items in factor1 add 4 plus two GetUShortLength values.
    nLength += 4;
    foreach (UInt16 i in this.factor1)
    {
      nLength += Serializer.GetUShortLength(i);
    }
    nLength += 4;
    foreach (UInt16 i in this.factor2)
    {
      nLength += Serializer.GetUShortLength(i);
    }
    return nLength;
  }
  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    stream.Write(IPAddress.HostToNetworkOrder(factor1.Count));
    foreach (UInt16 i in this.factor1)
    {
      Serializer.SaveUShort(stream, i);
    }
    stream.Write(IPAddress.HostToNetworkOrder(factor2.Count));
    foreach (UInt16 i in this.factor2)
    {
      Serializer.SaveUShort(stream, i);
    }
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      // This local shadows the constant, which is why the check below names the class explicitly.
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_ClientFactor_Spin_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_ClientFactor_Spin_1.Load() - Invalid message identifier");
      }
    }
    // Cleared before reading, otherwise loading into the same instance twice would leave the first
    // load's values ahead of the new ones.
    this.factor1.Clear();
    Int32 factor1Count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    // A count of zero or below runs no iterations and leaves the list empty.
    for (Int32 i = 0; i < factor1Count; i++)
    {
      UInt16 factor1_tmp = Serializer.LoadUShort(stream);
      this.factor1.Add(factor1_tmp);
    }
    this.factor2.Clear();
    Int32 factor2Count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < factor2Count; i++)
    {
      UInt16 factor2_tmp = Serializer.LoadUShort(stream);
      this.factor2.Add(factor2_tmp);
    }
  }


  public override void SetSubMessageFlag(Boolean bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }


  public override Boolean GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}
