/// <summary>
/// Defines message types that each hold a set of public fields and convert them to and from a
/// binary stream through the XDR.IMessage overrides. In every type, GetLength, Save and Load walk
/// the same fields in the same order and hand each value to XDR.Translator.Serializer, so the
/// reported size, the bytes written and the bytes read stay in step. Unless SetSubMessageFlag(true)
/// has been called, a message starts with its four-byte nMsgID converted to network byte order, and
/// Load throws when the leading identifier differs. Some types embed another message object or, in
/// XXP_CASINO_Product_1, a count-prefixed list of XXP_CASINO_ProductPrice_1 entries, both handled
/// through the serializer's message helpers. Callers set and read the public fields directly; the
/// only private state in any type is the sub-message flag.
/// </summary>
public sealed class XXP_CASINO_Mail_3 : XDR.IMessage {
    /// <summary>
    /// Written as the header in standalone form and compared by Load; Load only checks it for
    /// equality and does not use it to choose a type, so a reader must already know which class to
    /// load.
    /// </summary>
    public const int nMsgID = 91273562;

    /// <summary>
    /// False after construction, which means standalone form with the header. When true, GetLength,
    /// Save and Load all skip the header, so the writer and the reader of one payload must agree; a
    /// reader left at false would take the first four bytes of field data as an identifier and
    /// throw unless they happened to equal nMsgID.
    /// </summary>
    private bool bSubMessageFlag;

    public long mailNo;
    /// <summary>
    /// Created up front because GetLength, Save and Load all pass this object to the serializer.
    /// Load hands the existing instance to LoadMessage and never reassigns the field.
    /// </summary>
    public XXP_CASINO_Person_2 opponent = new XXP_CASINO_Person_2();
    public long receivedDate;
    public string message;
    public sbyte type;
    public long chip;
    public long carat;
    public bool aquired;
    public long endDate;

    public XXP_CASINO_Mail_3() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_Mail_3";
    }

    /// <summary>
    /// Adds the serializer's byte count for each field in the same order Save writes them, plus the
    /// identifier's length only in standalone form, so the same message measures larger by exactly
    /// that header when the flag is false.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += XDR.Translator.Serializer.GetLongLength(this.mailNo);
        nLength += XDR.Translator.Serializer.GetMessageLength(this.opponent);
        nLength += XDR.Translator.Serializer.GetLongLength(this.receivedDate);
        // Uses the same encoding name as SaveString and LoadString below, so the counted bytes
        // match the written ones; changing the encoding in one of the three places needs the same
        // change in the other two.
        nLength += XDR.Translator.Serializer.GetStringLength(this.message, "utf-8");
        nLength += XDR.Translator.Serializer.GetSByteLength(this.type);
        nLength += XDR.Translator.Serializer.GetLongLength(this.chip);
        nLength += XDR.Translator.Serializer.GetLongLength(this.carat);
        nLength += XDR.Translator.Serializer.GetBooleanLength(this.aquired);
        nLength += XDR.Translator.Serializer.GetLongLength(this.endDate);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            // HostToNetworkOrder swaps the identifier's bytes on a little-endian host, so
            // BinaryWriter, which writes ints little-endian, puts them on the stream big-endian;
            // Load undoes this with NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Fields go out in declaration order, and Load must read them in exactly this order,
        // because nothing in the stream names the fields.
        XDR.Translator.Serializer.SaveLong(stream, this.mailNo);
        XDR.Translator.Serializer.SaveMessage(stream, this.opponent);
        XDR.Translator.Serializer.SaveLong(stream, this.receivedDate);
        XDR.Translator.Serializer.SaveString(stream, this.message, "utf-8");
        XDR.Translator.Serializer.SaveSByte(stream, this.type);
        XDR.Translator.Serializer.SaveLong(stream, this.chip);
        XDR.Translator.Serializer.SaveLong(stream, this.carat);
        XDR.Translator.Serializer.SaveBoolean(stream, this.aquired);
        XDR.Translator.Serializer.SaveLong(stream, this.endDate);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            // The four header bytes are consumed before the comparison, so on a mismatch the
            // stream has already moved past them when the exception is thrown, while no field of
            // this object has been changed yet.
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_Mail_3.Load() - Invalid message identifier");
            }
        }

        // Each field is assigned as soon as it is read; if a helper throws partway through, the
        // fields before that point already hold new values and the later ones keep their old ones.
        this.mailNo = XDR.Translator.Serializer.LoadLong(stream);
        // The nested object is filled in place, so a reference to opponent taken before Load still
        // points at the object the field holds afterwards.
        XDR.Translator.Serializer.LoadMessage(stream, this.opponent);
        this.receivedDate = XDR.Translator.Serializer.LoadLong(stream);
        this.message = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.type = XDR.Translator.Serializer.LoadSByte(stream);
        this.chip = XDR.Translator.Serializer.LoadLong(stream);
        this.carat = XDR.Translator.Serializer.LoadLong(stream);
        this.aquired = XDR.Translator.Serializer.LoadBoolean(stream);
        this.endDate = XDR.Translator.Serializer.LoadLong(stream);
    }

    /// <summary>
    /// Only affects later calls to GetLength, Save and Load; set it before measuring and writing so
    /// that the length reported and the bytes written agree.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Same layout as XXP_CASINO_Ranking_2 except that the embedded user is a XXP_CASINO_Person_1; the
/// two classes have different identifiers, so in standalone form a payload written by one fails the
/// header check in the other's Load.
/// </summary>
public sealed class XXP_CASINO_Ranking_1 : XDR.IMessage {
    public const int nMsgID = 164014362;

    private bool bSubMessageFlag;

    /// <summary>
    /// Allocated at construction so Save and GetLength always have an object to pass on, and so
    /// Load has an instance to fill; Load never reassigns it.
    /// </summary>
    public XXP_CASINO_Person_1 user = new XXP_CASINO_Person_1();
    public int grade;
    public double score;

    public XXP_CASINO_Ranking_1() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_Ranking_1";
    }

    /// <summary>
    /// In standalone form the total is header plus user plus grade plus score; with the flag set it
    /// is the last three alone.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // Asks the serializer for the nested message's length, so whatever SaveMessage writes for
        // user is counted here.
        nLength += XDR.Translator.Serializer.GetMessageLength(this.user);
        nLength += XDR.Translator.Serializer.GetIntLength(this.grade);
        nLength += XDR.Translator.Serializer.GetDoubleLength(this.score);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The embedded message comes first, then grade and score; Load reads them back in this
        // same order.
        XDR.Translator.Serializer.SaveMessage(stream, this.user);
        XDR.Translator.Serializer.SaveInt(stream, this.grade);
        XDR.Translator.Serializer.SaveDouble(stream, this.score);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_Ranking_1.Load() - Invalid message identifier");
            }
        }

        // user must be read before grade and score because Save wrote it first; reading grade
        // first would misread the nested message's bytes as an int.
        XDR.Translator.Serializer.LoadMessage(stream, this.user);
        this.grade = XDR.Translator.Serializer.LoadInt(stream);
        this.score = XDR.Translator.Serializer.LoadDouble(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Mirrors XXP_CASINO_Ranking_1 field for field, differing only in the embedded type and in nMsgID.
/// </summary>
public sealed class XXP_CASINO_Ranking_2 : XDR.IMessage {
    public const int nMsgID = 137912586;

    private bool bSubMessageFlag;

    /// <summary>
    /// Filled in place by Load through LoadMessage and never replaced, so it must not be left null
    /// before GetLength, Save or Load run.
    /// </summary>
    public XXP_CASINO_Person_2 user = new XXP_CASINO_Person_2();
    public int grade;
    public double score;

    public XXP_CASINO_Ranking_2() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_Ranking_2";
    }

    /// <summary>
    /// Counts the same three fields Save writes, plus the header only when the sub-message flag is
    /// false.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += XDR.Translator.Serializer.GetMessageLength(this.user);
        nLength += XDR.Translator.Serializer.GetIntLength(this.grade);
        nLength += XDR.Translator.Serializer.GetDoubleLength(this.score);

        return nLength;
    }

    /// <summary>
    /// The header is written only when this object is standalone; when it is carried as a
    /// sub-message, its fields begin right where the enclosing message's previous field ended.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveMessage(stream, this.user);
        XDR.Translator.Serializer.SaveInt(stream, this.grade);
        XDR.Translator.Serializer.SaveDouble(stream, this.score);
    }

    public override void Load(System.IO.BinaryReader stream) {
        // Mirrors the check in Save: the identifier is read only when Save would have written it.
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_Ranking_2.Load() - Invalid message identifier");
            }
        }

        // Order matches Save: user, then grade, then score.
        XDR.Translator.Serializer.LoadMessage(stream, this.user);
        this.grade = XDR.Translator.Serializer.LoadInt(stream);
        this.score = XDR.Translator.Serializer.LoadDouble(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Holds a byte, three longs and a double; the layout is close to XXP_CASINO_VIPHist_1 and
/// XXP_CASINO_VIPStatus_1, but the identifiers differ, so standalone payloads of one cannot be
/// loaded as another.
/// </summary>
public sealed class XXP_CASINO_VIPClass_1 : XDR.IMessage {
    public const int nMsgID = 230615226;

    private bool bSubMessageFlag;

    public byte vipClass;
    public long vipPoint;
    public long chip;
    public long carat;
    public double benefit;

    public XXP_CASINO_VIPClass_1() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_VIPClass_1";
    }

    /// <summary>
    /// Five field lengths plus the optional header; the same five serializer calls in the same
    /// order as Save and Load are what let a caller size a buffer from this value before writing.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += XDR.Translator.Serializer.GetByteLength(this.vipClass);
        nLength += XDR.Translator.Serializer.GetLongLength(this.vipPoint);
        nLength += XDR.Translator.Serializer.GetLongLength(this.chip);
        nLength += XDR.Translator.Serializer.GetLongLength(this.carat);
        nLength += XDR.Translator.Serializer.GetDoubleLength(this.benefit);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // vipClass is written through the byte helper; Load must use LoadByte for it so that the
        // widths on both sides agree.
        XDR.Translator.Serializer.SaveByte(stream, this.vipClass);
        XDR.Translator.Serializer.SaveLong(stream, this.vipPoint);
        XDR.Translator.Serializer.SaveLong(stream, this.chip);
        XDR.Translator.Serializer.SaveLong(stream, this.carat);
        XDR.Translator.Serializer.SaveDouble(stream, this.benefit);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_VIPClass_1.Load() - Invalid message identifier");
            }
        }

        // Reads the fields in the order Save wrote them: vipClass, vipPoint, chip, carat, benefit.
        this.vipClass = XDR.Translator.Serializer.LoadByte(stream);
        this.vipPoint = XDR.Translator.Serializer.LoadLong(stream);
        this.chip = XDR.Translator.Serializer.LoadLong(stream);
        this.carat = XDR.Translator.Serializer.LoadLong(stream);
        this.benefit = XDR.Translator.Serializer.LoadDouble(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Shares its first four fields with XXP_CASINO_VIPClass_1 but ends with a long where that class
/// has a double, and has its own identifier.
/// </summary>
public sealed class XXP_CASINO_VIPHist_1 : XDR.IMessage {
    public const int nMsgID = 37760202;

    private bool bSubMessageFlag;

    public byte vipClass;
    public long vipPoint;
    public long chip;
    public long carat;
    public long rewarded_ymdt;

    public XXP_CASINO_VIPHist_1() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_VIPHist_1";
    }

    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += XDR.Translator.Serializer.GetByteLength(this.vipClass);
        nLength += XDR.Translator.Serializer.GetLongLength(this.vipPoint);
        nLength += XDR.Translator.Serializer.GetLongLength(this.chip);
        nLength += XDR.Translator.Serializer.GetLongLength(this.carat);
        // rewarded_ymdt goes through the long helper, unlike the double in the last position of
        // XXP_CASINO_VIPClass_1, so the two classes' byte layouts differ in their last field.
        nLength += XDR.Translator.Serializer.GetLongLength(this.rewarded_ymdt);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveByte(stream, this.vipClass);
        XDR.Translator.Serializer.SaveLong(stream, this.vipPoint);
        XDR.Translator.Serializer.SaveLong(stream, this.chip);
        XDR.Translator.Serializer.SaveLong(stream, this.carat);
        // Written last; Load reads it last, and changing its type here would need the matching
        // change in GetLength and Load.
        XDR.Translator.Serializer.SaveLong(stream, this.rewarded_ymdt);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                // Thrown after the header was read and before any field was touched, so the object
                // keeps its previous values.
                throw new XDR.XDRException("XXP_CASINO_VIPHist_1.Load() - Invalid message identifier");
            }
        }

        this.vipClass = XDR.Translator.Serializer.LoadByte(stream);
        this.vipPoint = XDR.Translator.Serializer.LoadLong(stream);
        this.chip = XDR.Translator.Serializer.LoadLong(stream);
        this.carat = XDR.Translator.Serializer.LoadLong(stream);
        this.rewarded_ymdt = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Eight fields mixing a byte, a boolean, four longs and two doubles; the order below is the wire
/// order used by all three serializing methods.
/// </summary>
public sealed class XXP_CASINO_VIPClass_2 : XDR.IMessage {
    public const int nMsgID = 80562250;

    private bool bSubMessageFlag;

    public byte vipClass;
    public bool limitVIPOffer;
    public long point;
    public long upgradeReward;
    public long monthlyBonusChip;
    public long monthlyBonusCarat;
    public double purchaseReward;
    public double timeBonus;

    public XXP_CASINO_VIPClass_2() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_VIPClass_2";
    }

    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // Counts fields in the same sequence as Save, byte then boolean, then the four longs, then
        // the two doubles; inserting a field means adding it at the same position in all three
        // methods.
        nLength += XDR.Translator.Serializer.GetByteLength(this.vipClass);
        nLength += XDR.Translator.Serializer.GetBooleanLength(this.limitVIPOffer);
        nLength += XDR.Translator.Serializer.GetLongLength(this.point);
        nLength += XDR.Translator.Serializer.GetLongLength(this.upgradeReward);
        nLength += XDR.Translator.Serializer.GetLongLength(this.monthlyBonusChip);
        nLength += XDR.Translator.Serializer.GetLongLength(this.monthlyBonusCarat);
        nLength += XDR.Translator.Serializer.GetDoubleLength(this.purchaseReward);
        nLength += XDR.Translator.Serializer.GetDoubleLength(this.timeBonus);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveByte(stream, this.vipClass);
        // The boolean sits between the byte and the longs; reading it in any other position in
        // Load would shift every later field.
        XDR.Translator.Serializer.SaveBoolean(stream, this.limitVIPOffer);
        XDR.Translator.Serializer.SaveLong(stream, this.point);
        XDR.Translator.Serializer.SaveLong(stream, this.upgradeReward);
        XDR.Translator.Serializer.SaveLong(stream, this.monthlyBonusChip);
        XDR.Translator.Serializer.SaveLong(stream, this.monthlyBonusCarat);
        XDR.Translator.Serializer.SaveDouble(stream, this.purchaseReward);
        XDR.Translator.Serializer.SaveDouble(stream, this.timeBonus);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_VIPClass_2.Load() - Invalid message identifier");
            }
        }

        this.vipClass = XDR.Translator.Serializer.LoadByte(stream);
        // Read second, as written by Save; each Load helper takes its bytes straight from the
        // stream position left by the previous one.
        this.limitVIPOffer = XDR.Translator.Serializer.LoadBoolean(stream);
        this.point = XDR.Translator.Serializer.LoadLong(stream);
        this.upgradeReward = XDR.Translator.Serializer.LoadLong(stream);
        this.monthlyBonusChip = XDR.Translator.Serializer.LoadLong(stream);
        this.monthlyBonusCarat = XDR.Translator.Serializer.LoadLong(stream);
        this.purchaseReward = XDR.Translator.Serializer.LoadDouble(stream);
        this.timeBonus = XDR.Translator.Serializer.LoadDouble(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Two bytes followed by two longs, with its own identifier.
/// </summary>
public sealed class XXP_CASINO_VIPHist_2 : XDR.IMessage {
    public const int nMsgID = 237561050;

    private bool bSubMessageFlag;

    public byte vipClass;
    public byte changeType;
    public long log_ymdt;
    public long expire_ymdt;

    public XXP_CASINO_VIPHist_2() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_VIPHist_2";
    }

    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // Two byte lengths and two long lengths, in the order Save writes vipClass, changeType,
        // log_ymdt and expire_ymdt.
        nLength += XDR.Translator.Serializer.GetByteLength(this.vipClass);
        nLength += XDR.Translator.Serializer.GetByteLength(this.changeType);
        nLength += XDR.Translator.Serializer.GetLongLength(this.log_ymdt);
        nLength += XDR.Translator.Serializer.GetLongLength(this.expire_ymdt);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveByte(stream, this.vipClass);
        // changeType follows vipClass directly; Load reads the two bytes back in the same order.
        XDR.Translator.Serializer.SaveByte(stream, this.changeType);
        XDR.Translator.Serializer.SaveLong(stream, this.log_ymdt);
        XDR.Translator.Serializer.SaveLong(stream, this.expire_ymdt);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_VIPHist_2.Load() - Invalid message identifier");
            }
        }

        // The order here must stay vipClass, changeType, log_ymdt, expire_ymdt to match Save.
        this.vipClass = XDR.Translator.Serializer.LoadByte(stream);
        this.changeType = XDR.Translator.Serializer.LoadByte(stream);
        this.log_ymdt = XDR.Translator.Serializer.LoadLong(stream);
        this.expire_ymdt = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Carries only two signed bytes after the optional header.
/// </summary>
public sealed class XXP_CASINO_VIPClassUpgrade_1 : XDR.IMessage {
    public const int nMsgID = 111291242;

    private bool bSubMessageFlag;

    /// <summary>
    /// Declared sbyte, unlike the byte vipClass in the other VIP messages, and handled by the SByte
    /// helpers in all three methods, so both sides of the round trip use the same helper.
    /// </summary>
    public sbyte vipClass;
    public sbyte changeType;

    public XXP_CASINO_VIPClassUpgrade_1() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_VIPClassUpgrade_1";
    }

    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // Two sbyte lengths plus the header only in standalone form.
        nLength += XDR.Translator.Serializer.GetSByteLength(this.vipClass);
        nLength += XDR.Translator.Serializer.GetSByteLength(this.changeType);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveSByte(stream, this.vipClass);
        XDR.Translator.Serializer.SaveSByte(stream, this.changeType);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_VIPClassUpgrade_1.Load() - Invalid message identifier");
            }
        }

        // Read with LoadSByte to match SaveSByte in Save.
        this.vipClass = XDR.Translator.Serializer.LoadSByte(stream);
        this.changeType = XDR.Translator.Serializer.LoadSByte(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Used as the element type of XXP_CASINO_Product_1.priceList, where Load creates a fresh instance
/// for each entry.
/// </summary>
public sealed class XXP_CASINO_ProductPrice_1 : XDR.IMessage {
    public const int nMsgID = 177888314;

    private bool bSubMessageFlag;

    public string currency;
    public double price;

    public XXP_CASINO_ProductPrice_1() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_ProductPrice_1";
    }

    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // currency is measured with the same "utf-8" encoding that Save and Load use, so the
        // counted bytes match the written ones.
        nLength += XDR.Translator.Serializer.GetStringLength(this.currency, "utf-8");
        nLength += XDR.Translator.Serializer.GetDoubleLength(this.price);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // currency before price; Load reads them in this order.
        XDR.Translator.Serializer.SaveString(stream, this.currency, "utf-8");
        XDR.Translator.Serializer.SaveDouble(stream, this.price);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_ProductPrice_1.Load() - Invalid message identifier");
            }
        }

        // Overwrites both fields in place; when the object is a list element in
        // XXP_CASINO_Product_1, Load creates it fresh just before this runs.
        this.currency = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.price = XDR.Translator.Serializer.LoadDouble(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Nine scalar fields followed by a count-prefixed list of XXP_CASINO_ProductPrice_1 entries, which
/// makes it the one variable-count message here.
/// </summary>
public sealed class XXP_CASINO_Product_1 : XDR.IMessage {
    public const int nMsgID = 76807818;

    private bool bSubMessageFlag;

    public string productID;
    public string productTitle;
    public string imageURL;
    public long chip;
    public long chipBase;
    public double discountRate;
    public bool bestValue;
    public bool mostPopular;
    public long vipPoint;
    /// <summary>
    /// Initialized at construction and never reassigned; Load clears and refills this same list
    /// object.
    /// </summary>
    public System.Collections.Generic.List<XXP_CASINO_ProductPrice_1> priceList = new System.Collections.Generic.List<XXP_CASINO_ProductPrice_1>();

    public XXP_CASINO_Product_1() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_Product_1";
    }

    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += XDR.Translator.Serializer.GetStringLength(this.productID, "utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(this.productTitle, "utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(this.imageURL, "utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(this.chip);
        nLength += XDR.Translator.Serializer.GetLongLength(this.chipBase);
        nLength += XDR.Translator.Serializer.GetDoubleLength(this.discountRate);
        nLength += XDR.Translator.Serializer.GetBooleanLength(this.bestValue);
        nLength += XDR.Translator.Serializer.GetBooleanLength(this.mostPopular);
        nLength += XDR.Translator.Serializer.GetLongLength(this.vipPoint);

        // Four bytes for the element count that Save writes before the elements, counted with
        // sizeof(int) to match the raw stream.Write of an int; each element then adds its own
        // message length. For example, two prices give 4 plus the two element lengths, and an
        // empty list still costs 4.
        nLength += sizeof(int);
        // Each element's length comes from the serializer's message helper, the same way Save
        // writes each element through SaveMessage.
        foreach (XDR.IMessage element in this.priceList) {
            nLength += XDR.Translator.Serializer.GetMessageLength(element);
        }

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveString(stream, this.productID, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, this.productTitle, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, this.imageURL, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, this.chip);
        XDR.Translator.Serializer.SaveLong(stream, this.chipBase);
        XDR.Translator.Serializer.SaveDouble(stream, this.discountRate);
        XDR.Translator.Serializer.SaveBoolean(stream, this.bestValue);
        XDR.Translator.Serializer.SaveBoolean(stream, this.mostPopular);
        XDR.Translator.Serializer.SaveLong(stream, this.vipPoint);
        // The count is written as a raw four-byte int in network byte order rather than through
        // the serializer, and it must come before the elements so Load knows how many to read.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.priceList.Count));
        // Elements are written in list order, so Load rebuilds priceList in the same order.
        foreach (XDR.IMessage element in this.priceList) {
            XDR.Translator.Serializer.SaveMessage(stream, element);
        }
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_Product_1.Load() - Invalid message identifier");
            }
        }

        // The three strings are read with "utf-8", the same encoding Save and GetLength use.
        this.productID = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.productTitle = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.imageURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.chip = XDR.Translator.Serializer.LoadLong(stream);
        this.chipBase = XDR.Translator.Serializer.LoadLong(stream);
        this.discountRate = XDR.Translator.Serializer.LoadDouble(stream);
        this.bestValue = XDR.Translator.Serializer.LoadBoolean(stream);
        this.mostPopular = XDR.Translator.Serializer.LoadBoolean(stream);
        this.vipPoint = XDR.Translator.Serializer.LoadLong(stream);
        // Clearing first makes Load replace the list rather than append to it; without this,
        // loading into the same object twice would leave the prices from both loads in the list.
        this.priceList.Clear();
        // Runs exactly count times: for a count of 3 the test sees 3, 2 and 1 before stopping at
        // 0, decrementing after each check. A count of 0 or any negative value reads no elements
        // and leaves the list empty.
        for (int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); i-- > 0; ) {
            // A new element for each entry, so items in the list never share state with one
            // another or with items from an earlier load.
            XXP_CASINO_ProductPrice_1 element = new XXP_CASINO_ProductPrice_1();
            XDR.Translator.Serializer.LoadMessage(stream, element);
            this.priceList.Add(element);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// A boolean, a string and two longs after the optional header.
/// </summary>
public sealed class XXP_CASINO_ItemDelivery_1 : XDR.IMessage {
    public const int nMsgID = 96071594;

    private bool bSubMessageFlag;

    public bool isPayment;
    public string productID;
    public long chip;
    public long carat;

    public XXP_CASINO_ItemDelivery_1() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_ItemDelivery_1";
    }

    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // isPayment is counted first because Save writes it first; productID is the only field
        // here whose length depends on its content.
        nLength += XDR.Translator.Serializer.GetBooleanLength(this.isPayment);
        nLength += XDR.Translator.Serializer.GetStringLength(this.productID, "utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(this.chip);
        nLength += XDR.Translator.Serializer.GetLongLength(this.carat);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The boolean leads the field data; Load reads it back first.
        XDR.Translator.Serializer.SaveBoolean(stream, this.isPayment);
        XDR.Translator.Serializer.SaveString(stream, this.productID, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, this.chip);
        XDR.Translator.Serializer.SaveLong(stream, this.carat);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_ItemDelivery_1.Load() - Invalid message identifier");
            }
        }

        // Read in the order Save wrote: isPayment, productID, chip, carat.
        this.isPayment = XDR.Translator.Serializer.LoadBoolean(stream);
        this.productID = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.chip = XDR.Translator.Serializer.LoadLong(stream);
        this.carat = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// A byte and three longs after the optional header; its identifier separates it from the other VIP
/// messages that share vipClass and vipPoint.
/// </summary>
public sealed class XXP_CASINO_VIPStatus_1 : XDR.IMessage {
    public const int nMsgID = 236009850;

    private bool bSubMessageFlag;

    public byte vipClass;
    public long vipPoint;
    public long expDate;
    /// <summary>
    /// A separate long from vipPoint, with its own position on the wire after expDate.
    /// </summary>
    public long currentVIPPoint;

    public XXP_CASINO_VIPStatus_1() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_CASINO_VIPStatus_1";
    }

    /// <summary>
    /// One byte length and three long lengths, plus the header only when the sub-message flag is
    /// false.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += XDR.Translator.Serializer.GetByteLength(this.vipClass);
        nLength += XDR.Translator.Serializer.GetLongLength(this.vipPoint);
        nLength += XDR.Translator.Serializer.GetLongLength(this.expDate);
        nLength += XDR.Translator.Serializer.GetLongLength(this.currentVIPPoint);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Written in declaration order: vipClass, vipPoint, expDate, currentVIPPoint.
        XDR.Translator.Serializer.SaveByte(stream, this.vipClass);
        XDR.Translator.Serializer.SaveLong(stream, this.vipPoint);
        XDR.Translator.Serializer.SaveLong(stream, this.expDate);
        XDR.Translator.Serializer.SaveLong(stream, this.currentVIPPoint);
    }

    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) {
                throw new XDR.XDRException("XXP_CASINO_VIPStatus_1.Load() - Invalid message identifier");
            }
        }

        // Read back in the same order as Save; a mismatch in order or helper type would shift
        // every later field.
        this.vipClass = XDR.Translator.Serializer.LoadByte(stream);
        this.vipPoint = XDR.Translator.Serializer.LoadLong(stream);
        this.expDate = XDR.Translator.Serializer.LoadLong(stream);
        this.currentVIPPoint = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
