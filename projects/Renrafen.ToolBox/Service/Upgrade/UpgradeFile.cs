/*
 * Applies a batch of downloaded file updates to an installed tool as an all-or-nothing step.
 * UpgradeFiles walks the list. For each entry whose installed copy is missing or fails the MD5
 * check, and whose downloaded copy exists, UpdteOneFile backs up the installed file as name.bak,
 * copies the download over it, optionally registers it, and records the entry. On success the .bak
 * files are deleted; on any exception every .bak is moved back over its installed file, the
 * backups are deleted and the exception is rethrown. Either way, the temp download folder is
 * emptied afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Microsoft.Win32;

using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Service.Upgrade
{
    /// <summary>
    /// 详细的升级方法
    /// </summary>
    class UpgradeFile : BaseServiceForDownOrUpgrade
    {
        private string _toolCode = null;
        /// <summary>
        /// Grows only after a file has been copied into place. After a failed run it still lists
        /// the files replaced before the error, even though they were rolled back.
        /// </summary>
        private IList<FileBean> _updatedFiles = null;

        public UpgradeFile(string toolCode)
        {
            this._toolCode = toolCode;
            this._updatedFiles = new List<FileBean>();
        }

        /// <summary>
        /// 已经成功升级的文件列表
        /// </summary>
        public IList<FileBean> UpgradeFileList
        {
            get { return _updatedFiles; }
        }

        /// <summary>
        /// Recomputed from the base class on every access, for the tool code given to the
        /// constructor.
        /// </summary>
        private string StartPath
        {
            get
            {
                return GetToolStartPath(_toolCode);
            }
        }
        

        /// <summary>
        /// 执行升级文件
        /// </summary>
        public void UpgradeFiles(IList<FileBean> fileList)
        {
            // A null or empty list does nothing at all, not even the temp-folder cleanup.
            if (fileList == null || fileList.Count <= 0) return;
            
            try
            {
                FileBean curFile = null;
                for (int i = 0; i < fileList.Count; i++)
                {
                    curFile = fileList[i];
                    // Files are replaced in list order; skipped entries get no backup.
                    if (!NeedUpdate(_toolCode, curFile)) continue;
                    UpdteOneFile(curFile);
                }
                //升级完成了，删除备份的文件
                DelBackupFiles(fileList);
            }
            catch (Exception ex)
            {

                // Rollback uses the whole input list, so files replaced before the failing one are
                // restored, not only the one that failed.
                Log.WriteLog(ex);
                //升级不成功则还原所有升级的文件
                RestoreFiles(fileList);
                //还原所有升级的文现有后，备份文件已经没有用-->删除备份文件
                DelBackupFiles(fileList);
                throw ex;
            }
            finally
            {
                //删除所有下载的升级文件
                try
                {
                    // Runs after both success and rollback. Errors here are swallowed so they
                    // cannot replace the original exception or turn a success into a failure.
                    DeleteDownloadFiles();
                }
                catch
                {
                }
            }
        }

        private bool NeedUpdate(string toolCode, FileBean file)
        {
            string installFullName = GetInstallFullName(file, toolCode);
            if (string.IsNullOrEmpty(installFullName)) return false;
            // An existing non-empty file whose MD5 equals file.Md5 is already current. A missing
            // or empty installed file always falls through to the stored-file check.
            if (File.Exists(installFullName))
            {//文件已经存在
                byte[] buffer = Renrafen.CommonUtil.FileUtil.GetFileToByteArray(installFullName);
                if (buffer != null && buffer.Length > 0)
                {//计算文件md5
                    string md5 = MD5Crypt.Encrypt(buffer);
                    if (file.Md5 == md5) return false;//md5校验正确，不需要下载
                }
            }

            //已经存储的文件
            string storedFullName = GetStoredFileFullName(file, toolCode);
            // An outdated install is still skipped when no downloaded copy is present, so a
            // missing download never aborts the batch.
            if (string.IsNullOrEmpty(storedFullName) || !File.Exists(storedFullName)) return false;
            return true;
        }

        /// <summary>
        /// 删除所有下载的升级文件
        /// </summary>
        private void DeleteDownloadFiles()
        {
            // Built by plain concatenation, so StartPath must already end with a separator. Only
            // files directly in the folder are deleted; subfolders are left.
            string dirName = StartPath + "temp";
            if (Directory.Exists(dirName))
            {
                string[] files = Directory.GetFiles(dirName);
                if (files == null) return;
                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        File.Delete(files[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除下载的升级文件" + files[i] + "失败", ex);
                    }
                }
            }
        }

        /// <summary>
        /// 更新一个文件
        /// </summary>
        /// <param name="updateFile"></param>
        private void UpdteOneFile(FileBean updateFile)
        {
            //工具安装后的文件
            string installFullName = GetInstallFullName(updateFile, _toolCode);
            if (string.IsNullOrEmpty(installFullName)) return;
            
            //已经存储的文件
            string storedFullName = GetStoredFileFullName(updateFile, _toolCode);
            if (string.IsNullOrEmpty(storedFullName) || !File.Exists(storedFullName))
            {//这个文件不存在，可能下载的时候太大，没有进行升级;或者已经升级过了
                return;
            }
            
            //防止文件为只读
            SetFileAttribute(installFullName);
            
            //写入执行文件前，先备份一下原始文件
            BackUpFile(installFullName);

            //将下载下来并验证成功后的文件复制到工具所在目录中
            CopyFile(storedFullName, installFullName);

            //regsvr32 ***.dll
            if (updateFile.NeedReg == 1)
            {
                // Registration runs only when NeedReg is exactly 1, after the new file is in
                // place.
                RegFile(installFullName, updateFile.Version);
            }
            // The entry is recorded only after the copy and any registration have completed
            // without throwing.
            _updatedFiles.Add(updateFile);
        }

        private void RegFile(string fileFullName, string version)
        {
            if (!File.Exists(fileFullName)) return;
            string regRootName = "Daltetec";
            // When the COM registration helper reports success, nothing more is written. Otherwise
            // the version and path are stored under HKLM SOFTWARE\root\name.
            if (RegisterCom.Register(fileFullName, regRootName, "示例软件", "http://www.vendor.example"))
            {
                return;
            }
            FileInfo fileInfo = new FileInfo(fileFullName);
            // Strips the last four characters, which assumes a dot plus a three-letter extension:
            // "abc.dll" becomes "abc".
            string subName = fileInfo.Name.Remove(fileInfo.Name.Length - 4, 4);
            RegistryKey hkml = Registry.LocalMachine;
            string vPath = @"SOFTWARE\" + regRootName + "\\" + subName;
            RegistryKey regVersion = null;
            // The existence check looks at the names directly under HKEY_LOCAL_MACHINE. Its result
            // only decides whether the key is opened or created.
            if (isHaveSubKey(hkml.GetSubKeyNames(), subName))
            {
                regVersion = hkml.OpenSubKey(vPath);
            }
            else
            {
                regVersion = hkml.CreateSubKey(vPath);
            }
            if (regVersion != null)
            {
                regVersion.SetValue("FileVersion", version);//你的文件应该有自己的属性，将其设置到这里，
                regVersion.SetValue("FilePath", fileFullName);//你的文件应该有自己的属性，将其设置到这里，
            }
            regVersion.Close();
        }

        //判断某个子项是否存在
        private bool isHaveSubKey(string[] strAllKeyName, string strFindKey)
        {
            bool blYes = false;
            if (strAllKeyName != null && strAllKeyName.Length > 0 && strFindKey.Length > 0)
            {   //如果存在文件
                for (int i = 0; i < strAllKeyName.Length; i++)
                {
                    // Only the registry names are lowercased, so a match needs strFindKey to be
                    // lowercase already: "Abc" never matches.
                    if (strAllKeyName[i].ToLower() == strFindKey)
                    {
                        blYes = true;
                        break;
                    }
                }
            }
            return blYes;
        }

        //备份原始文件
        private void BackUpFile(string fileFullName)
        {
            // Skipped when nothing is installed yet. A brand-new file therefore gets no .bak and
            // stays in place after a rollback.
            if (File.Exists(fileFullName))
            {
                //覆盖也没有问题，因为应该没有备份多号的文件
                File.Copy(fileFullName, fileFullName + ".bak", true);
            }
        }
        
        /// <summary>
        /// 还原备份的文件
        /// </summary>
        /// <param name="lstUpdateFiles"></param>
        private void RestoreFiles(IList<FileBean> lstUpdateFiles)
        {
            if (lstUpdateFiles == null || lstUpdateFiles.Count <= 0) return;
            string installFullName = null;
            //保存文件名的后缀“bak”
            FileBean curFile = null;
            // Walks backwards, the reverse of install order. Any entry with a .bak beside its
            // installed file is restored, whether or not it was replaced in this run.
            for (int i = lstUpdateFiles.Count - 1; i >= 0; i--)
            {
                curFile = lstUpdateFiles[i];
                
                installFullName = GetInstallFullName(curFile, _toolCode);
                if (string.IsNullOrEmpty(installFullName) || !File.Exists(installFullName)) continue;
                
                string theBackupFileFullName = installFullName + ".bak";
                if (!File.Exists(theBackupFileFullName))
                {//备份文件不存在，忽略
                    continue;
                }

                // Read-only is cleared so the delete below can succeed.
                SetFileAttribute(installFullName);

                try
                {
                    File.Delete(installFullName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("还原时，删除当前已升级文件" + installFullName + "失败", ex);
                }
                FileInfo backUpFileInfo = new FileInfo(theBackupFileFullName);
                // The backup is moved, not copied, so it is consumed. The DelBackupFiles call that
                // follows finds nothing for restored entries.
                backUpFileInfo.MoveTo(installFullName);
            }
        }

        /// <summary>
        /// 删除备份文件
        /// </summary>
        /// <param name="fileList"></param>
        private void DelBackupFiles(IList<FileBean> fileList)
        {
            if (fileList == null || fileList.Count <= 0) return;
            string installFullName = null;
            
            //保存文件名的后缀“bak”
            FileBean curFile = null;
            // Mirrors RestoreFiles: a backup is only looked for when the installed file still
            // exists, and failures are logged rather than thrown.
            for (int i = fileList.Count - 1; i >= 0; i--)
            {
                curFile = fileList[i];

                installFullName = GetInstallFullName(curFile, _toolCode);
                if (string.IsNullOrEmpty(installFullName) || !File.Exists(installFullName)) continue;

                string theBackupFileFullName = installFullName + ".bak";
                if (!File.Exists(theBackupFileFullName))
                {//备份文件不存在，忽略
                    continue;
                }

                // Backups are copies of the installed file, so they can inherit read-only;
                // clearing it lets the delete succeed.
                SetFileAttribute(theBackupFileFullName);

                try
                {
                    File.Delete(theBackupFileFullName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除备份文件" + theBackupFileFullName + "失败", ex);
                }
            }
        }

        private void CopyFile(string ordiFileName, string desFileName)
        {
            if (string.IsNullOrEmpty(ordiFileName) || !File.Exists(ordiFileName) ||
                string.IsNullOrEmpty(desFileName)) return;

            // Clearing read-only on the download lets the delete below succeed. The caller already
            // cleared the destination, because an overwrite onto a read-only file fails.
            SetFileAttribute(ordiFileName);

            File.Copy(ordiFileName, desFileName, true);
            //删除原始文件
            try
            {
                // Removing the download is what makes NeedUpdate and UpdteOneFile skip this entry
                // on a later run.
                File.Delete(ordiFileName);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除源文件" + ordiFileName + "失败", ex);
            }
        }

        private void SetFileAttribute(string fullFileName)
        {
            if (File.Exists(fullFileName))
            {
                FileInfo fi = new FileInfo(fullFileName);
                // Any attribute set containing ReadOnly, such as "ReadOnly, Archive", is replaced
                // by Normal, which clears the other flags as well.
                if (fi.Attributes.ToString().IndexOf("ReadOnly") > -1) fi.Attributes = FileAttributes.Normal;
            }
        }
    }
}
