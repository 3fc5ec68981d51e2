/*
 * Encrypts UTF-8 text to AES-256 CBC bytes with PKCS7 padding, and decrypts them back. Both static
 * methods build identical key and IV arrays, so decrypt inverts encrypt. byteToString only decodes
 * UTF-8 and does no decryption.
 */
using System.Security.Cryptography;
using System.Text;



public class Aes
{
	public Aes()
	{
	}

	public static byte[] encrypt(string stringToEncrypt)
	{
		RijndaelManaged aes = new RijndaelManaged();

		aes.KeySize = 256;
		aes.BlockSize = 128;

		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;

		byte[] IV = new byte[16];
		byte[] key = new byte[32];

		aes.IV = IV;
		aes.Key = key;

		// Convert string to byte array
		byte[] src = Encoding.UTF8.GetBytes(stringToEncrypt);


		// encryption
		ICryptoTransform encrypt = aes.CreateEncryptor();
		byte[] dest = encrypt.TransformFinalBlock(src, 0, src.Length);

		return dest;
	}

	/// <summary>
	/// A length that is not a multiple of 16 bytes or bad padding makes TransformFinalBlock throw.
	/// The exception is logged, and the method returns string.Empty, the same result as an empty
	/// message.
	/// </summary>
	public static string decrypt(byte[] stringToDecrypt)
	{
		RijndaelManaged aes = new RijndaelManaged();

		aes.KeySize = 256;
		aes.BlockSize = 128;

		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;

		byte[] IV = new byte[16];
		byte[] key = new byte[32];

		aes.IV = IV;
		aes.Key = key;

		// decryption
		ICryptoTransform decrypt = aes.CreateDecryptor();

        try
        {
            byte[] decryptedData = decrypt.TransformFinalBlock(stringToDecrypt, 0, stringToDecrypt.Length);
            return Encoding.UTF8.GetString(decryptedData);
        }
        catch (System.Exception e) 
        {
            UnityEngine.Debug.LogWarning(e);
        }

        return string.Empty;
	}

	public string byteToString(byte[] byteArrayToConvert)
	{
		return (Encoding.UTF8.GetString(byteArrayToConvert));
	}
}
