/*
 * Base class that lets subclasses collect their data-access objects into one private list through
 * RegisterDao.
 */
using jalrero.OrderSaleQuery.Common;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.OrderSaleQuery.Service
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
