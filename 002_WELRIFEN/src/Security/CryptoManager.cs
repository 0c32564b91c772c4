using System.Collections.Generic;
using System.Security.Cryptography;

namespace WELRIFEN.Security
{
    /// <summary>
    /// The cipher of the secure transport. The client holds one RSA key pair per process; its public
    /// part (n, e) goes out in ReqSecureConnect. The server answers (AnsSecureConnect) with a session
    /// key encrypted for it (RSA, OAEP with SHA-1), the IV, and the key's SHA-1. Payloads are
    /// encrypted with AES in CFB mode with an 8-bit feedback, restarted from the IV for each
    /// payload, so a payload keeps its length.
    /// </summary>
    internal class CryptoManager
    {
        /// <summary>
        /// The client side: decrypts the session key with this process's private key.
        /// </summary>
        public CryptoManager(byte[] keyCipher, byte[] iv)
            : this(NewAes(ClientKey().Decrypt(keyCipher, RSAEncryptionPadding.OaepSHA1)), iv)
        {
        }

        private CryptoManager(Aes aes, byte[] iv)
        {
            aes_ = aes;
            iv_ = iv;
        }

        /// <summary>
        /// The server side: a session key and IV of its own choosing.
        /// </summary>
        public static CryptoManager FromSessionKey(byte[] key, byte[] iv)
        {
            return new CryptoManager(NewAes(key), iv);
        }

        /// <summary>
        /// Fills n and e (big-endian bytes) with this process's public key.
        /// </summary>
        public static void GetPublicKey(List<byte> n, List<byte> e)
        {
            RSAParameters p = ClientKey().ExportParameters(false);
            n.Clear();
            n.AddRange(p.Modulus);
            e.Clear();
            e.AddRange(p.Exponent);
        }

        /// <summary>
        /// The server side: encrypts a session key for the public key (n, e) of a client.
        /// </summary>
        public static byte[] EncryptSessionKey(List<byte> n, List<byte> e, byte[] key)
        {
            using (RSA rsa = RSA.Create())
            {
                RSAParameters p = new RSAParameters();
                p.Modulus = n.ToArray();
                p.Exponent = e.ToArray();
                rsa.ImportParameters(p);
                return rsa.Encrypt(key, RSAEncryptionPadding.OaepSHA1);
            }
        }

        public byte[] Encrypt(byte[] data)
        {
            lock (aes_)
            {
                return aes_.EncryptCfb(data, iv_, PaddingMode.None, 8);
            }
        }

        public byte[] Decrypt(byte[] data)
        {
            lock (aes_)
            {
                return aes_.DecryptCfb(data, iv_, PaddingMode.None, 8);
            }
        }

        private static Aes NewAes(byte[] key)
        {
            Aes aes = Aes.Create();
            aes.Key = key;
            return aes;
        }

        private static RSA ClientKey()
        {
            lock (keyLock_)
            {
                if (clientKey_ == null)
                {
                    clientKey_ = RSA.Create(2048);
                }
                return clientKey_;
            }
        }

        private static readonly object keyLock_ = new object();
        private static RSA clientKey_ = null;

        private readonly Aes aes_;
        private readonly byte[] iv_;
    }
}
