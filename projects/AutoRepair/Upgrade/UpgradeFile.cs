/*
 * Installs downloaded files from the temp folder over their targets, with rollback. UpgradeFiles
 * walks the list in order; each file whose installed copy's MD5 differs from FileBean.Md5 and
 * whose download exists is made writable, backed up as <target>.bak, overwritten from the temp
 * copy, optionally registered, and added to UpgradeFileList. On success the backups are deleted;
 * on any exception each .bak is moved back in reverse order, the backups are removed and the
 * exception is rethrown. The temp folder is emptied in every case.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using System.IO;

namespace jalrero.AutoRepair.Upgrade
{
    class UpgradeFile : BaseServiceForDownOrUpgrade
    {
        public UpgradeFile()
        {
            this._updatedFiles = new List<FileBean>();
        }
        /// <summary>
        /// Files actually replaced, in install order; not cleared between calls to UpgradeFiles.
        /// </summary>
        private IList<FileBean> _updatedFiles;
        public IList<FileBean> UpgradeFileList
        {
            get { return this._updatedFiles; }
        }
        private string StartPath
        {
            get
            {
                return GetToolStartPath();
            }
        }
        /// <summary>
        /// A null or empty list returns at once, before the temp folder cleanup.
        /// </summary>
        public void UpgradeFiles(IList<FileBean> fileList)
        {

            if (fileList == null || fileList.Count <= 0)
            {
                return;
            }
            try
            {
                FileBean file = null;
                for (int i = 0; i < fileList.Count; i++)
                {
                    file = fileList[i];
                    if (NeedUpdate(file))
                    {
                        UpdteOneFile(file);
                    }
                }
                // Reached only when every file was installed without throwing.
                DelBackupFiles(fileList);
            }
            catch (Exception ex)
            {
              Log.WriteLog(ex);
                // Restore runs over the whole input list, not just UpgradeFileList; a file is
                // rolled back wherever both it and its .bak exist.
                RestoreFiles(fileList);
                DelBackupFiles(fileList);
                throw ex;
            }
            finally
            {
                try
                {
                    // Runs after success or rollback; errors here are ignored so they cannot
                    // replace the exception being rethrown.
                    DeleteDownloadFiles();
                }
                catch
                { }
            }

        }

        /// <summary>
        /// Returns false, so the file is skipped, when the target path escapes its root, when the
        /// installed file's MD5 already equals file.Md5, or when no downloaded copy exists in temp.
        /// A missing or empty installed file counts as different.
        /// </summary>
        private bool NeedUpdate(FileBean file)
        {
            string installFullName = GetInstallFullName(file);
            if (string.IsNullOrEmpty(installFullName))
            {
                return false;
            }

            if (System.IO.File.Exists(installFullName))
            {
                byte[] data = FileUtil.GetFileToByteArray(installFullName);
                if (data != null && data.Length > 0)
                {
                    string md5 = MD5Crypt.Encrypt(data);
                    if (file.Md5 == md5)
                    {
                        return false;
                    }
                }
            }
            string downStoredFullName = GetStoredFileFullName(file);
            if (string.IsNullOrEmpty(downStoredFullName) || !System.IO.File.Exists(downStoredFullName))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Deletes each file directly inside temp, logging each failure and carrying on; subfolders
        /// are left.
        /// </summary>
        private void DeleteDownloadFiles()
        {
            string folder = StartPath + "temp";
            if (!System.IO.Directory.Exists(folder))
            {
                return;
            }
            string[] files = System.IO.Directory.GetFiles(folder);
            if (files == null)
            {
                return;
            }
            for (int i = 0; i < files.Length; i++)
            {
             
                try
                {
                    System.IO.File.Delete(files[i]);
                }
                catch (Exception ex)
                {
                   Log.WriteLog("删除下载的修复文件" + files[i] + "失败", ex);
                }
            }
        }
        /// <summary>
        /// Order matters: the read-only flag is cleared before backup and copy so overwriting
        /// succeeds, and the backup exists before the target is replaced so RestoreFiles can roll
        /// it back. CopyFile also deletes the temp copy.
        /// </summary>
        private void UpdteOneFile(FileBean updateFile)
        {
            string installFullName = GetInstallFullName(updateFile);
            if (string.IsNullOrEmpty(installFullName))
            {
                return;
            }
            string downStoredFullName = GetStoredFileFullName(updateFile);
            if (string.IsNullOrEmpty(downStoredFullName) || !System.IO.File.Exists(downStoredFullName))
            {
                return;
            }
            SetFileAttribute(installFullName);
            BackUpFile(installFullName);
            CopyFile(downStoredFullName,installFullName );
            // Only NeedReg equal to 1 triggers registration.
            if (updateFile.NeedReg == 1)
            {
                RegFile(installFullName, updateFile.Version);
            }
            _updatedFiles.Add(updateFile);

        }
        private void RegFile(string fileFullName, string version)
        {
            if (!System.IO.File.Exists(fileFullName))
            {
                return;
            }
            string appName="Daltetec";
            if(Renrafen.CommonUtil.RegisterCom.Register(fileFullName,appName,"示例厂商","http://www.jalrero.com")) {
                return;
            }

            System.IO.FileInfo fileInfo=new System.IO.FileInfo(fileFullName);
            string appFileName=fileInfo.Name.Remove(fileInfo.Name.Length-4,4);
            Microsoft.Win32.RegistryKey LM =Microsoft.Win32.Registry.LocalMachine;
            string fubian="SOFTWARE\\"+appName+"\\"+appFileName;
            Microsoft.Win32.RegistryKey keyDown =null;
            if (isHaveSubKey(LM.GetSubKeyNames(), appFileName))
            {
                keyDown = LM.OpenSubKey(fubian);
            }
            else
            {
                keyDown = LM.CreateSubKey(fubian);
            }
            if(keyDown!=null ) {
                keyDown .SetValue ("FileVersion",version );
                keyDown.SetValue("FilePath", fileFullName);
            }
            keyDown.Close();
        }

        /// <summary>
        /// Returns true on the first array entry whose lowercase form equals strFindKey; a null or
        /// empty array or an empty key gives false.
        /// </summary>
        private bool isHaveSubKey(string[] strAllKeyName, string strFindKey)
        {
            bool bRe = false;
            if (strAllKeyName != null && strAllKeyName.Length > 0 && strFindKey.Length > 0)
            {
                for (int i = 0; i < strAllKeyName.Length; i++)
                {
                    if (strAllKeyName[i].ToLower() == strFindKey)
                    {
                        bRe = true;
                        break;
                    }
                }
            }
            return bRe;
        }

        /// <summary>
        /// The copy overwrites any earlier .bak for the same target.
        /// </summary>
        private void BackUpFile(string fileFullName)
        {
            if (System.IO.File.Exists(fileFullName))
            {
                System.IO.File.Copy(fileFullName, fileFullName + ".bak", true);
            }
        }

        /// <summary>
        /// Walks the list backwards; for each target where both the file and its .bak exist, clears
        /// read-only, deletes the target (a failure is only logged) and moves the .bak into its
        /// place.
        /// </summary>
        private void RestoreFiles(IList<FileBean> lstUpdateFiles)
        {
            if (lstUpdateFiles == null || lstUpdateFiles.Count <= 0)
            {
                return;
            }
            string desFileName = null;
            FileBean file = null;
            for (int i = lstUpdateFiles.Count - 1; i > -1; i--)
            {
                file = lstUpdateFiles[i];
                desFileName = GetInstallFullName(file);
                if (string.IsNullOrEmpty(desFileName))
                {
                    continue;
                }
                if (!System.IO.File.Exists(desFileName))
                {
                    continue;
                }
                string bakFileName = desFileName + ".bak";
                if (!System.IO.File.Exists(bakFileName))
                {
                    continue;
                }

                SetFileAttribute(desFileName);
                try
                {
                    System.IO.File.Delete(desFileName);
                }
                catch (Exception ex)
                {
                  Log.WriteLog("还原时，删除当前已修复文件" + desFileName + "失败", ex);
                }
                System.IO.FileInfo bakFile = new System.IO.FileInfo(bakFileName);
                bakFile.MoveTo(desFileName);
            }
        }
        /// <summary>
        /// Deletes a target's .bak only when the target itself still exists; failures are logged
        /// and the loop continues.
        /// </summary>
        private void DelBackupFiles(IList<FileBean> fileList)
        {
            if (fileList == null || fileList.Count <= 0)
            {
                return;
            }
            string desFileName = null;
            FileBean file = null;
            for (int i = fileList.Count - 1; i > -1; i--)
            {
                file = fileList[i];
                desFileName = GetInstallFullName(file);
                if (string.IsNullOrEmpty(desFileName))
                {
                    continue;
                }
                if (!System.IO.File.Exists(desFileName))
                {
                    continue;
                }
                string bakFileName = desFileName + ".bak";
                if (!System.IO.File.Exists(bakFileName))
                {
                    continue;
                }
                SetFileAttribute(bakFileName);
                try
                {
                    System.IO.File.Delete(bakFileName);
                }
                catch (Exception ex)
                {
                   Log.WriteLog("删除备份文件" + bakFileName + "失败", ex);
                }
            }
        }
        /// <summary>
        /// Overwrites the destination, then removes the source; does nothing if either name is
        /// empty or the source is missing. A failed delete is only logged, and the leftover is
        /// cleared later by DeleteDownloadFiles.
        /// </summary>
        private void CopyFile(string ordiFileName, string desFileName)
        {
            if (string.IsNullOrEmpty(ordiFileName))
            {
                return;
            }
            if (!System.IO.File.Exists(ordiFileName))
            {
                return;
            }
            if (string.IsNullOrEmpty(desFileName))
            {
                return;
            }
            SetFileAttribute(ordiFileName);
            System.IO.File.Copy(ordiFileName, desFileName, true);
            try
            {
                System.IO.File.Delete(ordiFileName);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除源文件" + ordiFileName + "失败", ex);
            }
        }

        /// <summary>
        /// Setting Normal clears every attribute, not just ReadOnly, so Hidden or System on the
        /// file are dropped too. The check matches the flag name in the enum's string form.
        /// </summary>
        private void SetFileAttribute(string fullFileName)
        {
            if (!System.IO.File.Exists(fullFileName))
            {
                return;
            }
            System.IO.FileInfo fileInfor = new System.IO.FileInfo(fullFileName);
            string attribute = fileInfor.Attributes.ToString();
            if (attribute.IndexOf("ReadOnly") > -1)
            {
                fileInfor.Attributes = System.IO.FileAttributes.Normal;
            }
        }
    }
}
