/*
 * Checks whether a name under HKEY_CLASSES_ROOT is registered by opening that subkey, reading its
 * default value and testing that the value names a file that exists on disk. A missing key, a
 * missing value or a missing file each gives false.
 */
using System.IO;

namespace jalrero.ELMDDOrderPrint.Common
{
    public class ComRegisterState
    {
        /// <summary>
        /// 获得com注册状态
        /// </summary>
        /// <param name="regKeyName">注册标识名</param>
        /// <returns>注册状态，true表示已正确注册，false表示没有注册</returns>
        public static bool GetComRegisterState(string regKeyName)
        {
            Microsoft.Win32.RegistryKey keyEx = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(regKeyName);
            if (keyEx != null)
            {
                // Passing null to GetValue reads the key's unnamed default value.
                object obj = keyEx.GetValue(null);
                if (obj != null)
                {
                    if (System.IO.File.Exists(obj.ToString()))
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;

            }
            else
                return false;
        }
    }
}
