/*
 * Gives derived services a place to register their data-access objects: RegisterDao appends each
 * one to a private list that starts empty.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// 业务层服务基类
    /// </summary>
    public class CommonBaseService
    {
        #region 变量

        /// <summary>
        /// 数据库所有的Sql数据层
        /// </summary>
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        #endregion

        #region  构造函数

        public CommonBaseService()
        {
        }

        #endregion

        #region 方法

        /// <summary>
        /// 注册SQL数据层
        /// </summary>
        /// <param name="dao">SQL数据层</param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // Appends with no null or duplicate check, so registering the same dao twice stores it
            // twice.
            _daoList.Add(dao);
        }

        #endregion
    }
}
