/*
 * Turns a UTF-8 string into Base64 AES ciphertext and back. Both directions build their Aes
 * through CreateAes from the key string alone, so text encrypted with one key string decrypts only
 * with that same string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

// 한 줄 문자열 AES 암호화 (테이블, 퀘스트 저장 파일)
public class CryptUtil
{
	private static UTF8Encoding encoding = new UTF8Encoding();

	public static string AESEncryptString(string text, string key)
	{
		byte[] plain = encoding.GetBytes(text);

		using (Aes aes = CreateAes(key))
		using (ICryptoTransform cTransform = aes.CreateEncryptor())
		{
			byte[] resultArray = cTransform.TransformFinalBlock(plain, 0, plain.Length);
			return Convert.ToBase64String(resultArray);
		}
	}

	public static string AESDecryptString(string text, string key)
	{
		// Trim removes surrounding whitespace, such as a trailing newline read from a file, before
		// Base64 decoding.
		byte[] cipher = Convert.FromBase64String(text.Trim());

		using (Aes aes = CreateAes(key))
		using (ICryptoTransform cTransform = aes.CreateDecryptor())
		{
			byte[] resultArray = cTransform.TransformFinalBlock(cipher, 0, cipher.Length);
			return encoding.GetString(resultArray);
		}
	}

	// 키 문자열로 AES-256 키와 IV 를 만든다 (같은 키, 같은 줄이면 같은 결과)
	private static Aes CreateAes(string key)
	{
		byte[] keyArray = SHA256.HashData(encoding.GetBytes(key));
		// SHA-256 gives the 32-byte AES-256 key, and MD5 of that key gives the 16-byte IV that one
		// AES block needs.
		byte[] ivArray = MD5.HashData(keyArray);

		Aes aes = Aes.Create();
		aes.Key = keyArray;
		aes.IV = ivArray;
		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;
		return aes;
	}
}
