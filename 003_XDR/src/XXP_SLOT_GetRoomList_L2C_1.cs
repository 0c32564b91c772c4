/*
 * Defines a room record, holding an Int64 room number and an embedded machine message, and a list
 * message that carries any number of rooms. Both are XDR messages over a big-endian stream. The
 * room writes its number and then hands the machine part to the Serializer's nested-message calls.
 * The list writes an Int32 count and then each room in turn. In each type, GetLength, Save and
 * Load walk the same fields in the same order, and the leading ID is present only while the
 * sub-message flag is false.
 */
using System;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class XXP_SLOT_Room_1 : XDR.IMessage
{
  public const int nMsgID = 108028842;
  public Int64 roomNo = new Int64();
  /// <summary>
  /// Created along with the room, so it is not null unless a caller replaces it; Load fills this
  /// existing instance rather than assigning a new one.
  /// </summary>
  public XXP_SLOT_Machine_1 machineInfo = new XXP_SLOT_Machine_1();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_Room_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_Room_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    // The room number is counted before the machine part, matching the write order in Save and the
    // read order in Load.
    nLength += Serializer.GetLongLength(roomNo);
    nLength += Serializer.GetMessageLength(machineInfo);
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    Serializer.SaveLong(stream, roomNo);
    Serializer.SaveMessage(stream, machineInfo);
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_Room_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_Room_1.Load() - Invalid message identifier");
      }
    }
    roomNo = Serializer.LoadLong(stream);
    // The machine part is read into the object already held in machineInfo, after roomNo, in the
    // same order Save wrote them.
    Serializer.LoadMessage(stream, machineInfo);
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
public sealed class XXP_SLOT_GetRoomList_L2C_1 : XDR.IMessage
{
  public const int nMsgID = 232380250;
  public List<XXP_SLOT_Room_1> rooms = new List<XXP_SLOT_Room_1>();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_GetRoomList_L2C_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_GetRoomList_L2C_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    // The 4 is the Int32 room count that Save writes before the rooms. For example, a top-level
    // list of two rooms totals the ID length, plus 4, plus two GetMessageLength results.
    nLength += 4;
    foreach (IMessage message in this.rooms)
    {
      nLength += Serializer.GetMessageLength(message);
    }
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    // The count is converted with HostToNetworkOrder and written as a raw big-endian Int32 before
    // any room data.
    stream.Write(IPAddress.HostToNetworkOrder(rooms.Count));
    foreach (IMessage message in this.rooms)
    {
      Serializer.SaveMessage(stream, message);
    }
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_GetRoomList_L2C_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_GetRoomList_L2C_1.Load() - Invalid message identifier");
      }
    }
    // Rooms from an earlier Load or from the caller are discarded first, so the list reflects only
    // this stream.
    this.rooms.Clear();
    Int32 roomsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < roomsCount; i++)
    {
      // Each room gets a new instance, which also creates its own machineInfo, so no two loaded
      // rooms share a machine object.
      XXP_SLOT_Room_1 rooms_tmp = new XXP_SLOT_Room_1();
      Serializer.LoadMessage(stream, rooms_tmp);
      this.rooms.Add(rooms_tmp);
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
