using System;
using System.Security.Cryptography;
using System.Text;

using Sollemex.CLib;
using Sollemex.Utils;

namespace Sollemex.CLib
{
	public enum HashType
	{
		MD5
	}
}

namespace Sollemex.CLibBase
{
	/// <summary>
	/// Hash, key and encryption helpers for the owner/trace marker (plain; there is no decrypting counterpart here).
	/// </summary>
	public static class CUtils
	{
		/// <summary>Hash of the text as hex digits (MD5: 32 digits).</summary>
		public static string Ch(string text, HashType hashType)
		{
			byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
			{
				sb.Append(b.ToString("X2"));
			}
			return sb.ToString();
		}

		/// <summary>The cipher key (password) made from a hash string.</summary>
		public static string Gbck(string hashCode)
		{
			using (SHA256 sha = SHA256.Create())
			{
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(hashCode ?? "")));
			}
		}

		/// <summary>Encrypts the text with the key: EcdcUtil's cipher keyed by the password.</summary>
		public static string Ec(string text, string key)
		{
			return new EcdcUtil(key).Ec(text);
		}

		/// <summary>A key string made from a number.</summary>
		public static string KNP(int number)
		{
			return Ch(number.ToString(), HashType.MD5).Substring(0, 16);
		}
	}
}
