/*
 * Encodes a message holding one 64-bit userNo behind the optional identifier header. GetLength,
 * Save and Load keep the same layout. When the sub-message flag is set, only the long encoding
 * produced by Serializer remains.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_GetRecordOnLeague_C2L_1 : IMessage {
  public const int nMsgID = 200663130;

  private bool bSubMessageFlag;

  public long userNo;

  public XXP_BACCARAT_GetRecordOnLeague_C2L_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_GetRecordOnLeague_C2L_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    // With the flag clear, the total is the header term plus this long term.
    length += Serializer.GetLongLength(userNo); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    // Must stay the only payload write, matching the single LoadLong in Load.
    Serializer.SaveLong(stream, userNo); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_GetRecordOnLeague_C2L_1.Load() - Invalid message identifier"); 
    }

    // Not reached when the identifier check throws, so userNo keeps its previous value.
    userNo = Serializer.LoadLong(stream); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
