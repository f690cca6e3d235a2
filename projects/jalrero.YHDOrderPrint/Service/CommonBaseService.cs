/*
 * Lets derived services register data-access objects, collecting them in a private list.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.YHDOrderPrint.Service
{
    public class CommonBaseService
    {
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // Each call appends, so registering the same object twice stores it twice.
            this._daoList.Add(dao);
        }
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
    }
}
