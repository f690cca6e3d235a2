/*
 * Base class that lets subclasses add DAO objects, one call per DAO, to a private list created
 * with each instance.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.OrderPrint.Service
{
    public class CommonBaseService
    {

        private IList<ICommonDaoBase> _daoList=new List<ICommonDaoBase>();

        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        
        }
    }
}
