/*
 * Reports whether a COM component is registered on this machine: it opens the given key under
 * HKEY_CLASSES_ROOT and returns true only when the key exists, its default value is set, and that
 * value names an existing file.
 */
using Microsoft.Win32;

namespace Jalrero.OrderCommon.Common
{
    public class ComRegisterState
    {
        #region 本地COM注册检测(组件是否存在)
        /// <summary>
        /// 本地COM注册检测
        /// </summary>
        /// <param name="regKeyName">注册信息 格式：CLSID\{组件CLSID}\InprocServer32</param>
        /// <returns>true或false</returns>
        public static bool GetComRegisterState(string regKeyName)
        {
            RegistryKey regInfo = Registry.ClassesRoot.OpenSubKey(regKeyName);
            if (regInfo != null)
            {
                object keyVal = regInfo.GetValue(null);
                if (keyVal != null && System.IO.File.Exists(keyVal.ToString()))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
