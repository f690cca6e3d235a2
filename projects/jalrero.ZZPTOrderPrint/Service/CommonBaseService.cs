/*
 * Gives derived service classes a way to record the data-access objects they depend on, kept in a
 * private per-instance list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.ZZPTOrderPrint.Service
{
    /// <summary>
    /// 继承此类的服务类，必须在其构造函数里面使用RegisterDao方法注入所有涉及到的Dao类。
    /// </summary>
    public class CommonBaseService
    {
        /// <summary>
        /// Each service instance starts with its own empty list.
        /// </summary>
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
        /// <summary>
        /// 注入此服务类所依存的Dao类
        /// </summary>
        /// <param name="dao">服务层所依存的Dao生成类</param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // No null or duplicate check is made here, so registering the same dao twice stores it
            // twice.
            _daoList.Add(dao);
        }
    }
}
