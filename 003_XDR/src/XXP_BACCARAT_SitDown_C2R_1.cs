/*
 * Encodes a seat request holding one signed-byte seatNo behind the optional identifier header.
 * GetLength, Save and Load use the same layout. The seat number is passed through as given, with
 * no range check here.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_SitDown_C2R_1 : IMessage {
  public const int nMsgID = 42773994;

  private bool bSubMessageFlag;

  public sbyte seatNo;

  public XXP_BACCARAT_SitDown_C2R_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_SitDown_C2R_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    // Only this term remains when the flag is set, so the embedded form is the sbyte alone.
    length += Serializer.GetSByteLength(seatNo); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    // Written right after the header, where Load looks for it.
    Serializer.SaveSByte(stream, seatNo); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_SitDown_C2R_1.Load() - Invalid message identifier"); 
    }

    // Not reached when the identifier check throws, so seatNo keeps its previous value.
    seatNo = Serializer.LoadSByte(stream); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
