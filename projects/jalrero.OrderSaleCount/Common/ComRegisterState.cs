/*
 * Returns true only when the named subkey under HKEY_CLASSES_ROOT exists and its default value is
 * the path of an existing file; otherwise false.
 */
namespace jalrero.OrderSaleCount.Common
{
    using Microsoft.Win32;
    using System.IO;

    public class ComRegisterState
    {
        public static bool GetComRegisterState(string regKeyName)
        {
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(regKeyName);
            if (key != null)
            {
                object path = key.GetValue(null);
                if ((path != null) && File.Exists(path.ToString()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
