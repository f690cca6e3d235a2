/*
 * Keeps a list of registered data access objects and pushes the tool code to each of them whenever
 * ToolCode is set, so a derived service and its DAOs share one tool code.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.Service
{
    class CommonBaseService
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>() ;

        /// <summary>
        /// 注册数据访问层
        /// </summary>
        /// <param name="dao"></param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // A DAO registered after ToolCode was set keeps its own value until ToolCode is
            // assigned again.
            _daoList.Add(dao);
        }


        private string _toolCode = null;
        /// <summary>
        /// 工具代码
        /// </summary>
        public string ToolCode
        {
           get
            {
                return _toolCode;
            }
            set
            {
                _toolCode = value;
                // Every registered DAO is updated, so a DAO added twice gets the value twice.
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }


    }
}
