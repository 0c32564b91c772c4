/*
 * Encodes a message that carries nothing but its 32-bit identifier, written big-endian with
 * HostToNetworkOrder. When the message is embedded through the sub-message flag, that header is
 * omitted too. Load checks the identifier and throws XDRException if it differs.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_StakeInfos_C2L_1 : IMessage {
  public const int nMsgID = 4421562;

  private bool bSubMessageFlag;


  public XXP_BACCARAT_StakeInfos_C2L_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_StakeInfos_C2L_1"; 
  }

  public override int GetLength() {
    int length = 0;

    // The flag alone decides whether this message occupies any bytes.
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
  /// Four bytes are consumed even when the check fails, so the stream is past the header either
  /// way.
  /// </summary>
  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_StakeInfos_C2L_1.Load() - Invalid message identifier"); 
    }


  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
