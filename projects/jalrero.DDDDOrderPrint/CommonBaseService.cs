// CommonBaseService: this tool's copy of the same class of another order tool (136_jalreroOrderPrintService); no part holds this tool's.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.Service
{
    /// <summary>
    /// Holds the DAOs a derived service registers; the list only grows.
    /// </summary>
    public class CommonBaseService
    {

        private IList<ICommonDaoBase> _daoList=new List<ICommonDaoBase>();

        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        
        }
    }
}
