/*
 * Resolves where update files live on disk: the installed target of each FileBean and its
 * downloaded copy in a temp folder, both rooted at the parent of the application directory. Each
 * returned path is first normalised and checked to stay inside its expected root; a path that
 * escapes, for example through ".." in a name, yields null, which the callers treat as "skip this
 * file".
 */
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
namespace jalrero.AutoRepair.Upgrade
{
    class BaseServiceForDownOrUpgrade
    {

        /// <summary>
        /// Returns the parent of the application directory with a trailing directory separator, e.g.
        /// "C:\App\Tool\" gives "C:\App\". Empty or null input is returned as is.
        /// </summary>
        protected string GetToolStartPath()
        {
         
            string startpath =AppConfig.CurrentDomainDirectory;
            if (!string.IsNullOrEmpty(startpath))
            {
                // The trailing separator is trimmed first so the next step strips the last folder
                // rather than an empty segment.
                if (startpath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    startpath = startpath.TrimEnd(new char[1] { System.IO.Path.DirectorySeparatorChar });
                }
                // A separator at index 0 or none at all leaves the path as is; e.g. C:\ trims to
                // C:, has no separator left, and comes back as C:\ again.
                if (startpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) > 0)
                {
                    startpath = startpath.Substring(0, startpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                }
                if (!startpath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    startpath = startpath + System.IO.Path.DirectorySeparatorChar;
                }
            }
            return startpath;
        }

        protected string GetInstallFullName(FileBean updateFile)
        {
            string fileFullName = null;
            if (updateFile.Path != null && updateFile.Path.ToLower() == "@system")
            {
                fileFullName = System.Environment.SystemDirectory+ "\\" + updateFile.Name;
                if (!IsInsideFolder(System.Environment.SystemDirectory, fileFullName))
                {
                    return null;
                }
            }
            else if (!string.IsNullOrEmpty(updateFile.Path))
            {
                string basePath = GetToolStartPath();
                fileFullName = basePath + updateFile.Path;
                if (!fileFullName.EndsWith("\\"))
                {
                    fileFullName = fileFullName + "\\";
                }
                // Both the folder and the final file are checked, since Name alone could climb
                // back out of an accepted folder; the folder is only created after both checks
                // pass.
                if (!IsInsideFolder(basePath, fileFullName) || !IsInsideFolder(basePath, fileFullName + updateFile.Name))
                {
                    return null;
                }
                if (!System.IO.Directory.Exists(fileFullName))
                {
                    System.IO.Directory.CreateDirectory(fileFullName);
                }
                fileFullName = fileFullName + updateFile.Name;
            }
            else
            {
                fileFullName = GetToolStartPath() + updateFile.Name;
                if (!IsInsideFolder(GetToolStartPath(), fileFullName))
                {
                    return null;
                }
            }

            return fileFullName;
        }

        /// <summary>
        /// Compares normalised absolute paths; the trailing separator on the root stops "C:\AppX"
        /// from matching root "C:\App".
        /// </summary>
        private static bool IsInsideFolder(string folder, string fullName)
        {
            // An empty folder falls back to the current directory as the root.
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                root = root + System.IO.Path.DirectorySeparatorChar;
            }
            string target = System.IO.Path.GetFullPath(fullName);
            return target.StartsWith(root, System.StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Only builds the path temp\UuidName under the tool start path; unlike the string overload
        /// in DownloadFile it creates nothing, and a null bean gives null.
        /// </summary>
        protected string GetStoredFileFullName(FileBean updateFile)
        {
            string fullName = null;
            if (updateFile != null)
            {
                fullName = GetToolStartPath() + "temp\\" + updateFile.UuidName;
                if (!IsInsideFolder(GetToolStartPath() + "temp", fullName))
                {
                    return null;
                }
            }
            return fullName;
        }
    }
}
