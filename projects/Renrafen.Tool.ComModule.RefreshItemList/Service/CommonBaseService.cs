/*
 * Keeps ToolCode in step across the DAOs that a service registers: setting ToolCode on the service
 * copies the value to every DAO registered so far. A DAO registered after that assignment does not
 * receive the code, so RegisterDao calls must come before ToolCode is set.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.RefreshItemList.Service
{
    /// <summary>
    /// 公共的服务类
    /// </summary>
    public class CommonBaseService
    {
        /// <summary>
        /// 工具代码
        /// </summary>
        private string _toolCode = null;

        /// <summary>
        /// 保存各个对象
        /// </summary>
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// 注册Dao的方法
        /// </summary>
        /// <param name="dao"></param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // Duplicates are not checked; a DAO added twice simply receives the code twice.
            _daoList.Add(dao);
        }

        /// <summary>
        /// 工具代码
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;

                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
    }
}
