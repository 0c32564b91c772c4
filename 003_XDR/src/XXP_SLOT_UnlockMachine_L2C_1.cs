/*
 * Encodes a UInt32 machine number and an Int32 error code as an XDR message. GetLength, Save and
 * Load walk these two fields in the same order after the optional message ID, which is written and
 * checked only while the sub-message flag is false.
 */
using System;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class XXP_SLOT_UnlockMachine_L2C_1 : XDR.IMessage
{
  public const int nMsgID = 165308458;
  public UInt32 machineNo = new UInt32();
  public Int32 errorCode = new Int32();
  private Boolean bSubMessageFlag = false;


  public XXP_SLOT_UnlockMachine_L2C_1()
  {
    this.bSubMessageFlag = false;
  }


  public override Int32 GetID()
  {
    return nMsgID;
  }


  public override string GetName()
  {
    return "XXP_SLOT_UnlockMachine_L2C_1";
  }


  public override Int32 GetLength()
  {
    Int32 nLength = 0;
    if (!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    // The machine number is counted before the error code, the same order Save writes and Load
    // reads them.
    nLength += Serializer.GetUIntLength(machineNo);
    nLength += Serializer.GetIntLength(errorCode);
    return nLength;
  }


  public override void Save(System.IO.BinaryWriter stream)
  {
    if (!bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    Serializer.SaveUInt(stream, machineNo);
    Serializer.SaveInt(stream, errorCode);
  }


  public override void Load(System.IO.BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      // A mismatched ID throws XDRException before either field is assigned, so the instance keeps
      // its previous values.
      Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_SLOT_UnlockMachine_L2C_1.nMsgID)
      {
        throw new XDRException("XXP_SLOT_UnlockMachine_L2C_1.Load() - Invalid message identifier");
      }
    }
    // machineNo is read before errorCode, mirroring Save; swapping the two would misread both
    // values.
    machineNo = Serializer.LoadUInt(stream);
    errorCode = Serializer.LoadInt(stream);
  }


  public override void SetSubMessageFlag(Boolean bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }


  public override Boolean GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}
