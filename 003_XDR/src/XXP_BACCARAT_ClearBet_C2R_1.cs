/*
 * Encodes a payload-free message whose wire form is only the big-endian 32-bit identifier. Setting
 * the sub-message flag drops even that, so the encoded length becomes zero. Load checks the
 * identifier and throws XDRException on any other value.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_ClearBet_C2R_1 : IMessage {
  public const int nMsgID = 233536218;

  private bool bSubMessageFlag;


  public XXP_BACCARAT_ClearBet_C2R_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_ClearBet_C2R_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }


    return length;
  }   

  /// <summary>
  /// Without the flag, exactly one int is written here, matching the single term in GetLength.
  /// </summary>
  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }


  }

  /// <summary>
  /// Load has no fields to fill, so its only effect is to consume and check the header.
  /// </summary>
  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_ClearBet_C2R_1.Load() - Invalid message identifier"); 
    }


  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
