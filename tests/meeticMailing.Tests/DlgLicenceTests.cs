/*
 * Checks that five idiomStrings properties are non-empty and that Register.Write stores a value
 * that can be read back under the program's key. It then deletes that value, so the key stays but
 * the test entry does not.
 */
using meeticMailing;
using meeticMailing.Idioms;
using Microsoft.Win32;
using Xunit;

namespace meeticMailing.Tests
{
    public class DlgLicenceTests
    {
        [Fact]
        public void IdiomStrings_ResolveFromEmbeddedResources()
        {
            Assert.NotEmpty(idiomStrings.TitleDlgGenerarteLicense);
            Assert.NotEmpty(idiomStrings.labelEmail);
            Assert.NotEmpty(idiomStrings.labelCodeActivation);
            Assert.NotEmpty(idiomStrings.bttnGenerate);
            Assert.NotEmpty(idiomStrings.InfoAboutGeneration);
        }

        [Fact]
        public void RegisterWrite_StoresValueUnderProgramKey()
        {
            new Register().Write("test", "ABCD1234");

            // The key is opened writable so DeleteValue can remove the test entry. If Write had
            // not created the key, key would be null and the test would fail on GetValue.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\meeticMailing", true))
            {
                Assert.Equal("ABCD1234", key.GetValue("test"));
                key.DeleteValue("test");
            }
        }
    }
}
