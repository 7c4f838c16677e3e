/*
 * Builds RijndaelManaged providers whose settings come from ConstantPool, runs text or bytes
 * through their transforms, and turns the output into strings; one method uses RSA instead. Each
 * method creates its own provider, so calls share no state. Failures inside the try blocks are
 * handed to the same InstanceHolder1213/InstanceHolder78 pair and end in a fallback that differs
 * by method: string.Empty, StringHolder.Text or null. The two WithIv methods turn the key string
 * into one buffer by identical steps, so the same key string yields the same buffer in both.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace ApiClient
{
	public static class CryptoHelper
	{
		/// <summary>
		/// Settings are applied to a new provider, and the provider is returned without being
		/// disposed, so the caller owns it and must dispose it.
		/// </summary>
		public static RijndaelManaged CreateRijndael()
		{
			RijndaelManaged rijndaelManaged = InstanceHolder007.InvokeStatic();
			DefaultHolder29.Invoke(rijndaelManaged, ConstantPool.GetInt(6080));
			InstanceHolder38.Invoke(rijndaelManaged, ConstantPool.GetInt(6084));
			RijndaelCipherMode.Invoke(rijndaelManaged, (CipherMode)ConstantPool.GetInt(6088));
			RijndaelPaddingMode.Invoke(rijndaelManaged, (PaddingMode)ConstantPool.GetInt(6092));
			RijndaelIvBytes.Invoke(rijndaelManaged, ByteArrayFactory.Create(ConstantPool.GetInt(6096)));
			SingletonHolder020.Invoke(rijndaelManaged);
			return rijndaelManaged;
		}

		/// <summary>
		/// Null data or key throws before the try block, so those exceptions reach the caller; any
		/// later failure is reported and becomes string.Empty.
		/// </summary>
		public static string DecryptBytes(byte[] data, byte[] key)
		{
			if (data == null)
			{
				throw ExceptionFactory.InvokeStatic(StringResources.GetString(9397));
			}
			if (key == null)
			{
				throw ExceptionFactory.InvokeStatic(StringResources.GetString(9416));
			}
			try
			{
				RijndaelManaged rijndaelManaged = InstanceHolder007.InvokeStatic();
				DefaultHolder29.Invoke(rijndaelManaged, ConstantPool.GetInt(6100));
				InstanceHolder38.Invoke(rijndaelManaged, ConstantPool.GetInt(6104));
				RijndaelCipherMode.Invoke(rijndaelManaged, (CipherMode)ConstantPool.GetInt(6108));
				RijndaelPaddingMode.Invoke(rijndaelManaged, (PaddingMode)ConstantPool.GetInt(6112));
				// The key bytes are passed as given, unlike the WithIv methods, which copy the key
				// into a fixed-size buffer first.
				DefaultHolder10.Invoke(rijndaelManaged, key);
				RijndaelIvBytes.Invoke(rijndaelManaged, ByteArrayFactory.Create(ConstantPool.GetInt(6116)));
				// The using disposes the provider once the result is produced, on the return path
				// as well.
				using (RijndaelManaged rijndaelManaged2 = rijndaelManaged)
				{
					// The transform is built from values read back from the provider, so it uses
					// whatever the preceding setters left in place.
					ICryptoTransform cryptoTransform = InstanceHolder702.Invoke(rijndaelManaged2, InstanceHolder382.Invoke(rijndaelManaged2), RijndaelIvGetter.Invoke(rijndaelManaged2));
					byte[] array = ByteHolder47.Data;
					using (MemoryStream memoryStream = InstanceHolder136.InvokeStatic())
					{
						using (CryptoStream cryptoStream = InstanceHolder028.InvokeStatic(memoryStream, cryptoTransform, (CryptoStreamMode)ConstantPool.GetInt(6120)))
						{
							InstanceHolder027.Invoke(cryptoStream, data, ConstantPool.GetInt(6124), (int)ByteArrayLengthReader.GetLength(data));
						}
						// The memory stream is read only after the inner using has closed the
						// CryptoStream, which writes the final padded block; reading earlier could
						// miss it.
						array = DefaultHolder33.Invoke(memoryStream);
					}
					// The output goes through Base64Encoder rather than the SingletonHolder002
					// conversion that the encrypt methods use.
					return Base64Encoder.InvokeStatic(array);
				}
			}
			catch (Exception ex)
			{
				InstanceHolder1213.Invoke(InstanceHolder78.InvokeStatic(), ex);
			}
			return string.Empty;
		}

		/// <summary>
		/// Both strings go through the same DefaultHolder52 conversion before DecryptBytes does the
		/// work, so its fallback applies here too.
		/// </summary>
		public static string DecryptString(string data, string key)
		{
			byte[] dataBytes = DefaultHolder52.Invoke(InstanceHolder1023.InvokeStatic(), data);
			byte[] keyBytes = DefaultHolder52.Invoke(InstanceHolder1023.InvokeStatic(), key);
			return DecryptBytes(dataBytes, keyBytes);
		}

		public static string EncryptString(string plainText, string key)
		{
			string result;
			try
			{
				RijndaelManaged rijndaelManaged = InstanceHolder007.InvokeStatic();
				DefaultHolder29.Invoke(rijndaelManaged, ConstantPool.GetInt(6128));
				InstanceHolder38.Invoke(rijndaelManaged, ConstantPool.GetInt(6132));
				RijndaelCipherMode.Invoke(rijndaelManaged, (CipherMode)ConstantPool.GetInt(6136));
				RijndaelPaddingMode.Invoke(rijndaelManaged, (PaddingMode)ConstantPool.GetInt(6140));
				// Unlike in DecryptBytes, the key arrives as a string and is converted here with
				// DefaultHolder52.
				DefaultHolder10.Invoke(rijndaelManaged, DefaultHolder52.Invoke(InstanceHolder1023.InvokeStatic(), key));
				RijndaelIvBytes.Invoke(rijndaelManaged, ByteArrayFactory.Create(ConstantPool.GetInt(6144)));
				ICryptoTransform cryptoTransform = EncryptorFactory.Invoke(rijndaelManaged);
				byte[] array = ByteHolder47.Data;
				using (MemoryStream memoryStream = InstanceHolder136.InvokeStatic())
				{
					using (CryptoStream cryptoStream = InstanceHolder028.InvokeStatic(memoryStream, cryptoTransform, (CryptoStreamMode)ConstantPool.GetInt(6148)))
					{
						// The plain text uses SingletonHolder27, which is a different conversion
						// from the one applied to the key.
						byte[] array2 = SingletonHolder27.InvokeStatic(plainText);
						InstanceHolder027.Invoke(cryptoStream, array2, ConstantPool.GetInt(6152), (int)ByteArrayLengthReader.GetLength(array2));
					}
					array = DefaultHolder33.Invoke(memoryStream);
				}
				result = SingletonHolder002.Invoke(InstanceHolder1023.InvokeStatic(), array);
			}
			catch (Exception ex)
			{
				InstanceHolder1213.Invoke(InstanceHolder78.InvokeStatic(), ex);
				// On failure the result is StringHolder.Text, not the string.Empty that
				// DecryptBytes returns.
				result = StringHolder.Text;
			}
			return result;
		}

		public static string EncryptWithIv(string plainText, string key)
		{
			string result;
			try
			{
				RijndaelManaged rijndaelManaged = InstanceHolder007.InvokeStatic();
				RijndaelCipherMode.Invoke(rijndaelManaged, (CipherMode)ConstantPool.GetInt(6156));
				RijndaelPaddingMode.Invoke(rijndaelManaged, (PaddingMode)ConstantPool.GetInt(6160));
				DefaultHolder29.Invoke(rijndaelManaged, ConstantPool.GetInt(6164));
				InstanceHolder38.Invoke(rijndaelManaged, ConstantPool.GetInt(6168));
				byte[] array = SingletonHolder27.InvokeStatic(plainText);
				byte[] bytes = DefaultHolder52.Invoke(InstanceHolder1023.InvokeStatic(), key);
				// The key bytes are copied into this buffer, and its length sets how many of them
				// count.
				byte[] array2 = ByteArrayFactory.Create(ConstantPool.GetInt(6172));
				int num = bytes.Length;
				// Clamping keeps the count passed to InstanceHolder04 within the buffer: with a
				// 10-byte buffer, a 14-byte key gives a count of 10 and its last 4 bytes are
				// ignored, while a shorter key passes its full length.
				if (num > (int)ByteArrayLengthReader.GetLength(array2))
				{
					num = (int)ByteArrayLengthReader.GetLength(array2);
				}
				InstanceHolder04.InvokeStatic(bytes, array2, num);
				DefaultHolder10.Invoke(rijndaelManaged, array2);
				// The same buffer goes to both DefaultHolder10 and RijndaelIvBytes, so the IV
				// depends only on the key string.
				RijndaelIvBytes.Invoke(rijndaelManaged, array2);
				// The whole plain text is transformed in one SingletonHolder048 call instead of
				// through a stream.
				byte[] bytes2 = SingletonHolder048.Invoke(EncryptorFactory.Invoke(rijndaelManaged), array, ConstantPool.GetInt(6176), (int)ByteArrayLengthReader.GetLength(array));
				result = SingletonHolder002.Invoke(InstanceHolder1023.InvokeStatic(), bytes2);
			}
			catch (Exception ex)
			{
				InstanceHolder1213.Invoke(InstanceHolder78.InvokeStatic(), ex);
				result = StringHolder.Text;
			}
			return result;
		}

		public static string DecryptWithIv(string cipherText, string key)
		{
			string result;
			try
			{
				RijndaelManaged rijndaelManaged = InstanceHolder007.InvokeStatic();
				RijndaelCipherMode.Invoke(rijndaelManaged, (CipherMode)ConstantPool.GetInt(6180));
				RijndaelPaddingMode.Invoke(rijndaelManaged, (PaddingMode)ConstantPool.GetInt(6184));
				DefaultHolder29.Invoke(rijndaelManaged, ConstantPool.GetInt(6188));
				InstanceHolder38.Invoke(rijndaelManaged, ConstantPool.GetInt(6192));
				byte[] bytes = DefaultHolder52.Invoke(InstanceHolder1023.InvokeStatic(), key);
				// These are the same steps as in EncryptWithIv: copy at most the buffer's length
				// of key bytes, then hand the buffer to both setters.
				byte[] array = ByteArrayFactory.Create(ConstantPool.GetInt(6196));
				int num = bytes.Length;
				if (num > (int)ByteArrayLengthReader.GetLength(array))
				{
					num = (int)ByteArrayLengthReader.GetLength(array);
				}
				InstanceHolder04.InvokeStatic(bytes, array, num);
				DefaultHolder10.Invoke(rijndaelManaged, array);
				RijndaelIvBytes.Invoke(rijndaelManaged, array);
				ICryptoTransform cryptoTransform = DecryptorFactory.Invoke(rijndaelManaged);
				byte[] bytes2 = DefaultHolder52.Invoke(InstanceHolder1023.InvokeStatic(), cipherText);
				// The cipher text is converted with DefaultHolder52, the same conversion used for
				// the key, and the transform output passes through Base64Encoder.
				result = Base64Encoder.InvokeStatic(SingletonHolder048.Invoke(cryptoTransform, bytes2, ConstantPool.GetInt(6200), (int)ByteArrayLengthReader.GetLength(bytes2)));
			}
			catch (Exception ex)
			{
				InstanceHolder1213.Invoke(InstanceHolder78.InvokeStatic(), ex);
				result = StringHolder.Text;
			}
			return result;
		}

		public static string RsaEncrypt(string plainText, string publicKeyXml)
		{
			try
			{
				RSACryptoServiceProvider rsacryptoServiceProvider = RsaProviderFactory.InvokeStatic(ConstantPool.GetInt(6204));
				DefaultHolder48.Invoke(rsacryptoServiceProvider, publicKeyXml);
				// The boolean argument is true only when the pool value is nonzero.
				byte[] encrypted = InstanceHolder003.Invoke(rsacryptoServiceProvider, SingletonHolder27.InvokeStatic(plainText), ConstantPool.GetInt(6208) != 0);
				return SingletonHolder002.Invoke(InstanceHolder1023.InvokeStatic(), encrypted);
			}
			catch (Exception ex)
			{
				InstanceHolder1213.Invoke(InstanceHolder78.InvokeStatic(), ex);
			}
			// This is reached only after a caught failure, so callers must expect null.
			return null;
		}
	}
}
