/*
 * AES-CBC encryption and decryption of byte arrays through the SSH.NET cipher classes. Both
 * methods reject a null or zero-length input, key or IV with ArgumentNullException, then build a
 * fresh cipher for each call and return its output.
 */
namespace LorraVex
{
  using System;
  using Renci.SshNet.Security.Cryptography.Ciphers;
  using Renci.SshNet.Security.Cryptography.Ciphers.Modes;

  public class DorvovikAES
  {
    public byte[] EncryptStringToBytes_Aes(byte[] plainText, byte[] Key, byte[] IV)
    {
      if (plainText == null || plainText.Length == 0)        
        throw new ArgumentNullException("plainText");
      if (Key == null || Key.Length == 0)
        throw new ArgumentNullException("Key");
      if (IV == null || IV.Length == 0)
        throw new ArgumentNullException("IV");

      // The IV is cloned so the mode works on its own array rather than the caller's; no padding
      // object is passed.
      AesCipher aesCipher = new AesCipher(Key, new CbcCipherMode((byte[])IV.Clone()), null);
      return aesCipher.Encrypt(plainText);
    }

    public byte[] DecryptStringFromBytes_Aes(byte[] cipherText, byte[] Key, byte[] IV)
    {
      if (cipherText == null || cipherText.Length == 0)
        throw new ArgumentNullException("cipherText");
      if (Key == null || Key.Length == 0)
        throw new ArgumentNullException("Key");
      if (IV == null || IV.Length == 0)
        throw new ArgumentNullException("IV");

      AesCipher aesCipher = new AesCipher(Key, new CbcCipherMode((byte[])IV.Clone()), null);
      return aesCipher.Decrypt(cipherText);
    }
  }
}
