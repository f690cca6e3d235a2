/*
 * Gives service classes a protected hook for collecting their data-access objects into a private
 * list that derived classes cannot read back.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.CCJOrderPrint.Service
{
    public class CommonBaseService
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// 注册dao对象
        /// </summary>
        /// <param name="dao"></param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }
    }
}
