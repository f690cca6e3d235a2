/*
 * Stores a tool code for a service and copies each new value to every DAO registered through
 * RegisterDao, so DAOs should be registered before ToolCode is set.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 通用服务基础类
    /// </summary>
    public class CommonBaseService
    {

        private string _toolCode = null;

        /// <summary>
        /// 当前工具编码
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                // Only DAOs already in the list get the value; one registered later keeps its own
                // code until ToolCode is set again.
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }

        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// 注册DAO，收集当前服务使用过的DAO对象
        /// 便于初始化当前服务的工具编码
        /// </summary>
        /// <param name="dao">预注册的DAO</param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // Duplicates are not filtered; a DAO added twice is simply assigned twice.
            _daoList.Add(dao);
        }
    }
}
