/*
 * Encodes a table-list request of four signed ints, namely type, filter, offset and count,
 * followed by the boolean fullhide, all after the optional identifier header. GetLength, Save and
 * Load handle the five fields in the same order. The ints are signed and are not range-checked
 * here, so negative offset or count values are encoded as given.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_GetTableList_C2L_1 : IMessage {
  public const int nMsgID = 70004490;

  private bool bSubMessageFlag;

  public int type;
  public int filter;
  public int offset;
  public int count;
  public bool fullhide;

  public XXP_BACCARAT_GetTableList_C2L_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_GetTableList_C2L_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    // Four int terms and one boolean term, in the order Save writes them.
    length += Serializer.GetIntLength(type); 
    length += Serializer.GetIntLength(filter); 
    length += Serializer.GetIntLength(offset); 
    length += Serializer.GetIntLength(count); 
    length += Serializer.GetBooleanLength(fullhide); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    // Save writes type first, so Load must read it first.
    Serializer.SaveInt(stream, type); 
    Serializer.SaveInt(stream, filter); 
    Serializer.SaveInt(stream, offset); 
    Serializer.SaveInt(stream, count); 
    Serializer.SaveBoolean(stream, fullhide); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_GetTableList_C2L_1.Load() - Invalid message identifier"); 
    }

    // Each field is assigned as soon as it is read, so a truncated stream leaves some fields
    // updated before the exception.
    type = Serializer.LoadInt(stream); 
    filter = Serializer.LoadInt(stream); 
    offset = Serializer.LoadInt(stream); 
    count = Serializer.LoadInt(stream); 
    fullhide = Serializer.LoadBoolean(stream); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
