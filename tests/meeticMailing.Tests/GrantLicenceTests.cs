/*
 * Tests the GrantLicence encryption round trip, and checks that IsGranted and IsGrantedFromFile
 * refuse licences that don't match.
 */
using System.IO;
using meeticMailing;
using Xunit;

namespace meeticMailing.Tests
{
    public class GrantLicenceTests
    {
        /// <summary>
        /// This 16-character password serves as the encryption key and as the second line of the
        /// activation file.
        /// </summary>
        private const string _pwd = "0123456789abcdef";

        [Fact]
        public void DecryptText_GivesBackEncryptedTextWithZeroPadding()
        {
            GrantLicence licence = new GrantLicence();

            string encrypted = licence.EncryptText("hola mundo", _pwd);

            // The ten characters of "hola mundo" come back as sixteen, with six trailing zero
            // characters. Decryption therefore keeps the zero padding that fills a 16-character
            // block.
            Assert.Equal("hola mundo" + new string('\0', 6), licence.DecryptText(encrypted, _pwd));
            Assert.EndsWith("==", encrypted);
            // The base64 text still decrypts after its trailing '=' padding is removed.
            Assert.Equal("hola mundo" + new string('\0', 6), licence.DecryptText(encrypted.TrimEnd('='), _pwd));
        }

        [Fact]
        public void IsGranted_RefusesWrongLicence()
        {
            GrantLicence licence = new GrantLicence();
            string forOtherEmail = licence.EncryptText("otro@example.com", _pwd);

            // The two 8-character arguments joined together equal _pwd, so the email is the only
            // value that differs from the one that was encrypted.
            Assert.False(licence.IsGranted("user@example.com", "01234567", "89abcdef", forOtherEmail));
        }

        [Fact]
        public void IsGrantedFromFile_RefusesFileWrittenByActivation()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(file, new[] { "user@example.com", _pwd });

                Assert.False(new GrantLicence().IsGrantedFromFile(file));
            }
            finally
            {
                // The temporary file is deleted even when the assertion fails.
                File.Delete(file);
            }
        }
    }
}
