// CommonBaseService: the base of this tool's download and print services, written from them (RegisterDao) as the other order tools' copies
// (e.g. part 004's) hold it; no part of this tool holds it.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Service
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
