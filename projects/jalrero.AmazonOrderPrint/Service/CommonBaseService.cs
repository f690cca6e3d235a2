/*
 * Base class for services; each RegisterDao call appends to a private list, so registering the
 * same DAO twice stores it twice.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.Common;

namespace jalrero.AmazonOrderPrint.Service
{
    public class CommonBaseService
    { 
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
    
        protected void RegisterDao(ICommonDaoBase dao)
        {
            this._daoList.Add(dao);
        }
    }
}
