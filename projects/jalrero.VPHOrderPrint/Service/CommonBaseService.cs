// CommonBaseService: the base of this tool's services that register their daos (no part of this tool holds it), as the Mengtui tool's own (part 133).
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;


namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// Keeps the DAOs registered by derived services; the list is private and only ever appended
    /// to.
    /// </summary>
    public class CommonBaseService  
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

      
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }
    }
}
