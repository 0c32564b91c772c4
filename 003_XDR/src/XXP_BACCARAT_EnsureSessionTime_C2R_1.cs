/*
 * Encodes a message holding one 64-bit value, ttl, behind the optional identifier header.
 * GetLength, Save and Load agree on that layout. A reader must use the same sub-message flag
 * setting as the writer, or it will read the ttl bytes as an identifier.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_EnsureSessionTime_C2R_1 : IMessage {
  public const int nMsgID = 159104714;

  private bool bSubMessageFlag;

  public long ttl;

  public XXP_BACCARAT_EnsureSessionTime_C2R_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_EnsureSessionTime_C2R_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    // Only the ttl term is added when the flag is set, so the header-free form is just
    // Serializer's long encoding.
    length += Serializer.GetLongLength(ttl); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveLong(stream, ttl); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_EnsureSessionTime_C2R_1.Load() - Invalid message identifier"); 
    }

    // Assigned only after the identifier check succeeds.
    ttl = Serializer.LoadLong(stream); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
