/*
 * Creates and checks a machine-bound licence: the user's email is encrypted with a key built from
 * a password followed by a hard-disk signature read through WMI, and the Base64 result is the
 * licence. WriteKey stores email, password and licence as three lines. IsGrantedFromFile reads
 * them back, takes the serial from the current machine, and lets IsGranted recompute and compare
 * the licence text. encrypt and EncryptIt use Rijndael in ECB mode with zero padding and Base64
 * output; DecryptText and DecryptIt reverse that form. The two _AES helpers are a separate
 * byte-array pair that keeps the cipher's default mode and padding.
 */
using System;
using mshtml;
using System.IO;
using System.Text;
using System.Windows;
using System.Security.Cryptography;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace meeticMailing
{
    /// <summary>
    /// Has no fields; every method works only from its arguments, the licence file and WMI.
    /// </summary>
    class GrantLicence
    {
        public GrantLicence()
        {

        }

        /// <summary>
        /// Writes the lines in the order IsGrantedFromFile reads them: email, password, then
        /// encrypted email. A later check matches only if it uses the same serial, and
        /// IsGrantedFromFile always uses GetSerialHardDisk. StreamWriter(path) overwrites an
        /// existing file.
        /// </summary>
        public void WriteKey(string file, string email, string password, string serial)
        {
            // The order of concatenation is part of the key: password "ab" with serial "123" gives
            // key text "ab123", and IsGranted builds it the same way.
            var keySerial = password + serial;
            string plain = string.Format("{0}", email);

            string encrypted = encrypt(plain, keySerial);
            StreamWriter sw = new StreamWriter(file);
            sw.WriteLine(email);
            sw.WriteLine(password);
            sw.WriteLine(encrypted);
            sw.Close();
        }

        /// <summary>
        /// Public wrapper over encrypt. pwd is used directly as key text, so its bytes must add up
        /// to a valid Rijndael key size (16, 24 or 32), or the cipher throws.
        /// </summary>
        public string EncryptText(string text, string pwd)
        {
            string text1 = encrypt(text, pwd);
            return text1;
        }

        /// <summary>
        /// Reverses encrypt's output form. It restores any trailing '=' padding that may have been
        /// stripped from the Base64 text, then decodes and decrypts it with pwd's bytes as the key.
        /// </summary>
        public string DecryptText(string encryptText, string pwd)
        {
            // Key bytes come from the same default encoding that encrypt uses, so the same key
            // text gives the same key on the same machine.
            Encoding latin = Encoding.Default;

            // Base64 length must be a multiple of 4. A 22-character input has mod4 = 2, so two '='
            // are appended to reach 24.
            int mod4 = encryptText.Length % 4;
            if (mod4 > 0)
            {
                encryptText += new string('=', 4 - mod4);
            }
            byte[] key = latin.GetBytes(pwd);
            byte[] IV = latin.GetBytes("HE7Ay1NcDxOpWJAsKGkNAA");

            string roundtrip = DecryptIt(encryptText, key, IV);
            return roundtrip;
        }

        /// <summary>
        /// Turns the key text into raw bytes and hands off to EncryptIt, which returns Base64. The
        /// key text must therefore encode to 16, 24 or 32 bytes.
        /// </summary>
        private string encrypt(string plainText, string pwd)
        {
            Encoding latin = Encoding.Default;

            byte[] key = latin.GetBytes(pwd);
            byte[] IV = latin.GetBytes("1234");


            string original = plainText;

            string roundtrip = EncryptIt(original, key, IV);
            return roundtrip;

        }

        /// <summary>
        /// ECB with zero padding makes the output depend only on the input and the key. Equal input
        /// therefore always gives equal Base64 text, which is what IsGranted's string comparison
        /// relies on. Zero padding fills the last 16-byte block, so a 20-byte UTF-8 email becomes
        /// 32 bytes, or 44 Base64 characters.
        /// </summary>
        static private string EncryptIt(string s, byte[] key, byte[] IV)
        {
            string Base64Encrypted;
            using (RijndaelManaged rijndaelCipher = new RijndaelManaged())
            {
                rijndaelCipher.Mode = CipherMode.ECB;
                rijndaelCipher.Padding = PaddingMode.Zeros;

                using (MemoryStream ms = new MemoryStream())
                {

                    // The writer, crypto stream and transform are disposed before ms is read.
                    // Disposing the CryptoStream flushes the final padded block. ToArray still
                    // works after the chain has closed ms.
                    using (ICryptoTransform transform =
                        rijndaelCipher.CreateEncryptor(key, IV))
                    using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                    using (StreamWriter sw = new StreamWriter(cs))
                        sw.Write(s);


                    Base64Encrypted = Convert.ToBase64String(ms.ToArray());
                }
                rijndaelCipher.Clear();
            }

            return Base64Encrypted;

        }
        /// <summary>
        /// Runs a WMI query over all Win32_DiskDrive entries and returns, as text, the Signature of
        /// the first disk that has a non-null one. It returns null when no disk reports a
        /// signature. This value is the machine-specific half of the licence key.
        /// </summary>
        public string GetSerialHardDisk()
        {
            string drive = "C";

            if (drive == "" || drive == null)
            {
                drive = "C";
            }


            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            System.Management.ManagementObjectCollection disks = searcher.Get();
            string pwd = null;
            bool signatureFound = false;
            // The break leaves only the property loop. signatureFound stops later disks from
            // overwriting the first match while the outer loop keeps running.
            foreach (System.Management.ManagementObject disk in disks)
            {
                foreach (System.Management.PropertyData pd in disk.Properties)
                {
                    if ((signatureFound == false) && pd.Name == "Signature" && pd.Value != null)
                    {
                        pwd = pd.Value.ToString();
                        signatureFound = true;
                        break;
                    }
                }
            }

            return pwd;
        }
        /// <summary>
        /// Recomputes the licence the same way WriteKey does and compares it by ordinal string
        /// equality. Any change in email, password, serial or the licence text's casing gives
        /// false. A null serial concatenates as empty, so the key is then the password alone.
        /// encrypt can still throw if the key text has an unusable length.
        /// </summary>
        public bool IsGranted(string eMail, string pwd, string serial, string licenceFromUser)
        {
            bool bGranted = false;
            var keySerial = pwd + serial;
            string plain = string.Format("{0}", eMail);

            string encrypted = encrypt(plain, keySerial);

            if (encrypted == licenceFromUser)
            {
                bGranted = true;
            }
            return bGranted;
        }

        /// <summary>
        /// Reads email, password and licence in the order WriteKey wrote them, and pairs them with
        /// the current machine's serial. A licence file moved to a machine whose disk signature
        /// differs therefore fails. A missing file throws from the StreamReader constructor, and
        /// missing lines come back null.
        /// </summary>
        public bool IsGrantedFromFile(string licenceFile)
        {
            bool bGranted = false;
            StreamReader sr = new StreamReader(licenceFile);
            string email = sr.ReadLine();
            string pwd = sr.ReadLine();
            string serial = GetSerialHardDisk();
            string licence = sr.ReadLine();
            var keySerial = pwd + serial;
            if (IsGranted(email, pwd, serial, licence) == true)
            {
                bGranted = true;
            }
            return bGranted;
        }


        /// <summary>
        /// Byte-array variant that keeps RijndaelManaged's defaults (CBC mode, PKCS7 padding) with
        /// the given key and IV. It rejects null or empty arguments up front and returns raw bytes
        /// rather than Base64.
        /// </summary>
        static byte[] encryptStringToBytes_AES(string plainText, byte[] Key, byte[] IV)
        {
            // Check arguments. 
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (Key == null || Key.Length <= 0) 
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("IV");
            byte[] encrypted;
            // Create an RijndaelManaged object 
            // with the specified key and IV.
            using (RijndaelManaged rijAlg = new RijndaelManaged())
            {
                rijAlg.Key = Key;
                rijAlg.IV = IV;

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for encryption. 
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        //Write all data to the stream.
                        swEncrypt.Write(plainText);
                    
                    // Read only after the writer and crypto stream are disposed, so the final
                    // padded block is included.
                    encrypted = msEncrypt.ToArray();
                }
            }
            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }
        /// <summary>
        /// Mirror of EncryptIt: Base64-decodes the input, decrypts it with ECB and zero padding,
        /// and reads the bytes back as text. Zero padding is not removed on decryption, so the
        /// returned string can end with '\0' characters. Text that is not valid Base64 throws
        /// FormatException.
        /// </summary>
        static private string DecryptIt(string s, byte[] key, byte[] IV)
        {
            string Base64Decrypted;
            using (RijndaelManaged rijndaelCipher = new RijndaelManaged())
            {
                rijndaelCipher.Mode = CipherMode.ECB;
                rijndaelCipher.Padding = PaddingMode.Zeros;
                 
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(s)))
                {
                    using (ICryptoTransform transform =
                        rijndaelCipher.CreateDecryptor(key, IV))
                    using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Read))
                    using (StreamReader sr = new StreamReader(cs))
                        Base64Decrypted = sr.ReadToEnd();
                }
                rijndaelCipher.Clear();
            }

            return Base64Decrypted;
        }
        /// <summary>
        /// Inverse of encryptStringToBytes_AES with the same default CBC and PKCS7 settings. A
        /// wrong key or IV usually surfaces as a CryptographicException when the padding is
        /// checked. The finally clears the cipher even when decryption throws.
        /// </summary>
        static string decryptStringFromBytes_AES(byte[] cipherText, byte[] Key, byte[] IV)
        {
            // Check arguments. 
            if (cipherText == null || cipherText.Length <= 0)
                throw new ArgumentNullException("cipherText");
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("IV");

            // Decrypt the bytes from a memory stream.

            // Declare the RijndaelManaged object 
            // used to decrypt the data.
            RijndaelManaged rijAlg = null;

            // Declare the string used to hold 
            // the decrypted text.
            string plaintext = null;

            try
            {
                // Create a RijndaelManaged object 
                // with the specified key and IV.
                rijAlg = new RijndaelManaged();
                
                rijAlg.Key = Key;
                rijAlg.IV = IV;

                // Create a decryptor to perform the stream transform.
                ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for decryption. 

                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    // Read the decrypted bytes from the decrypting stream and place them in a string.
                    plaintext = srDecrypt.ReadToEnd();
                
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (rijAlg != null)
                    rijAlg.Clear();
            }

            return plaintext;

        }
    }

}
