using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 程序集加载器：加载某个目录中的程序集，并记住已加载的程序集
    /// Loads the assemblies (.dll, .exe) of a folder and remembers what it has loaded, so a
    /// folder loaded again can report only the newly loaded ones. Assemblies it has loaded also
    /// satisfy the references of assemblies loaded from other folders.
    /// </summary>
    public class AssemblyLoader
    {
        private static readonly AssemblyLoader _singleton = new AssemblyLoader();

        private readonly object _sync = new object();
        private readonly Dictionary<string, Assembly> _loaded = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);

        private AssemblyLoader()
        {
            AppDomain.CurrentDomain.AssemblyResolve += this.OnAssemblyResolve;
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static AssemblyLoader Singleton
        {
            get { return _singleton; }
        }

        /// <summary>
        /// 加载目录中的程序集
        /// </summary>
        /// <param name="path">目录；不存在时返回空集合</param>
        /// <param name="includeSubDirectories">是否也加载子目录中的程序集</param>
        /// <param name="onlyNewLoaded">true：只返回本次新加载的程序集；false：返回目录中所有程序集</param>
        public IList<Assembly> LoadAssembliesOnlyInPath(string path, bool includeSubDirectories, bool onlyNewLoaded)
        {
            IList<Assembly> listAssembly = new List<Assembly>();
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return listAssembly;
            }
            SearchOption option = includeSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            List<string> files = new List<string>(Directory.GetFiles(path, "*.dll", option));
            files.AddRange(Directory.GetFiles(path, "*.exe", option));
            files.Sort(StringComparer.OrdinalIgnoreCase);

            lock (this._sync)
            {
                foreach (string file in files)
                {
                    string fullPath = Path.GetFullPath(file);
                    Assembly assembly;
                    if (this._loaded.TryGetValue(fullPath, out assembly))
                    {
                        if (!onlyNewLoaded)
                        {
                            listAssembly.Add(assembly);
                        }
                        continue;
                    }
                    try
                    {
                        assembly = Assembly.LoadFrom(fullPath);
                    }
                    catch (BadImageFormatException)
                    {
                        // 非托管文件（本机dll）不是程序集，跳过
                        continue;
                    }
                    this._loaded[fullPath] = assembly;
                    listAssembly.Add(assembly);
                }
            }
            return listAssembly;
        }

        /// <summary>
        /// 引用的程序集找不到时，从已加载的程序集中按名称查找
        /// </summary>
        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            lock (this._sync)
            {
                foreach (Assembly assembly in this._loaded.Values)
                {
                    if (string.Equals(assembly.GetName().Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return assembly;
                    }
                }
            }
            return null;
        }
    }
}
