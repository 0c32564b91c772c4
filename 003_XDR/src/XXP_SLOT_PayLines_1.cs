/*
 * Holds XDR messages for a slot layout and its paylines: a layout of two byte lists, a single
 * payline with a UInt16 number and UInt32 pattern, a payline set with a type, a count and two
 * payline lists, and a symbol with a pay list and three more values. Each type writes its fields
 * big-endian in declaration order, with every list preceded by an Int32 element count written by
 * the BinaryWriter itself. Load reads them in that order. GetLength mirrors Save, adding 4 per
 * count prefix, so all three methods change together.
 */
using System;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class XXP_SLOT_Layout_1 : XDR.IMessage
{
  public const int nMsgID = 72946682;
  /// <summary>
  /// normal is always written and read before free; each list carries its own count prefix.
  /// </summary>
  public List<byte> normal = new List<byte>();
  public List<byte> free = new List<byte>();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_Layout_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_Layout_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    // Each list adds 4 for its count prefix. For example, a top-level layout with five bytes in
    // normal and three in free totals the ID length, plus 4, plus five byte lengths, plus 4, plus
    // three byte lengths.
    nLength += 4;
    foreach (byte i in this.normal)
    {
      nLength += Serializer.GetByteLength(i);
    }
    nLength += 4;
    foreach (byte i in this.free)
    {
      nLength += Serializer.GetByteLength(i);
    }
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    // Both counts are written big-endian by the BinaryWriter directly, while the list values
    // themselves go through Serializer.SaveByte.
    stream.Write(IPAddress.HostToNetworkOrder(normal.Count));
    foreach (byte i in this.normal)
    {
      Serializer.SaveByte(stream, i);
    }
    stream.Write(IPAddress.HostToNetworkOrder(free.Count));
    foreach (byte i in this.free)
    {
      Serializer.SaveByte(stream, i);
    }
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_Layout_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_Layout_1.Load() - Invalid message identifier");
      }
    }
    // Clearing before reading makes a reused layout replace its lists; a count of zero or below
    // leaves the list empty.
    this.normal.Clear();
    Int32 normalCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < normalCount; i++)
    {
      byte normal_tmp = Serializer.LoadByte(stream);
      this.normal.Add(normal_tmp);
    }
    this.free.Clear();
    Int32 freeCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < freeCount; i++)
    {
      byte free_tmp = Serializer.LoadByte(stream);
      this.free.Add(free_tmp);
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
public sealed class XXP_SLOT_PayLine_1 : XDR.IMessage
{
  public const int nMsgID = 55051530;
  public UInt16 lineNo = new UInt16();
  /// <summary>
  /// lineNo is written before pattern, and that order is shared by GetLength, Save and Load.
  /// </summary>
  public UInt32 pattern = new UInt32();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_PayLine_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_PayLine_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    nLength += Serializer.GetUShortLength(lineNo);
    nLength += Serializer.GetUIntLength(pattern);
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    // No count prefix is needed here because the payline has only fixed fields, so its GetLength
    // has no constant 4.
    Serializer.SaveUShort(stream, lineNo);
    Serializer.SaveUInt(stream, pattern);
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_PayLine_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_PayLine_1.Load() - Invalid message identifier");
      }
    }
    lineNo = Serializer.LoadUShort(stream);
    pattern = Serializer.LoadUInt(stream);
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
public sealed class XXP_SLOT_PayLines_1 : XDR.IMessage
{
  public const int nMsgID = 196734298;
  public byte type = new byte();
  /// <summary>
  /// count is a separate UInt16 that is saved and loaded on its own. Save does not derive it from
  /// normal or free, and Load does not compare it with the number of paylines read.
  /// </summary>
  public UInt16 count = new UInt16();
  public List<XXP_SLOT_PayLine_1> normal = new List<XXP_SLOT_PayLine_1>();
  public List<XXP_SLOT_PayLine_1> free = new List<XXP_SLOT_PayLine_1>();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_PayLines_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_PayLines_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    nLength += Serializer.GetByteLength(type);
    nLength += Serializer.GetUShortLength(count);
    // The field sizes are followed by two 4-byte count prefixes, one before each payline list. For
    // example, a set with two normal lines and no free lines adds 4, plus two GetMessageLength
    // results, plus 4.
    nLength += 4;
    foreach (IMessage message in this.normal)
    {
      nLength += Serializer.GetMessageLength(message);
    }
    nLength += 4;
    foreach (IMessage message in this.free)
    {
      nLength += Serializer.GetMessageLength(message);
    }
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    // type and count come first, ahead of both lists, and Load reads them in that order before
    // touching either list.
    Serializer.SaveByte(stream, type);
    Serializer.SaveUShort(stream, count);
    // Each list's count is written as a big-endian Int32 immediately before that list's paylines.
    stream.Write(IPAddress.HostToNetworkOrder(normal.Count));
    foreach (IMessage message in this.normal)
    {
      Serializer.SaveMessage(stream, message);
    }
    stream.Write(IPAddress.HostToNetworkOrder(free.Count));
    foreach (IMessage message in this.free)
    {
      Serializer.SaveMessage(stream, message);
    }
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_PayLines_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_PayLines_1.Load() - Invalid message identifier");
      }
    }
    type = Serializer.LoadByte(stream);
    count = Serializer.LoadUShort(stream);
    // Each list is cleared just before it is refilled. An exception while reading normal leaves
    // free with its earlier contents.
    this.normal.Clear();
    Int32 normalCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < normalCount; i++)
    {
      // A new payline per element keeps loaded entries separate from any the caller held before
      // the call.
      XXP_SLOT_PayLine_1 normal_tmp = new XXP_SLOT_PayLine_1();
      Serializer.LoadMessage(stream, normal_tmp);
      this.normal.Add(normal_tmp);
    }
    this.free.Clear();
    Int32 freeCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < freeCount; i++)
    {
      XXP_SLOT_PayLine_1 free_tmp = new XXP_SLOT_PayLine_1();
      Serializer.LoadMessage(stream, free_tmp);
      this.free.Add(free_tmp);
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
public sealed class XXP_SLOT_Symbol_1 : XDR.IMessage
{
  public const int nMsgID = 15424794;
  public byte symbol = new byte();
  /// <summary>
  /// The pay list sits between symbol and split in the stream, so its count prefix falls in the
  /// middle of the record rather than at its end.
  /// </summary>
  public List<UInt32> pay = new List<UInt32>();
  public byte split = new byte();
  public Boolean bidirection = false;
  public byte length = new byte();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_Symbol_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_Symbol_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    nLength += Serializer.GetByteLength(symbol);
    // The 4 is the pay list's count prefix. A top-level symbol with three pay values totals the ID
    // length, plus one byte length, plus 4, plus three UInt32 lengths, then the lengths of split,
    // bidirection and length.
    nLength += 4;
    foreach (UInt32 i in this.pay)
    {
      nLength += Serializer.GetUIntLength(i);
    }
    nLength += Serializer.GetByteLength(split);
    nLength += Serializer.GetBooleanLength(bidirection);
    nLength += Serializer.GetByteLength(length);
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    Serializer.SaveByte(stream, symbol);
    // The count is written big-endian by the BinaryWriter, between the symbol byte and the pay
    // values.
    stream.Write(IPAddress.HostToNetworkOrder(pay.Count));
    foreach (UInt32 i in this.pay)
    {
      Serializer.SaveUInt(stream, i);
    }
    Serializer.SaveByte(stream, split);
    Serializer.SaveBoolean(stream, bidirection);
    Serializer.SaveByte(stream, length);
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_Symbol_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_Symbol_1.Load() - Invalid message identifier");
      }
    }
    symbol = Serializer.LoadByte(stream);
    // Clearing first keeps a reused symbol from appending to its old pay values; a non-positive
    // count leaves pay empty.
    this.pay.Clear();
    Int32 payCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < payCount; i++)
    {
      UInt32 pay_tmp = Serializer.LoadUInt(stream);
      this.pay.Add(pay_tmp);
    }
    // These three values are read only after the whole pay list, matching their place in Save.
    split = Serializer.LoadByte(stream);
    bidirection = Serializer.LoadBoolean(stream);
    length = Serializer.LoadByte(stream);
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
