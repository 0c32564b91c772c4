/*
 * Encodes a bet carrying a signed-byte side and a 64-bit money amount. GetLength, Save and Load
 * each handle the optional identifier header first and then side before money. Reordering the
 * fields in one method without the others shifts every later byte on the reading end.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_Bet_C2R_1 : IMessage {
  public const int nMsgID = 179190506;

  private bool bSubMessageFlag;

  public sbyte side;
  public long money;

  public XXP_BACCARAT_Bet_C2R_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_Bet_C2R_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    // The sum follows Save's write order, so a field added there needs a matching term here.
    length += Serializer.GetSByteLength(side); 
    length += Serializer.GetLongLength(money); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveSByte(stream, side); 
    Serializer.SaveLong(stream, money); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      // The throw comes before side or money are read, so those fields keep their earlier values
      // on a mismatch.
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_Bet_C2R_1.Load() - Invalid message identifier"); 
    }

    side = Serializer.LoadSByte(stream); 
    money = Serializer.LoadLong(stream); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
