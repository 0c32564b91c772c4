/*
 * Encodes a ranking query made of offset, count, a boolean myRankingBase and level, written in
 * that order after the optional identifier header. GetLength, Save and Load list the four fields
 * in the same sequence. offset, count and level are unsigned, so the encoding cannot carry
 * negative values for them. Changing the order in one method without the others would shift the
 * boolean into a uint slot on the reading end.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_GetRankingList_C2L_1 : IMessage {
  public const int nMsgID = 22692570;

  private bool bSubMessageFlag;

  public uint offset;
  public uint count;
  public bool myRankingBase;
  public uint level;

  public XXP_BACCARAT_GetRankingList_C2L_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_GetRankingList_C2L_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    // The terms follow the field order in Save and Load.
    length += Serializer.GetUIntLength(offset); 
    length += Serializer.GetUIntLength(count); 
    length += Serializer.GetBooleanLength(myRankingBase); 
    length += Serializer.GetUIntLength(level); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveUInt(stream, offset); 
    Serializer.SaveUInt(stream, count); 
    // The boolean sits between two uints on the wire, so Load must read it third.
    Serializer.SaveBoolean(stream, myRankingBase); 
    Serializer.SaveUInt(stream, level); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_GetRankingList_C2L_1.Load() - Invalid message identifier"); 
    }

    // Fields are assigned one by one, so an exception partway leaves the earlier ones updated and
    // the later ones unchanged.
    offset = Serializer.LoadUInt(stream); 
    count = Serializer.LoadUInt(stream); 
    myRankingBase = Serializer.LoadBoolean(stream); 
    level = Serializer.LoadUInt(stream); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
