/*
 * Encrypts and decrypts with AES (Rijndael) in ECB mode with PKCS7 padding, keyed by the UTF-8
 * bytes of a string. The byte overloads work on raw arrays. The string overloads encrypt UTF-8
 * text to Base64 and decrypt Base64 back to UTF-8 text. Each call builds its own cipher and
 * transform, so calls share no state.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public static class AESTool
{
	//使用加密
	public static byte[] Encrypt_AES(string strAesKey, byte[] toEncryptArray){
        // Empty input is returned as is, with no padding block added.
        if (toEncryptArray.Length < 1) return toEncryptArray;
        // The key must be 16, 24 or 32 bytes once UTF-8 encoded, or setting Key throws; for
        // example, a 16-character ASCII string gives a 128-bit key.
        byte[] rk = Encoding.UTF8.GetBytes(strAesKey);
        
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = rk;
        // ECB takes no IV, so decrypting only needs the same key string, and identical inputs
        // always encrypt to identical outputs.
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateEncryptor();
        // PKCS7 always adds 1 to 16 bytes, so a 20-byte input becomes 32 bytes of ciphertext and a
        // 16-byte input also becomes 32.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        cTransform.Dispose();
        return resultArray;

    }
	
	public static string Encrypt_AES(string strAesKey, string str){
        // Null or empty strings are returned unchanged rather than encrypted.
        if (String.IsNullOrEmpty(str)) return str;
        byte[] rk = Encoding.UTF8.GetBytes(strAesKey);
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = rk;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        cTransform.Dispose();
        // Base64 turns the ciphertext into text; the string Decrypt_AES reverses this step first.
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }
	
	public static byte[] Decrypt_AES(string strAesKey, byte[] toEncryptArray){
            if (toEncryptArray.Length < 1) return toEncryptArray;
            byte[] rk = Encoding.UTF8.GetBytes(strAesKey);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = rk;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            cTransform.Dispose();
            return resultArray;

    }
	
	public static string Decrypt_AES(string strAesKey, string str){
            if (String.IsNullOrEmpty(str)) return str;
            byte[] rk = Encoding.UTF8.GetBytes(strAesKey);
            // Throws FormatException if str is not valid Base64.
            byte[] toEncryptArray = Convert.FromBase64String(str);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = rk;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateDecryptor();
            // A wrong key or altered ciphertext usually fails the padding check here and throws
            // CryptographicException.
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            cTransform.Dispose();
            return Encoding.UTF8.GetString(resultArray);
    }
	
}
