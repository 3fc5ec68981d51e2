using UnityEngine;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Base64 text wrapping TripleDES in ECB mode with PKCS7 padding. Decrypt needs the same key string
/// that Encrypt used.
/// </summary>
public static class magicMashroom
{

    /// <summary>
    /// Encrypts the specified input string.
    /// </summary>
    /// <param name="input">The input string.</param>
    /// <param name="key">The key.</param>
    /// <returns>
    /// The encrypted text.
    /// </returns>
    public static string Encrypt(string input, string key)
    {
        byte[] inputArray = UTF8Encoding.UTF8.GetBytes(input);
        TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
        // The key is the UTF-8 bytes of key, so it must come to 16 or 24 bytes or the setter
        // throws. Non-ASCII characters take more than one byte.
        tripleDES.Key = UTF8Encoding.UTF8.GetBytes(key);
        // ECB uses no IV, so the same input and key always give the same output.
        tripleDES.Mode = CipherMode.ECB;
        tripleDES.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = tripleDES.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
        // Clear releases the provider, so it is not reused after one transform.
        tripleDES.Clear();
        return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    /// <summary>
    /// Decrypts the specified input string.
    /// </summary>
    /// <param name="input">The input string.</param>
    /// <param name="key">The key.</param>
    /// <returns>
    /// The decrypted text.
    /// </returns>
    public static string Decrypt(string input, string key)
    {
        // Throws FormatException on input that is not Base64. A wrong key usually fails the
        // padding check with a CryptographicException.
        byte[] inputArray = System.Convert.FromBase64String(input);
        TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
        tripleDES.Key = UTF8Encoding.UTF8.GetBytes(key);
        tripleDES.Mode = CipherMode.ECB;
        tripleDES.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = tripleDES.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
        tripleDES.Clear();
        return UTF8Encoding.UTF8.GetString(resultArray);
    }
}
