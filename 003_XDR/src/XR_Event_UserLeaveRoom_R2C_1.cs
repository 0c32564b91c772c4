/*
 * Encodes and decodes a message carrying a room identifier and then user information, both as
 * nested messages handled by Serializer. GetLength, Save and Load walk the same sequence: an
 * optional 32-bit identifier header, then roomID, then userInfo. The header is present only while
 * the sub-message flag is false, so the writer and the reader must set the flag the same way or
 * the stream falls out of step.
 */
using XDR.Translator;
using XDR;
using System.IO;
using Holder;
using Classes;
using System.Net;

public sealed class XR_Event_UserLeaveRoom_R2C_1 : IMessage {
  /// <summary>
  /// Written big-endian as the leading header and compared on Load, where a different value aborts
  /// decoding.
  /// </summary>
  public const int nMsgID = 209183914;

  /// <summary>
  /// When true, this message is embedded in another one and its identifier header is left out.
  /// </summary>
  private bool bSubMessageFlag;

  /// <summary>
  /// Load hands this existing instance to Serializer.LoadMessage instead of assigning a new one, so
  /// it must not be null.
  /// </summary>
  public XR_RoomID roomID = new XR_RoomID();
  public XR_UserInfo userInfo = new XR_UserInfo();

  public XR_Event_UserLeaveRoom_R2C_1() {
    bSubMessageFlag = false;
  }

  public override int GetID() {
    return nMsgID; 
  }

  public override string GetName() {
    return "XR_Event_UserLeaveRoom_R2C_1"; 
  }

  public override int GetLength() {
    int length = 0;

    if (!bSubMessageFlag) {
      length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetMessageLength(roomID); 
    length += Serializer.GetMessageLength(userInfo); 

    return length;
  }   

  public override void Save(BinaryWriter stream) {
    if (!bSubMessageFlag) {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveMessage(stream, roomID); 
    Serializer.SaveMessage(stream, userInfo); 
  }

  public override void Load(BinaryReader stream) { 
    if (!bSubMessageFlag) {
      // Four bytes are read before the comparison, so a mismatch leaves the stream past the
      // header.
      int checkNmsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (checkNmsgID != nMsgID) throw new XDRException("XR_Event_UserLeaveRoom_R2C_1.Load() - Invalid message identifier"); 
    }

    Serializer.LoadMessage(stream, roomID); 
    Serializer.LoadMessage(stream, userInfo); 
  }  

  public override void SetSubMessageFlag(bool bSubMessageFlag) {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag() {
    return bSubMessageFlag;
  }
}
