/*
 * Writes named string values under a fixed key in the current user's registry. CreateSubKey
 * creates the key if it is missing, and a repeated name overwrites its value.
 */
using Microsoft.Win32;

namespace meeticMailing
{
    class Register
    {
        private const string _keyName = @"Software\meeticMailing";

        public void Write(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_keyName))
            {
                key.SetValue(name, value);
            }
        }
    }
}
