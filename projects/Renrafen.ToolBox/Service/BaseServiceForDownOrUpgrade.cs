/*
 * Builds the paths where a tool's downloaded update files are stored and installed, under
 * Tool\<code>\ in the application directory, and rejects any path that resolves outside its
 * intended folder.
 */
using System;
using System.IO;
using Renrafen.ApiClient.Upgrade;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 服务层下载升级辅助类
    /// </summary>
    class BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// 工具的启动路径
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        protected string GetToolStartPath(string toolCode)
        {
            return CommonUtil.AppConfig.CurrentDomainDirectory + @"Tool\" + toolCode + @"\";
        }
        /// <summary>
        /// 获取升级文件的安装NAME
        /// </summary>
        /// <param name="updateFile">升级文件</param>
        protected string GetInstallFullName(FileBean updateFile,string toolCode)
        {
            string retName = null;
            // A Path of "@system", in any letter case, installs the file into the system directory
            // instead of the tool folder.
            if (updateFile.Path != null && updateFile.Path.ToLower() == "@system")
            {
                retName = System.Environment.SystemDirectory + "\\" + updateFile.Name;
                EnsureInsideFolder(System.Environment.SystemDirectory, retName);
            }
            else
            {
                if (!string.IsNullOrEmpty(updateFile.Path))
                {
                
                    retName = GetToolStartPath(toolCode) + updateFile.Path;
                    if (!retName.EndsWith("\\"))
                    {
                        retName += @"\";
                    }
                    // The subfolder is checked before it is created, so a Path such as "..\x"
                    // throws before any directory is made. The check is repeated after the file
                    // name is added because the name could also climb out of the folder.
                    EnsureInsideFolder(GetToolStartPath(toolCode), retName);
                    if (!Directory.Exists(retName))
                    {
                        Directory.CreateDirectory(retName);
                    }
                    retName += updateFile.Name;
                    EnsureInsideFolder(GetToolStartPath(toolCode), retName);
                }
                else
                {
                    retName = GetToolStartPath(toolCode) + updateFile.Name;
                    EnsureInsideFolder(GetToolStartPath(toolCode), retName);
                }
            }
            return retName;
        }
        /// <summary>
        /// 获取下载保存的文件的FileName
        /// </summary>
        /// <param name="updateFile">升级文件</param>
        protected string GetStoredFileFullName(FileBean updateFile, string toolCode)
        {
            string retName = null;
            if (updateFile != null)
            {
                // Downloads go to a temp subfolder and are named by UuidName rather than by the
                // file's own name; a null file yields null.
                retName = GetToolStartPath(toolCode) + @"temp\" + updateFile.UuidName;
                EnsureInsideFolder(GetToolStartPath(toolCode) + @"temp\", retName);
            }
            return retName;
        }
        /// <summary>
        /// 校验文件路径位于指定目录之内
        /// </summary>
        /// <param name="baseDir">目录</param>
        /// <param name="fullName">文件路径</param>
        private static void EnsureInsideFolder(string baseDir, string fullName)
        {
            string basePath = Path.GetFullPath(baseDir);
            // The trailing separator stops a sibling folder with the same prefix from passing. For
            // example, base "Tool\A\" rejects "Tool\AB\f", which would otherwise start with
            // "Tool\A".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments first, so the prefix test compares against the
            // real location.
            string target = Path.GetFullPath(fullName);
            if (!target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("文件路径超出目标目录: " + fullName);
            }
        }
    }
}
