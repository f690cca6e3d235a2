// CommonBaseService: no part of this tool holds it; written after the Amazon tool's CommonBaseService (part 004), the tool its files follow.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.SoldaFen.Common;

namespace jalrero.SoldaFen.Service
{
    public class CommonBaseService
    { 
        /// <summary>
        /// Each service instance keeps its own list; registering the same DAO twice adds it twice.
        /// </summary>
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
    
        protected void RegisterDao(ICommonDaoBase dao)
        {
            this._daoList.Add(dao);
        }
    }
}
