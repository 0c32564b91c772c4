/*
 * Encodes a re-bet carrying a signed-byte side and a list of 64-bit amounts, after the optional
 * identifier header. The list is written as a big-endian int count followed by each item through
 * Serializer's long encoding, and Load rebuilds it from that count. GetLength counts those same
 * pieces, so Save, Load and GetLength must change together.
 */
using System.Collections.Generic;
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_ReBet_C2R_1 : IMessage {
  public const int nMsgID = 42716186;

  private bool bSubMessageFlag;

  public sbyte side;
  /// <summary>
  /// Initialized so Save can read Count and Load can Clear without a null check.
  /// </summary>
  public List<long> reBet = new List<long>();

  public XXP_BACCARAT_ReBet_C2R_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_ReBet_C2R_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetSByteLength(side); 

    // Four bytes for the count, which Save writes as a plain int through BinaryWriter. For
    // example, three entries give the header term, the side term, 4, and three long terms.
    length += 4;
    foreach (long item_reBet in reBet) {
      length += Serializer.GetLongLength(item_reBet); 
    }


    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveSByte(stream, side); 

    // The count is converted to big-endian so Load can read it back with NetworkToHostOrder.
    stream.Write(System.Net.IPAddress.HostToNetworkOrder(reBet.Count));
    foreach (long item_reBet in reBet) {
      Serializer.SaveLong(stream, item_reBet); 
    }

  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_ReBet_C2R_1.Load() - Invalid message identifier"); 
    }

    side = Serializer.LoadSByte(stream); 

    // Cleared first so a reused instance does not keep entries from an earlier Load.
    reBet.Clear();
    // A zero or negative count leaves the list empty, because the loop body never runs.
    int reBetLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < reBetLength; ++i) {
      long item_reBet = Serializer.LoadLong(stream); 
      reBet.Add(item_reBet);
    }
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
