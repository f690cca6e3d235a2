/*
 * Prepares the desktop host for use by registering three in-process COM libraries, clearing a DPI
 * compatibility layer, and writing Internet Explorer browser-emulation and user-agent registry
 * values so embedded browser controls use a chosen document mode. RegisterCom handles the COM and
 * DPI work, and only when every component succeeded does it write the machine-wide emulation
 * value. NeedChangeIEInfo and ChangeIEInfo are a check-then-apply pair over per-user keys: the
 * values ChangeIEInfo writes are the ones the check later reads back. Bitness comes from a WMI
 * processor query and decides whether the Wow6432Node branch is used. The detected IE major
 * version is cached in a field for the life of the instance.
 */
using System;
using System.Linq;
using System.IO;
using System.Threading;
using System.Management;

using Microsoft.Win32;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    class ProgramService : Renrafen.ToolBox.IService.IProgramService, IServiceBase
    {
        /// <summary>
        /// Cached IE major version filled by GetIEVersion. 0 means not read yet or unreadable, so a
        /// failed read is retried on the next call. A positive value is returned without touching
        /// the registry again.
        /// </summary>
        private int _ieVersion = 0;

        #region IProgramService Members
        /// <summary>
        /// 注册程序所需的Com
        /// </summary>
        public bool RegisterCom()
        {
            // Starts true and is only ever cleared, so one failed component does not stop the
            // others from being attempted.
            bool allSuccess = true;
            try
            {
                // Each call skips registration when the class ID is already registered to a file
                // that exists, so repeated startups do little work.
                if (!RegisterCom("csExWBDLMan.dll", "{A1FE23EF-03EF-4759-B021-668443C37A24}")) allSuccess = false;
                if (!RegisterCom("grdes50.dll", "{A53EA3F7-CFAE-49E9-A113-7A1211D762D7}")) allSuccess = false;
                if (!RegisterCom("gregn50.dll", "{CA1FA286-552A-4299-A3D8-89593ECCB553}")) allSuccess = false;
                //更新设置DPI注册表
                SetDPIRegist();
            }
            catch  
            {
                allSuccess = false;
            }
            // 设置IE内核版本
            if (allSuccess)
            {
                try
                {
                    // Runs only after every component registered. Its failure is logged but leaves
                    // the returned result unchanged, so the result reflects the COM registration
                    // alone.
                    RegisterIEVersion();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("设置程序默认使用的IE版本失败", ex);
                }
            }

            return allSuccess;
        }

        /// <summary>
        /// 程序是否需要设置IE 默认版本和代理用户信息
        /// </summary>
        public bool NeedChangeIEInfo()
        {
            // On systems that IsLowVerOperateSystem classes as older, only the per-user user-agent
            // key is checked, and always in the non-Wow6432Node branch whatever the real bitness.
            if (IsLowVerOperateSystem())
            {
                bool is64Bit1 = false;
                bool setUserAgent = HasSetUserAgent(is64Bit1);
                if (setUserAgent) // 已经设置用户信息
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                bool is64Bit = this.Is64BitOperatingSystem();
                string ieVerValue = GetIEVerValue(is64Bit);

                // A missing or different per-user emulation value means changes are needed, before
                // any user-agent key is looked at.
                bool setVer = HasSetIEVersion(is64Bit, ieVerValue);
                if (!setVer)
                {
                    return true;
                }

                // 如果设置了IE版本是IE11，则不设置用户代理信息
                if (ieVerValue == "11000" || ieVerValue == "11001")
                {
                    // IE11 emulation values return early without consulting the user-agent keys,
                    // matching ChangeIEInfo, which skips writing them in the same case.
                    // GetIEVerValue only ever produces 11001 for this branch.
                    return false;
                }

                // Only the branch matching the detected bitness is checked here, while
                // ChangeIEInfo writes both branches on a 64-bit system.
                bool setUserAgent = HasSetUserAgent(is64Bit);
                if (setUserAgent) // 已经设置用户信息
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 设置IE默认版本和代理用户信息
        /// </summary>
        public bool ChangeIEInfo()
        {
            // Stays false if any registry step throws. The exception is logged and swallowed, so
            // callers only ever see the boolean.
            bool rslt = false;
            try
            {
                if (IsLowVerOperateSystem())
                {
                    // Older systems get only the user-agent values, in the non-Wow6432Node branch.
                    // No emulation value is written for them.
                    SetIEUserAgent(false);
                }
                else
                {
                    bool is64Bit = this.Is64BitOperatingSystem();
                    string ieVerValue = GetIEVerValue(is64Bit);

                    // 如果没有设置IE版本，则设置IE版本
                    bool setVer = HasSetIEVersion(is64Bit, ieVerValue);
                    if (!setVer)
                    {
                        // Writes only when the check found the value missing or different. On
                        // 64-bit, the second call with !is64Bit writes the same value to the
                        // native branch, so both registry views carry it.
                        SetIEVersion(is64Bit, ieVerValue);
                        if (is64Bit)
                        {
                            SetIEVersion(!is64Bit, ieVerValue);
                        }
                    }

                    // 如果设置的是IE11，则不设置IE代理
                    if (ieVerValue == "11000" || ieVerValue == "11001")
                    {
                        // Returns success without touching the user-agent keys when IE11 emulation
                        // is set.
                        return true;
                    }

                    // Follows the same two-branch pattern as the version write. Values that are
                    // already present and non-empty are kept.
                    SetIEUserAgent(is64Bit);
                    if (is64Bit)
                    {
                        SetIEUserAgent(!is64Bit);
                    }
                }

                rslt = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("设置IE默认版本和代理用户信息失败", ex);
            }
            return rslt;
        }
        #endregion

        #region 设置IE默认版本

        /// <summary>
        /// 是否为低版本操作系统
        /// </summary>
        /// <returns></returns>
        private bool IsLowVerOperateSystem()
        {
            // SystemInfo classifies the running OS. The seven listed values plus XP return true,
            // and any other enum value returns false.
            SystemInfo systemInfo = new SystemInfo();
            OperateSystemInfoEnum operateSystemVer = systemInfo.GetOpertatingSystem();

            switch (operateSystemVer)
            {
                case OperateSystemInfoEnum.WindowsNT:
                case OperateSystemInfoEnum.Windows98:
                case OperateSystemInfoEnum.Windows95:
                case OperateSystemInfoEnum.Windows2000:
                case OperateSystemInfoEnum.Windows7:
                case OperateSystemInfoEnum.Windows98SE:
                case OperateSystemInfoEnum.WindowsMe:
                    {
                        return true;
                    }
                default:
                    {
                        if (operateSystemVer == OperateSystemInfoEnum.XP)
                        {
                            return true;
                        }
                        return false;
                    }
            }
        }

        /// <summary>
        /// 判断是否设置了用户IE代理
        /// </summary>
        private bool HasSetUserAgent(bool is64Bit)
        {
            // Reads the default (unnamed) value of the per-user 5.0 User Agent key in the branch
            // chosen by is64Bit. A missing key, a missing value or empty text all count as not
            // set. SetIEUserAgent(bool) fills this same value, so after it runs this returns true
            // for that branch.
            string keyPathAndName = string.Empty;
            if (is64Bit)
            {
                keyPathAndName = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\5.0\\User Agent";
            }
            else
            {
                keyPathAndName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\5.0\\User Agent";
            }
            RegistryKey userAgentKey = Registry.CurrentUser.OpenSubKey(keyPathAndName, false);
            if (userAgentKey != null)
            {
                object userAgentName = userAgentKey.GetValue("");
                // The key is closed as soon as the value object has been read, since only that
                // object is inspected afterwards.
                userAgentKey.Close();
                if (userAgentName != null && (!string.IsNullOrEmpty(userAgentName.ToString())))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 普通注册表值转为FeatureControl的注册表对应的值
        /// </summary>
        /// <param name="is64Bit">是否是64位</param>
        /// <returns></returns>
        private string GetIEVerValue(bool is64Bit)
        {
            // Maps the detected major version to a FEATURE_BROWSER_EMULATION value, and the five
            // branches cover every int. Example: a registry version of 11.0.9600 gives 11 and then
            // 11001; an unreadable version gives 0, which falls into the first branch and yields
            // 7000.
            int ieVersion = this.GetIEVersion(is64Bit);
            string ieVerValue = string.Empty;
            if (ieVersion <= 7)
            {
                ieVerValue = "7000";
            }
            else if (ieVersion == 8)
            {
                ieVerValue = "8888";
            }
            else if (ieVersion == 9)
            {
                ieVerValue = "9999";
            }
            else if (ieVersion == 10)
            {
                ieVerValue = "10001";
            }
            else if (ieVersion >= 11)
            {
                ieVerValue = "11001";
            }

            return ieVerValue;
        }

        /// <summary>
        /// 注册程序默认使用的IE版本
        /// </summary>
        private void RegisterIEVersion()
        {
            // Uses HtmlUtil's version detection rather than GetIEVersion, and writes nothing at
            // all for version 6 or below.
            int ieVer = HtmlUtil.GetIEVersion();
            if (ieVer <= 6)
            {
                return;
            }

            // The mapping here differs from GetIEVerValue: 7 gives 7000, 8 gives 8888, 9 gives
            // 9000, and anything above 9 gives 9999. So versions 10 and 11 are both written as
            // 9999.
            string ieVerValue = string.Empty;
            if (ieVer == 7)
            {
                ieVerValue = "7000";
            }
            else if (ieVer == 8)
            {
                ieVerValue = "8888";
            }
            else if (ieVer == 9)
            {
                ieVerValue = "9000";
            }
            else
            {
                ieVerValue = "9999";
            }

            // The writes below go to HKLM, and only the one branch chosen by bitness is written.
            bool is64Bit = this.Is64BitOperatingSystem();
            string keyPathAndName = string.Empty;
            if (is64Bit)
            {
                keyPathAndName = "SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl";
            }
            else
            {
                keyPathAndName = "SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl";
            }
            // SetIEValue creates the FEATURE_BROWSER_EMULATION subkey when needed, but only if the
            // FeatureControl key itself already exists.
            SetIEValue(keyPathAndName, ieVerValue);

            if (is64Bit)
            {
                keyPathAndName = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\User Agent\\Post Platform";
            }
            else
            {
                keyPathAndName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\User Agent\\Post Platform";
            }
            // Both Post Platform keys receive the same marker value, and only if the key already
            // exists, because SetIEUserAgent(string) never creates keys.
            SetIEUserAgent(keyPathAndName);

            if (is64Bit)
            {
                keyPathAndName = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\5.0\\User Agent\\Post Platform";
            }
            else
            {
                keyPathAndName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\5.0\\User Agent\\Post Platform";
            }
            SetIEUserAgent(keyPathAndName);
        }

        /// <summary>
        /// 获取IE版本号
        /// </summary>
        private int GetIEVersion(bool is64Bit)
        {
            // Once a positive version is cached it is returned even when is64Bit differs from the
            // first call.
            if (_ieVersion > 0)
            {
                return _ieVersion;
            }
            string keyPathAndName = string.Empty;
            if (is64Bit)
            {
                keyPathAndName = "SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer";
            }
            else
            {
                keyPathAndName = "SOFTWARE\\Microsoft\\Internet Explorer";
            }
            // Opened read-only. The finally block closes it on every return path, including the
            // early returns inside try.
            RegistryKey internetExplorerKey = Registry.LocalMachine.OpenSubKey(keyPathAndName);
            try
            {
                if (internetExplorerKey == null)
                {
                    return _ieVersion;
                }
                // svcVersion is preferred. Version is the fallback both when svcVersion is absent
                // and when it is blank after trimming.
                object regValue = internetExplorerKey.GetValue("svcVersion");
                if (regValue == null)
                {
                    regValue = internetExplorerKey.GetValue("Version");
                    if (regValue == null)
                    {
                        return _ieVersion;
                    }
                }
                string ieVer = regValue.ToString().Trim();
                if (string.IsNullOrEmpty(ieVer))
                {
                    regValue = internetExplorerKey.GetValue("Version");
                    if (regValue == null)
                    {
                        return _ieVersion;
                    }
                    ieVer = regValue.ToString().Trim();
                }

                if (string.IsNullOrEmpty(ieVer))
                {
                    return _ieVersion;
                }
                // The text before the first dot is taken as the major version; for example,
                // 9.11.9600.0 yields 9. No dot, or a dot at position 0, leaves the cache
                // unchanged.
                int index = ieVer.IndexOf(".", 0);
                if (index <= 0)
                {
                    return _ieVersion;
                }
                string subIefVer = ieVer.Substring(0, index);
                int tempIEVer = 0;
                // A non-numeric prefix makes TryParse leave 0, so the cache stays unset and the
                // next call reads the registry again.
                int.TryParse(subIefVer, out tempIEVer);
                _ieVersion = tempIEVer;
                return _ieVersion;
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取IE版本信息失败", ex);
                return _ieVersion;
            }
            finally
            {
                if (internetExplorerKey != null)
                {
                    internetExplorerKey.Close();
                }
            }
        }

        /// <summary>
        /// 判断是否已经设置了IE版本
        /// </summary>
        private bool HasSetIEVersion(bool is64Bit, string ieVerValue)
        {
            string keyPathAndName = string.Empty;
            if (is64Bit)
            {
                keyPathAndName = "SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION";
            }
            else
            {
                keyPathAndName = "SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION";
            }


            // Reads the per-user key read-only, and a missing key means not set. The value stored
            // for the executable must equal ieVerValue in its text form, so a DWORD holding 11001
            // matches the string 11001.
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPathAndName);
            if (registryKey == null)
            {
                return false;
            }
            bool has = false;
            string regName = "PDDZhuli.exe";
            object exeValue = registryKey.GetValue(regName);
            registryKey.Close();
            if (exeValue != null && DataConvert.ToString(exeValue) == ieVerValue)
            {
                has = true;
            }

            return has;
        }

        /// <summary>
        /// IE用户信息反射值
        /// </summary>
        private void SetIEUserAgent(string keyPathAndName)
        {
            if (string.IsNullOrEmpty(keyPathAndName))
            {
                return;
            }

            // Opens the HKLM key for writing and does nothing if the key is absent. An existing
            // value under keyName is left as it is; otherwise an empty string value with that name
            // is added.
            RegistryKey agentKey = Registry.LocalMachine.OpenSubKey(keyPathAndName, true);
            if (agentKey != null)
            {
                string keyName = "Chrome";
                object regValue = agentKey.GetValue(keyName);
                if (regValue == null)
                {
                    agentKey.SetValue(keyName, string.Empty, RegistryValueKind.String);
                }

                agentKey.Close();
            }
        }

        /// <summary>
        /// 设置指定的IE值
        /// </summary>
        /// <param name="keyPathAndName">键完整路径和名</param>
        /// <param name="regValue">值</param>
        private void SetIEValue(string keyPathAndName, string regValue)
        {
            if (string.IsNullOrEmpty(keyPathAndName))
            {
                return;
            }

            // The FeatureControl key must already exist under HKLM; if it does not, nothing is
            // written.
            RegistryKey agentKey = Registry.LocalMachine.OpenSubKey(keyPathAndName, true);
            if (agentKey != null)
            {
                RegistryKey browserEmulationKey = agentKey.OpenSubKey("FEATURE_BROWSER_EMULATION", true);
                if (browserEmulationKey == null)
                {
                    browserEmulationKey = agentKey.CreateSubKey("FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree);
                }

                string keyName = "Renrafen.ToolBox.exe";
                object regValue2 = browserEmulationKey.GetValue(keyName);
                // Writes only when the value is absent or different in text form. SetValue with
                // RegistryValueKind.DWord converts the numeric string, so 9999 is stored as the
                // number 9999.
                if (regValue2 == null || DataConvert.ToString(regValue2) != regValue)
                {
                    browserEmulationKey.SetValue(keyName, regValue, RegistryValueKind.DWord);
                }

                // The subkey is closed before its parent.
                browserEmulationKey.Close();
                agentKey.Close();
            }
        }

        /// <summary>
        /// IE用户代理
        /// </summary>
        private void SetIEUserAgent(bool is64Bit)
        {
            string keyPathAndName = string.Empty;
            if (is64Bit)
            {
                keyPathAndName = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\5.0\\User Agent";
            }
            else
            {
                keyPathAndName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\5.0\\User Agent";
            }

            // The per-user key is opened for writing and created if missing, so the key is always
            // present from here on.
            RegistryKey agentKey = Registry.CurrentUser.OpenSubKey(keyPathAndName, true);
            if (agentKey == null)
            {
                agentKey = Registry.CurrentUser.CreateSubKey(keyPathAndName, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            // The empty name addresses the key's default value, which is the one HasSetUserAgent
            // reads.
            string keyDefaultName = string.Empty;
            object regValue = agentKey.GetValue(keyDefaultName);
            // Each of the four values is written only when missing or empty. Values the user
            // already has are kept, and repeat calls change nothing.
            if (regValue == null || string.IsNullOrEmpty(regValue.ToString()))
            {
                agentKey.SetValue(keyDefaultName, "Chrome", RegistryValueKind.String);
            }
            string keyName = "Version";
            object regValue2 = agentKey.GetValue(keyName);
            if (regValue2 == null || string.IsNullOrEmpty(regValue2.ToString()))
            {
                agentKey.SetValue(keyName, "Chrome50.0", RegistryValueKind.String);
            }
            string keyName2 = "Compatible";
            object regValue3 = agentKey.GetValue(keyName2);
            if (regValue3 == null || string.IsNullOrEmpty(regValue3.ToString()))
            {
                agentKey.SetValue(keyName2, "AppleWebKit/537.1", RegistryValueKind.String);
            }
            string keyName3 = "Platform";
            object regValue4 = agentKey.GetValue(keyName3);
            if (regValue4 == null || string.IsNullOrEmpty(regValue4.ToString()))
            {
                agentKey.SetValue(keyName3, "Windows NT 6.3", RegistryValueKind.String);
            }

            agentKey.Close();
        }
        #endregion

        #region 是否为64位操作系统（适用于.Net2.0）
        /// <summary>
        /// 判断当前操作系统是不是64位操作系统（适用于.Net 2.0）
        /// </summary>
        /// <returns>
        /// True 是64位操作系统/False 不是
        /// </returns>
        private bool Is64BitOperatingSystem()
        {
            try
            {
                // Queries WMI on the local machine for each processor's AddressWidth. The loop
                // keeps the value of the last processor enumerated.
                ConnectionOptions mConnOption = new ConnectionOptions();
                ManagementScope mMs = new ManagementScope("\\\\localhost", mConnOption);
                ObjectQuery mQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(mMs, mQuery);
                ManagementObjectCollection mObjectCollection = mSearcher.Get();
                string addressWidth = null;

                foreach (ManagementObject mObject in mObjectCollection)
                {
                    addressWidth = mObject["AddressWidth"].ToString();
                }
                // Only an exact 32 means 32-bit. A width of 64, or no processor row at all,
                // returns true.
                if (addressWidth == "32")
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any WMI failure is logged and treated as 32-bit, which sends callers to the
                // non-Wow6432Node paths.
                Log.WriteLog(ex);
                return false;
            }
        }
        #endregion

        #region 注册COM组件
        /// <summary>
        /// 注册Com组件
        /// </summary>
        /// <param name="comName">组件名称</param>
        /// <param name="CLSID">组件CLSID</param>
        private bool RegisterCom(string comName, string CLSID)
        {
            try
            {
                // A component counts as registered only when the InprocServer32 default value
                // under HKCR names a file that exists. An entry pointing to a deleted file
                // triggers re-registration.
                string regKeyName = @"CLSID\" + CLSID + @"\InprocServer32";
                bool registerState = GetComRegisterState(regKeyName);
                if (registerState)
                {
                    return true;
                }

                // The DLL is expected in the application directory given by
                // AppConfig.CurrentDomainDirectory.
                string file = AppConfig.CurrentDomainDirectory + comName;
                if (!File.Exists(file))
                {
                    Log.WriteLog("待注册组件" + file + "不存在");
                    return false;
                }

                Renrafen.CommonUtil.RegisterCom.Register(file, "Daltetec", "网店助手", "http://www.jalrero.example");

                // Waits half a second before checking again. That registry re-check, not the
                // registration call, decides the result.
                Thread.Sleep(500);

                // 检查注册是否成功
                return GetComRegisterState(regKeyName);
            }
            catch (Exception ex)
            {
                // Any exception is logged with the component name and reported as a failure for
                // that component only.
                Log.WriteLog("注册com组件" + comName + "失败", ex);
                return false;
            }
        }

        /// <summary>
        /// 设置IE版本
        /// </summary>
        /// <param name="is64Bit">是不是64位操作系统</param>
        /// <param name="ieVerValue">如果是IE8版本，对应的值为8000,https://msdn.microsoft.com/library/ee330730.aspx#browser_emulation</param>
        private void SetIEVersion(bool is64Bit, string ieVerValue)
        {
            string keyPathAndName = string.Empty;
            if (is64Bit)
            {
                keyPathAndName = "SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl";
            }
            else
            {
                keyPathAndName = "SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl";
            }
            // Unlike SetIEValue, this works under HKCU and creates both FeatureControl and
            // FEATURE_BROWSER_EMULATION when they are missing, so it writes even on a fresh
            // profile.
            RegistryKey featureControlKey = Registry.CurrentUser.OpenSubKey(keyPathAndName, true);
            if (featureControlKey == null)
            {
                featureControlKey = Registry.CurrentUser.CreateSubKey(keyPathAndName, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            RegistryKey browserEmulationKey = featureControlKey.OpenSubKey("FEATURE_BROWSER_EMULATION", true);
            if (browserEmulationKey == null)
            {
                browserEmulationKey = featureControlKey.CreateSubKey("FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            string regName = "PDDZhuli.exe";
            object exeValue = browserEmulationKey.GetValue(regName);
            // Written as a DWORD only when absent or different in text form. This is the same
            // comparison HasSetIEVersion uses, so a check right after it returns true.
            if (exeValue == null || DataConvert.ToString(exeValue) != ieVerValue)
            {
                browserEmulationKey.SetValue(regName, ieVerValue, RegistryValueKind.DWord);
            }
            
            browserEmulationKey.Close();
            featureControlKey.Close();
        }

        /// <summary>
        /// Com组件是否注册
        /// </summary>
        /// <param name="regKeyName">注册表项路径</param>
        /// <returns></returns>
        private bool GetComRegisterState(string regKeyName)
        {
            // Reads the default value at the given HKCR path. Returns true only when that value
            // names an existing file.
            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(regKeyName);
            if (rk != null)
            {
                object objValue = rk.GetValue(null);
                if (objValue != null)
                {
                    if (File.Exists(objValue.ToString()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region 清除程序的DPI兼容性设置
        /// <summary>
        /// 清除程序的DPI兼容性设置
        /// </summary>
        private void SetDPIRegist()
        {
            // Every exception is swallowed, so a failure here never changes RegisterCom's result.
            try
            {
                string keyName = @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";
                RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, true);
                if (key == null)
                {
                    // When the Layers key has to be created there is nothing to delete, but the
                    // code below still has a non-null key to work on.
                    key = Registry.CurrentUser.CreateSubKey(keyName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                // Deletes the compatibility layer value for jalrero.exe, if one exists, which
                // removes any DPI compatibility setting for the program.
                string regName = AppConfig.CurrentDomainDirectory + "jalrero.exe";
                object regValue = key.GetValue(regName);
                if (regValue == null || string.IsNullOrEmpty(regValue.ToString()))
                {
                }
                else
                {
                    // Only a non-empty value is deleted. A value that exists but is empty is left
                    // in place.
                    key.DeleteValue(regName);
                }
                key.Close();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
