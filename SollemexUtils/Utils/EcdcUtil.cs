/*
 * Wraps a Rijndael cipher to turn strings into Base64 ciphertext and back, with byte-array forms
 * underneath. Each instance builds one encryptor and one decryptor at construction, either from
 * the class-wide key and vector or from values hashed from a password. Failures do not throw: bad
 * Base64 or a failed transform yields an empty string or array.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
   public class EcdcUtil
   {
      /// <summary>
      /// Static and shared by every instance. Reseed fills both with random bytes, so a reseeding
      /// constructor changes the key for every instance created after it. Since the arrays live
      /// only in memory, ciphertext made with a random key cannot be decrypted once the process
      /// ends.
      /// </summary>
      private static byte[] key = new byte[32];
      private static byte[] vector = new byte[16];

      private ICryptoTransform encryptor, decryptor;
      private UTF8Encoding encoder;

      public EcdcUtil(bool reseed)
      {
         if (reseed)
         {
            Reseed();
         }
         Init();
      }
      /// <summary>
      /// The password keys the cipher: the same password decrypts what it encrypted.
      /// </summary>
      public EcdcUtil(string password)
      {
         // SHA-256 gives the 32-byte key and MD5 the 16-byte vector, which matches Rijndael's
         // default 128-bit block. A null password is treated the same as an empty one.
         byte[] pwBytes = Encoding.UTF8.GetBytes(password ?? "");
         Init(SHA256.Create().ComputeHash(pwBytes), MD5.Create().ComputeHash(pwBytes));
      }
      private void Init()
      {
         Init(key, vector);
      }
      private void Init(byte[] aKey, byte[] aVector)
      {
         // Default RijndaelManaged settings apply, which are CBC mode with PKCS7 padding.
         RijndaelManaged rdel = new RijndaelManaged();
         encryptor = rdel.CreateEncryptor(aKey, aVector);
         decryptor = rdel.CreateDecryptor(aKey, aVector);
         encoder = new UTF8Encoding();
      }
      private void Reseed()
      {
         using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
         {
            rng.GetBytes(key);
            rng.GetBytes(vector);
         }
      }
      public string Ec(string unencrypted)
      {
         String toReturn = "";
         // Null or empty input returns an empty string without encrypting, and Dc of that result
         // also gives an empty string.
         if( String.IsNullOrEmpty(unencrypted) )
         {
            return toReturn;
         }

         return Convert.ToBase64String(Ec(encoder.GetBytes(unencrypted)));
      }

      public string Dc(string encrypted)
      {
         String toReturn = "";
         byte[] buffer = null;
         try
         {
            // Invalid Base64 or null input throws here and is caught, leaving buffer null.
            buffer = Convert.FromBase64String(encrypted);
         }
         catch (Exception) {}

         if( buffer == null)
         {
            return toReturn;
         }
         toReturn = encoder.GetString(Dc(buffer));
         return toReturn;
      }

      public byte[] Ec(byte[] buffer)
      {
         return Transform(buffer, encryptor);
      }

      public byte[] Dc(byte[] buffer)
      {
         return Transform(buffer, decryptor);
      }

      /// <summary>
      /// Disposing the CryptoStream flushes the final padded block. A padding or key error raised
      /// inside the using block returns an empty array instead of throwing.
      /// </summary>
      protected byte[] Transform(byte[] buffer, ICryptoTransform transform)
      {
         byte[] newBuffer = new byte[0];
         if( buffer == null)
         {
            return newBuffer;
         }
         if(buffer.Length == 0)
         {
            return newBuffer;
         }
         MemoryStream stream = new MemoryStream();
         bool errOccurred = false;
         try
         {
            using (CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Write))
            {
               cs.Write(buffer, 0, buffer.Length);
            }
         }
         catch (Exception)
         {
            errOccurred = true;
         }

         if (errOccurred)
         {
            return newBuffer;
         }
         return stream.ToArray();
      }


   }
}
