// CommonBaseService: the base of this tool's services that register their daos (ExportOrderService, the print services); no part of this tool holds it, as the other order tools' copies (136_jalreroOrderPrintService).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.WeldeNo.Service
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
