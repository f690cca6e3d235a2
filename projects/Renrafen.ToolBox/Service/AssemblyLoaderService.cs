/*
 * Loads a tool's assemblies from its folder under the application directory and merges the
 * components they declare into the running Autofac container. GetToolAsemblys first asks the data
 * layer for the tool's related tools and loads and registers each of them, then does the same for
 * the tool itself, and finally returns the assemblies in the tool's folder. A static list records
 * each tool code whose folder has been loaded, and IsLoaded reads that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using System.Reflection;
using Renrafen.ToolBox.Register;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Autofac;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 程序集加载服务类
    /// </summary>
    class AssemblyLoaderService : IAssemblyLoaderService, IServiceBase
    {
        #region 静态域
        /// <summary>
        /// 保存已加载的工具
        /// </summary>
        private static IList<string> _listToolLoaded = null;
        #endregion

        #region 域
        /// <summary>
        /// 程序集数据访问接口
        /// </summary>
        private IAssemblyLoaderDao _assemblyLoaderDao = null;
        #endregion

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="assemblyLoaderDao">程序集数据访问接口</param>
        public AssemblyLoaderService(IAssemblyLoaderDao assemblyLoaderDao)
        {
            // The static list is replaced on every construction, so creating another instance
            // forgets which tools earlier instances loaded.
            _listToolLoaded = new List<string>();
            this._assemblyLoaderDao = assemblyLoaderDao;
        }

        #endregion

        #region public方法

        /// <summary>
        /// 获取工具集合
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        public IList<Assembly> GetToolAsemblys(string toolCode)
        {
            IList<Assembly> listAssembly = new List<Assembly>();
            if (string.IsNullOrEmpty(toolCode))
            {
                return listAssembly;
            }
            IList<Tool_rel> listRelTool = this._assemblyLoaderDao.GetRelTools(toolCode);
            if (listRelTool != null && listRelTool.Count > 0)
            {
                for (int i = 0; i < listRelTool.Count; i++)
                {
                    // Related tools are registered before the requested tool. Passing true asks
                    // the loader for only newly loaded assemblies, and each batch is registered as
                    // soon as it is loaded.
                    listAssembly = this.LoadTool(listRelTool[i].Reltoolcode, true);
                    this.Register(listAssembly);
                }
            }
            listAssembly = this.LoadTool(toolCode, true);
            this.Register(listAssembly);

            // The final load passes false, so the returned list is not limited to newly loaded
            // assemblies, and the caller gets the folder's assemblies even when this call
            // registered nothing new.
            return this.LoadTool(toolCode, false);
        }
        /// <summary>
        /// 是否已加载
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        public bool IsLoaded(string toolCode)
        {
            // Reports only codes that LoadTool has processed since this service was last
            // constructed; it does not look at the folder on disk.
            if (_listToolLoaded.Contains(toolCode))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region private 方法

        private string GetToolPath(string toolCode)
        {
            // Example: code "A1" gives CurrentDomainDirectory + "Tool/A1".
            return AppConfig.CurrentDomainDirectory + "Tool/" + toolCode;
        }
        /// <summary>
        /// 加载新下载的工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        private IList<Assembly> LoadTool(string toolCode,bool onlyNewLoaded)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return new List<Assembly>();
            }
            string path = this.GetToolPath(toolCode);

            AssemblyLoader assemblyLoader = AssemblyLoader.Singleton;
            IList<Assembly> listAsm= assemblyLoader.LoadAssembliesOnlyInPath(path, true, onlyNewLoaded);
            // The code is recorded whether or not the folder yielded any assemblies.
            if (!_listToolLoaded.Contains(toolCode))
            {
                _listToolLoaded.Add(toolCode);
            }
            return listAsm;
        }

        /// <summary>
        /// 注册程序集
        /// </summary>
        /// <param name="listAssembly"></param>
        private void Register(IList<Assembly> listAssembly)
        {
            if (listAssembly != null && listAssembly.Count > 0)
            {
                for (int i = 0; i < listAssembly.Count; i++)
                {
                    ContainerBuilder builder = ContainerBuilderFactory.GetContainerBuilderFromAssebly(listAssembly[i]);
                    // Each assembly's builder is built into the existing shared container instead
                    // of a new one, so registrations accumulate across loads.
                    builder.Build(ObjectGetter.Container);
                }
            }
        }

        #endregion
    }
}
