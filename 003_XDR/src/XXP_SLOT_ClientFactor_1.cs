/*
 * Defines two XDR messages that write to a big-endian binary stream and read back from it. The
 * first holds two length-prefixed lists of UInt16 values. The second carries a spin part followed
 * by an instance of the first. In each type, GetLength sums exactly what Save writes, and Load
 * reads the fields back in Save's order, so the three methods must change together. The message ID
 * is written and checked only while the sub-message flag is false. The flag is false after
 * construction and changes only through SetSubMessageFlag, so the saving and loading sides must
 * agree on it or every later field shifts by the ID's width.
 */
using System;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class XXP_SLOT_ClientFactor_Win_1 : XDR.IMessage
{
  public const int nMsgID = 489898;
  /// <summary>
  /// factor1 is always written and read before factor2, each as its own count-prefixed list, so the
  /// two lists cannot be swapped without changing the wire layout.
  /// </summary>
  public List<UInt16> factor1 = new List<UInt16>();
  public List<UInt16> factor2 = new List<UInt16>();
  /// <summary>
  /// Decides whether the leading message ID is part of this message's bytes; GetLength, Save and
  /// Load all test it, so it must not change between computing a length and writing the data.
  /// </summary>
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_ClientFactor_Win_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_ClientFactor_Win_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    // The 4 is the Int32 element count that Save writes with stream.Write ahead of each list. For
    // example, a top-level message with three values in factor1 and none in factor2 totals the ID
    // length, plus 4, plus three UInt16 lengths, plus 4.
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

    // The count goes through IPAddress.HostToNetworkOrder and is written by the BinaryWriter
    // itself rather than by the Serializer, giving a big-endian Int32 that Load undoes with
    // NetworkToHostOrder.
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
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      // The mismatch throws before either list is cleared, so a rejected stream leaves the
      // previous contents of this instance untouched.
      if (nMsgID != XXP_SLOT_ClientFactor_Win_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_ClientFactor_Win_1.Load() - Invalid message identifier");
      }
    }
    // Clearing first makes a reused instance replace its values rather than append to them; a
    // count of zero or below leaves the list empty because the loop body never runs.
    this.factor1.Clear();
    Int32 factor1Count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (Int32 i = 0; i < factor1Count; i++)
    {
      UInt16 factor1_tmp = Serializer.LoadUShort(stream);
      this.factor1.Add(factor1_tmp);
    }
    // factor2 is cleared only after factor1 has been fully read, so an exception partway through
    // leaves factor1 refilled and factor2 still holding old values.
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
public sealed class XXP_SLOT_ClientFactor_1 : XDR.IMessage
{
  public const int nMsgID = 224254362;
  public XXP_SLOT_ClientFactor_Spin_1 spin = new XXP_SLOT_ClientFactor_Spin_1();
  public XXP_SLOT_ClientFactor_Win_1 win = new XXP_SLOT_ClientFactor_Win_1();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_ClientFactor_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_ClientFactor_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    // The nested parts' sizes come from Serializer.GetMessageLength, and spin is counted before
    // win to match the order Save and Load use.
    nLength += Serializer.GetMessageLength(spin);
    nLength += Serializer.GetMessageLength(win);
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    // spin is written before win; Load reads them in the same order, so swapping one pair of calls
    // without the other misreads both parts.
    Serializer.SaveMessage(stream, spin);
    Serializer.SaveMessage(stream, win);
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_ClientFactor_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_ClientFactor_1.Load() - Invalid message identifier");
      }
    }
    // Both parts are loaded into the objects already held in spin and win rather than into new
    // ones, so outside references to those objects see the new values.
    Serializer.LoadMessage(stream, spin);
    Serializer.LoadMessage(stream, win);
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
