/*
 * Encodes a join request holding an int type and a signed-byte joinType after the optional
 * identifier header. GetLength, Save and Load agree on this order. A reader whose sub-message flag
 * differs from the writer's would treat the type bytes as the identifier.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XXP_BACCARAT_JoinRoom_C2R_1 : IMessage {
  public const int nMsgID = 73458218;

  private bool bSubMessageFlag;

  public int type;
  public sbyte joinType;

  public XXP_BACCARAT_JoinRoom_C2R_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XXP_BACCARAT_JoinRoom_C2R_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    // The int comes before the sbyte here, as in Save and Load.
    length += Serializer.GetIntLength(type); 
    length += Serializer.GetSByteLength(joinType); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, type); 
    // The sbyte must stay after type, because Load reads it second.
    Serializer.SaveSByte(stream, joinType); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XXP_BACCARAT_JoinRoom_C2R_1.Load() - Invalid message identifier"); 
    }

    type = Serializer.LoadInt(stream); 
    joinType = Serializer.LoadSByte(stream); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
