/*
 * Encodes a message holding one unsigned 32-bit level, preceded by the identifier header unless
 * the sub-message flag is set. GetLength, Save and Load agree on that order. The level travels
 * through Serializer's UInt helpers, so its byte form is whatever those helpers define.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_GetLeagueRewardInfo_C2L_1 : IMessage {
  public const int nMsgID = 83962218;

  private bool bSubMessageFlag;

  public uint level;

  public XXP_BACCARAT_GetLeagueRewardInfo_C2L_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_GetLeagueRewardInfo_C2L_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    // This term must keep matching the single SaveUInt call in Save.
    length += Serializer.GetUIntLength(level); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    // Written after the header, which is the position Load expects when it reads the level.
    Serializer.SaveUInt(stream, level); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_GetLeagueRewardInfo_C2L_1.Load() - Invalid message identifier"); 
    }

    // Reached only after the header check passes, or directly when the flag is set.
    level = Serializer.LoadUInt(stream); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
