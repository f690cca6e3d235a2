/*
 * Checks whether a COM class is usable by looking in HKEY_CLASSES_ROOT. The named subkey must
 * exist and have a default value, and that value must be the path of a file that exists.
 */
using Microsoft.Win32;
using System.IO;

namespace jalrero.XPOrderPrint.Common
{
    /// <summary>
    /// 检测控件注册状态
    /// </summary>
    public class ComRegisterState
    {
        /// <summary>
        /// 获取Com控件注册状态
        /// </summary>
        /// <returns>Com控件注册状态true（安装成功）false（安装失败）</returns>
        public static bool GetComRegisterState(string regKeyName)
        {
                RegistryKey regkey = Registry.ClassesRoot.OpenSubKey(regKeyName);
                if (regkey != null)
                {
                    // GetValue(null) reads the key's unnamed default value. If the key, the value
                    // or the file is missing, the method returns false.
                    object o = regkey.GetValue(null);
                    if (o != null)
                    {
                        if (File.Exists(o.ToString()) == true)
                        {
                            return true;
                        }
                    }
                }
                return false;
        }
    }
}
