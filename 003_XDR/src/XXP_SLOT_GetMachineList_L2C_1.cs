/*
 * Describes a per-machine record and a list message that carries any number of them, both encoded
 * with the XDR Serializer over a big-endian stream. The record writes a UInt32 machine number, a
 * UTF-8 title, four Boolean flags and seven Int64 values, always in their declared order;
 * GetLength, Save and Load each walk that same sequence. The list writes an Int32 count and then
 * each record through Serializer.SaveMessage. On Load it builds a fresh record for each counted
 * element. As in the other messages, the ID prefix appears only while the sub-message flag is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class XXP_SLOT_UserMachineEntry_1 : XDR.IMessage
{
  public const int nMsgID = 28932538;
  public UInt32 machineNo = new UInt32();
  /// <summary>
  /// title has no initializer, so it stays null until assigned or loaded; how GetStringLength and
  /// SaveString treat a null value is up to the Serializer.
  /// </summary>
  public string title;
  public Boolean ready = false;
  public Boolean on = false;
  public Boolean locked = false;
  public Boolean opened = false;
  /// <summary>
  /// The seven Int64 fields that follow are written and read in exactly this declared order, one
  /// after another, after the four flags.
  /// </summary>
  public Int64 totalSpinCount = new Int64();
  public Int64 totalWinCount = new Int64();
  public Int64 totalBets = new Int64();
  public Int64 totalWins = new Int64();
  public Int64 biggestWin = new Int64();
  public Int64 firstYmdt = new Int64();
  public Int64 lastYmdt = new Int64();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_UserMachineEntry_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_UserMachineEntry_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    nLength += Serializer.GetUIntLength(machineNo);
    // The same "utf-8" encoding name is passed in GetLength, Save and Load; all three must change
    // together or the computed length and the written bytes can disagree.
    nLength += Serializer.GetStringLength(title, "utf-8");
    nLength += Serializer.GetBooleanLength(ready);
    nLength += Serializer.GetBooleanLength(on);
    nLength += Serializer.GetBooleanLength(locked);
    nLength += Serializer.GetBooleanLength(opened);
    nLength += Serializer.GetLongLength(totalSpinCount);
    nLength += Serializer.GetLongLength(totalWinCount);
    nLength += Serializer.GetLongLength(totalBets);
    nLength += Serializer.GetLongLength(totalWins);
    nLength += Serializer.GetLongLength(biggestWin);
    nLength += Serializer.GetLongLength(firstYmdt);
    nLength += Serializer.GetLongLength(lastYmdt);
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    // Fields go out in the same order GetLength counted them; inserting a field here means adding
    // it at the matching place in GetLength and Load as well.
    Serializer.SaveUInt(stream, machineNo);
    Serializer.SaveString(stream, title, "utf-8");
    Serializer.SaveBoolean(stream, ready);
    Serializer.SaveBoolean(stream, on);
    Serializer.SaveBoolean(stream, locked);
    Serializer.SaveBoolean(stream, opened);
    Serializer.SaveLong(stream, totalSpinCount);
    Serializer.SaveLong(stream, totalWinCount);
    Serializer.SaveLong(stream, totalBets);
    Serializer.SaveLong(stream, totalWins);
    Serializer.SaveLong(stream, biggestWin);
    Serializer.SaveLong(stream, firstYmdt);
    Serializer.SaveLong(stream, lastYmdt);
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_UserMachineEntry_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_UserMachineEntry_1.Load() - Invalid message identifier");
      }
    }
    // Each value is read in Save's exact order, so moving a single field in one method misplaces
    // every field after it.
    machineNo = Serializer.LoadUInt(stream);
    title = Serializer.LoadString(stream, "utf-8");
    ready = Serializer.LoadBoolean(stream);
    on = Serializer.LoadBoolean(stream);
    locked = Serializer.LoadBoolean(stream);
    opened = Serializer.LoadBoolean(stream);
    totalSpinCount = Serializer.LoadLong(stream);
    totalWinCount = Serializer.LoadLong(stream);
    totalBets = Serializer.LoadLong(stream);
    totalWins = Serializer.LoadLong(stream);
    biggestWin = Serializer.LoadLong(stream);
    firstYmdt = Serializer.LoadLong(stream);
    lastYmdt = Serializer.LoadLong(stream);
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
public sealed class XXP_SLOT_GetMachineList_L2C_1 : XDR.IMessage
{
  public const int nMsgID = 143623562;
  public List<XXP_SLOT_UserMachineEntry_1> machines = new List<XXP_SLOT_UserMachineEntry_1>();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_GetMachineList_L2C_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_GetMachineList_L2C_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    // The 4 covers the Int32 element count written before the entries. An empty top-level list is
    // therefore the ID length plus 4; each entry then adds whatever GetMessageLength reports for
    // it.
    nLength += 4;
    foreach (IMessage message in this.machines)
    {
      nLength += Serializer.GetMessageLength(message);
    }
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    // The count is written big-endian by the BinaryWriter directly, and Load expects these four
    // bytes right after the optional ID.
    stream.Write(IPAddress.HostToNetworkOrder(machines.Count));
    foreach (IMessage message in this.machines)
    {
      Serializer.SaveMessage(stream, message);
    }
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_GetMachineList_L2C_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_GetMachineList_L2C_1.Load() - Invalid message identifier");
      }
    }
    // Old entries are dropped before reading, so a reused list message holds only the entries from
    // this stream.
    this.machines.Clear();
    Int32 machinesCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < machinesCount; i++)
    {
      // A new record is created for each element, so loaded entries never share objects with
      // entries held before the call; a non-positive count adds nothing.
      XXP_SLOT_UserMachineEntry_1 machines_tmp = new XXP_SLOT_UserMachineEntry_1();
      Serializer.LoadMessage(stream, machines_tmp);
      this.machines.Add(machines_tmp);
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
