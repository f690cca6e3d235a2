// CommonBaseService: the base of this tool's services, which no Suning part holds; this tool's copy of the KS tool's (part 109).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// Keeps the DAOs registered by a subclass in a per-instance list.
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
