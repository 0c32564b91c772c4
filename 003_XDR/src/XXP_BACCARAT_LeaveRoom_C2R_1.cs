/*
 * Encodes a payload-free message that consists only of its big-endian 32-bit identifier. When the
 * message is marked as a sub-message, even that header disappears. Load throws XDRException when
 * the header it reads is not nMsgID.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_LeaveRoom_C2R_1 : IMessage {
  public const int nMsgID = 258249242;

  private bool bSubMessageFlag;


  public XXP_BACCARAT_LeaveRoom_C2R_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_LeaveRoom_C2R_1"; 
  }

  public override int GetLength() {
    int length = 0;

    // Zero when embedded, four-byte header term otherwise, as Serializer reports it.
    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }


    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }


  }

  /// <summary>
  /// Beyond checking the header, Load consumes nothing further.
  /// </summary>
  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_LeaveRoom_C2R_1.Load() - Invalid message identifier"); 
    }


  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
