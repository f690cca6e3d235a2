/*
 * Gives derived service classes a protected way to record the data-access objects they use,
 * keeping them in a private list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.MLSOrderPrint.Service
{
    public class CommonBaseService
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
        /// <summary>
        /// 注册使用的Dao对象，使数据库操作方法可调用
        /// </summary>
        /// <param name="dao"></param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }
    }
}
