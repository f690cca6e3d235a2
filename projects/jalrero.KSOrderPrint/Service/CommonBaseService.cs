/*
 * Keeps a list of DAOs that derived services register; RegisterDao appends without removing
 * duplicates.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.KSOrderPrint.Service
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
