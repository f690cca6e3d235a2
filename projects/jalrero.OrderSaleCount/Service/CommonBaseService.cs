/*
 * Base class that lets derived services record their data-access objects in a private list through
 * RegisterDao.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Service
{
    public class CommonBaseService
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }
    }
}
