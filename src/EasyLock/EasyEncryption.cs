/*
 * Checks a licence. CheckActivation reads a user code and an active code from the first row of
 * adm_payment and hands them to CheckCode. CheckCode decrypts the active code with the instance
 * key and tests its four underscore-separated fields against this machine's code, the user code
 * and today's date. Any result other than OK opens an ActivationForm, in Extension mode when only
 * the end date has passed and in Activation mode otherwise. EncryptStringAES and DecryptStringAES
 * both get their cipher from CreateAes, so a code decrypts only under the secret it was made with;
 * the IV travels in front of the cipher text.
 */
using System;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EasyLock
{
    /// <summary>
    /// The licence lock. An active code is EncryptStringAES of
    /// "systemCode_userCode_startDate_endDate" (dates as yyyy-MM-dd) under the lock's key.
    /// </summary>
    public class EasyEncryption
    {
        /// <summary>
        /// The salt is part of the key derivation, so changing it makes every stored active code
        /// fail to decrypt.
        /// </summary>
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("EasyLock.Salt");

        /// <summary>
        /// The secret under which CheckCode decrypts active codes.
        /// </summary>
        private readonly string key;

        /// <summary>
        /// Passed on unchanged to the activation window.
        /// </summary>
        private readonly string softwareName;

        public EasyEncryption(string key, string softwareName)
        {
            this.key = key;
            this.softwareName = softwareName;
        }

        /// <summary>
        /// The stored user code, which Extension mode keeps fixed.
        /// </summary>
        public string CustomerCode { get; private set; }

        /// <summary>
        /// True when the codes stored in adm_payment are valid; otherwise shows the activation
        /// window and returns false.
        /// </summary>
        public bool CheckActivation(OleDbConnection connection)
        {
            string userCode = "";
            string activeCode = "";
            try
            {
                // Only the first row is read. If the table, the row or the connection is missing,
                // both codes stay empty, and CheckCode reports an empty active code as
                // ActiveError.
                connection.Open();
                OleDbDataReader reader = new OleDbCommand("SELECT NewCodeEmailSendStatus, ConfirmCode_Status FROM adm_payment", connection).ExecuteReader();
                if (reader.Read())
                {
                    userCode = Convert.ToString(reader[0]);
                    activeCode = Convert.ToString(reader[1]);
                }
                reader.Close();
            }
            catch (Exception)
            {
                // A database that cannot be read counts as nothing stored.
            }
            finally
            {
                // This runs even when Open failed, so the connection handed to the form below is
                // closed either way.
                connection.Close();
            }
            CodeValidator result = CheckCode(activeCode, userCode);
            if (result == CodeValidator.OK)
            {
                return true;
            }
            // Every failure except EndDateError asks for a new activation. Only an expired code
            // keeps the stored user code, which the form can read through CustomerCode.
            ActivationType type = ActivationType.Activation;
            if (result == CodeValidator.EndDateError)
            {
                type = ActivationType.Extension;
                CustomerCode = userCode;
            }
            // ShowDialog blocks until the window closes, and the method then returns false
            // whatever happened there. A successful activation therefore counts only on a later
            // call.
            using (ActivationForm form = new ActivationForm(type, this, connection, softwareName))
            {
                form.ShowDialog();
            }
            return false;
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure decides the result. For example, a
        /// code whose end date has passed but that was made for another machine gives SystemError,
        /// not EndDateError.
        /// </summary>
        internal CodeValidator CheckCode(string activeCode, string userCode)
        {
            string[] parts;
            try
            {
                // Text that is not Base64, a value shorter than the IV, or a wrong key that breaks
                // the padding throws here. A wrong key that happens to pass the padding yields
                // text that fails the format check below.
                parts = DecryptStringAES(activeCode, key).Split('_');
            }
            catch (Exception)
            {
                return CodeValidator.ActiveError;
            }
            DateTime startDate;
            DateTime endDate;
            // The code needs exactly four fields, so a user code containing '_' splits into five
            // and fails. A month or day without its leading zero also fails.
            if (parts.Length != 4
                || !DateTime.TryParseExact(parts[2], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out startDate)
                || !DateTime.TryParseExact(parts[3], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out endDate))
            {
                return CodeValidator.ActiveError;
            }
            if (parts[0] != GetSystemCode())
            {
                return CodeValidator.SystemError;
            }
            if (parts[1] != userCode)
            {
                return CodeValidator.CustomerError;
            }
            // The parsed dates and Today are both at midnight, so the start day and the end day
            // are themselves valid.
            if (DateTime.Today < startDate)
            {
                return CodeValidator.DateError;
            }
            if (DateTime.Today > endDate)
            {
                return CodeValidator.EndDateError;
            }
            return CodeValidator.OK;
        }

        /// <summary>
        /// This machine's code, from its name and processor count.
        /// </summary>
        public static string GetSystemCode()
        {
            // Only the first 8 of the 16 hash bytes are kept. They give 16 hex digits, printed as
            // four hyphen-joined groups of four. Renaming the machine or changing its processor
            // count changes this code, and stored codes then fail with SystemError.
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.ProcessorCount));
                string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
                return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
            }
        }

        /// <summary>
        /// AES under a key derived from sharedSecret; Base64 of the IV followed by the cipher text.
        /// </summary>
        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            // Aes.Create gives each call a new random IV, so the same text encrypts differently
            // each time. The IV is written in plain form first so that decryption can find it.
            using (Aes aes = CreateAes(sharedSecret))
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(aes.IV, 0, aes.IV.Length);
                // Disposing the CryptoStream writes the final padded block. ToArray must therefore
                // come after this block, and it still works on the closed MemoryStream.
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(plainText);
                    crypto.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        private static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            // The first IV.Length bytes (16 for AES) are the IV and the rest is cipher text.
            byte[] cipher = Convert.FromBase64String(cipherText);
            using (Aes aes = CreateAes(sharedSecret))
            {
                byte[] iv = new byte[aes.IV.Length];
                Array.Copy(cipher, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // TransformFinalBlock strips the padding and throws when it is invalid, which
                    // CheckCode counts as ActiveError.
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, iv.Length, cipher.Length - iv.Length));
                }
            }
        }

        private static Aes CreateAes(string sharedSecret)
        {
            Aes aes = Aes.Create();
            // KeySize defaults to 256 bits, so 32 bytes are derived. The same secret and salt
            // always give the same key, which is what lets encryption and decryption meet.
            aes.Key = new Rfc2898DeriveBytes(sharedSecret, Salt).GetBytes(aes.KeySize / 8);
            return aes;
        }
    }
}
