/*
 * Encrypts a stream with an AES key generated by AWS KMS and decrypts such a stream back to text.
 * Encrypt writes a fixed layout: one length byte, the KMS-wrapped data key, the AES IV, then the
 * AES ciphertext. Decrypt reads the same layout in the same order, asks KMS to unwrap the key and
 * returns the decrypted remainder as a string. Each call creates and disposes its own KMS client.
 */
using Amazon;
using Amazon.KeyManagementService;
using Amazon.KeyManagementService.Model;

using System;
using System.IO;
using System.Security.Cryptography;

namespace Ralrabex.ThirdParty.AWS
{
    class HyKMSEncryption
    {
        public static void Encrypt(Stream input, Stream output)
        {
            using (var kmsClient = new AmazonKeyManagementServiceClient(HyAWSConst.ACCESS_KEY_ID, HyAWSConst.SECRET_ACCESS_KEY, RegionEndpoint.APNortheast2))
            {
                using (var aes = Aes.Create())
                {
                    var dataKeyResponse = kmsClient.GenerateDataKey(new GenerateDataKeyRequest() { KeyId = HyAWSConst.ARN, KeySpec = DataKeySpec.AES_256 });

                    // The length goes out as a single byte, so this layout only holds wrapped keys
                    // of up to 255 bytes; Decrypt reads it back with ReadByte.
                    output.WriteByte((byte)dataKeyResponse.CiphertextBlob.Length);
                    dataKeyResponse.CiphertextBlob.CopyTo(output);

                    // The IV is not set here, so it is the random one Aes.Create produced; it is
                    // written out so Decrypt can restore it.
                    aes.Key = dataKeyResponse.Plaintext.ToArray();
                    aes.Padding = PaddingMode.Zeros;
                    output.Write(aes.IV, 0, aes.IV.Length);

                    using (var encryptor = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        input.CopyTo(encryptor);
                        encryptor.FlushFinalBlock();
                    }
                }
            }
        }

        public static string Decrypt(Stream responseStream)
        {
            string ret = "";
            using (var kmsClient = new AmazonKeyManagementServiceClient(HyAWSConst.ACCESS_KEY_ID, HyAWSConst.SECRET_ACCESS_KEY, RegionEndpoint.APNortheast2))
            {
                using (var aes = Aes.Create())
                {
                    // Reads the one-byte length written by Encrypt, then exactly that many bytes
                    // of wrapped key.
                    int keyLength = responseStream.ReadByte();
                    byte[] encryptedKey = new byte[keyLength];
                    ReadFull(responseStream, encryptedKey);

                    var decryptResponse = kmsClient.Decrypt(new DecryptRequest() { CiphertextBlob = new MemoryStream(encryptedKey) });

                    aes.Key = decryptResponse.Plaintext.ToArray();
                    aes.Padding = PaddingMode.Zeros;
                    // aes.IV yields a buffer of block size (16 bytes for AES), which is filled
                    // from the stream and assigned back so the IV equals the one Encrypt wrote.
                    byte[] iv = aes.IV;
                    ReadFull(responseStream, iv);
                    aes.IV = iv;

                    using (var decryptor = new CryptoStream(responseStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        // Everything after the IV is treated as ciphertext and decoded as text by
                        // StreamReader's default encoding.
                        ret = new StreamReader(decryptor).ReadToEnd();
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than asked; at end of stream it stops
        /// and leaves the rest of the buffer as it was.
        /// </summary>
        private static void ReadFull(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                    break;
                offset += read;
            }
        }
    }
}
