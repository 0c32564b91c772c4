/*
 * Turns objects that write themselves to a BinaryWriter into bytes or Base64 and reads them back;
 * the Deserialize overloads log failures instead of throwing. Encrypt and Decrypt wrap AES with a
 * new random key per call and the IV in front of the ciphertext. The nested Dictionary maps
 * unsigned ints to DateTime in this format, and Start round-trips a one-entry instance through
 * Base64 and prints it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using Convert = System.Convert;

public class Formatter : MonoBehaviour {
	public interface ISerializable {
		void Write(BinaryWriter stream);
		void Read(BinaryReader stream);
	}

	public void Start() {
		var globalIndex = 0xdeadbeefu;
		var tick = DateTime.Now;
		var testDict = new Formatter.Dictionary();
		testDict.Add(globalIndex, tick);
		var encodedString = Formatter.SerializeBase64(testDict);
		var deserializedDict = Formatter.Deserialize<Formatter.Dictionary>(encodedString);
		foreach (var pair in deserializedDict) {
			DebugLog.Print("k : " + pair.Key.ToString("X") + ", v : " + pair.Value);
		}
	}

	public static string SerializeBase64(ISerializable target) {
		var bytes = Serialize(target);
		return Convert.ToBase64String(bytes);
	}

	public static byte[] Serialize(ISerializable target) {
		// ToArray still returns the bytes after the writer has closed the stream.
		using (var ms = new MemoryStream()) {
			using (var w = new BinaryWriter(ms)) {
				target.Write(w);
				w.Close();
			}
			return ms.ToArray();
		}
	}

  /// <summary>Base64 문자열로부터 객체를 인스턴스 생성해서 반환한다.</summary>
	public static T Deserialize<T>(string encodedString) where T : ISerializable {
	  // T needs a public parameterless constructor; any failure, including bad Base64, is logged
	  // and gives default(T), which is null for reference types.
	  try {
      var bytes = Convert.FromBase64String(encodedString);
      using (var ms = new MemoryStream(bytes)) {
        var target = Activator.CreateInstance<T>();
        using (var r = new BinaryReader(ms)) {
          target.Read(r);
          r.Close();
          return target;
        }
      }
    } catch (Exception e) {
	    DebugLog.Error(e);
	    return default(T);
	  }
	}

  /// <summary>바이트 배열로부터 객체를 역직렬화한다.</summary>
	public static void Deserialize<T>(T target, byte[] bytes) where T : ISerializable {
	  // Fills the target in place; if the data ends early, whatever was read before stays and the
	  // shortfall is only a warning.
	  try {
      using (var ms = new MemoryStream(bytes)) {
        using (var r = new BinaryReader(ms)) {
          target.Read(r);
          r.Close();
        }
      }
    } catch (EndOfStreamException e) {
	    DebugLog.Warning(e);
	  } catch (Exception e) {
	    DebugLog.Error(e);
	  }
	}

	public static void Deserialize<T>(T target, string encodedString) where T : ISerializable {
	  try {
      // Only Base64 errors reach this handler, because the byte overload catches read errors
      // itself.
      var bytes = Convert.FromBase64String(encodedString);
      Deserialize(target, bytes);
    } catch (Exception e) {
	    DebugLog.Error(e);
	  }

	}

  /// <summary> 버퍼를 특정 키에 대해 AES 암호화한다. The random IV goes in front of the result.</summary>
  /// <param name="buffer">암호화 대상 원본 버퍼.</param>
  /// <param name="key">암호화에 사용된 키.</param>
  /// <returns>암호화된 버퍼 객체.</returns>
	public static byte[] Encrypt(byte[] buffer, out byte[] key) {
		// The key is not in the output, so the caller must keep the key returned here to decrypt.
		var cryptoProvider = Aes.Create();
		cryptoProvider.GenerateKey();
		key = cryptoProvider.Key;
		var iv = cryptoProvider.IV;
		var encryptor = cryptoProvider.CreateEncryptor(key, iv);
		buffer = encryptor.TransformFinalBlock(buffer, 0, buffer.Length);
		// The output is the IV followed by the ciphertext. With AES's 128-bit block and default
		// PKCS7 padding, a 20-byte input pads to 32 bytes, giving 48 bytes in all.
		var result = new byte[iv.Length + buffer.Length];
		Buffer.BlockCopy(iv, 0, result, 0, iv.Length);
		Buffer.BlockCopy(buffer, 0, result, iv.Length, buffer.Length);
		return result;
	}

	/// <summary>특정 키로부터 버퍼를 AES 복호화한다, reading the IV that Encrypt put in front.</summary>
	/// <param name="buffer">원본 버퍼.</param>
	/// <param name="key">암호화에 사용된 키.</param>
	/// <returns>복호화된 버퍼 객체.</returns>
	public static byte[] Decrypt(byte[] buffer, byte[] key) {
		var cryptoProvider = Aes.Create();
    // The IV length is the block size in bytes, 16 for AES, matching the prefix Encrypt writes.
    var iv = new byte[cryptoProvider.BlockSize / 8];
    Buffer.BlockCopy(buffer, 0, iv, 0, iv.Length);
    var decryptor = cryptoProvider.CreateDecryptor(key, iv);
    buffer = decryptor.TransformFinalBlock(buffer, iv.Length, buffer.Length - iv.Length);
    return buffer;
	}

	internal class Dictionary : System.Collections.Generic.Dictionary<uint, DateTime>, ISerializable {
		public void Write(BinaryWriter stream) {
			// Layout: an int32 count, then per entry a uint32 key and the int64 from
			// DateTime.ToBinary.
			stream.Write(Count);
			foreach (var pair in this) {
				stream.Write(pair.Key);
				stream.Write(pair.Value.ToBinary());
			}
		}

		public void Read(BinaryReader stream) {
			var count = stream.ReadInt32();
			for (var i = 0; i < count; ++i) {
	      var k = stream.ReadUInt32();
        var v = DateTime.FromBinary(stream.ReadInt64());
        // A duplicate key makes Add throw; it is logged and skipped. Entries are added to whatever
        // the dictionary already held.
        try {
          Add(k, v);
        } catch (Exception e) {
          DebugLog.Warning(e);
        }
			}
		}
	}
}
