/*
 * Returns a shop's sort records, skipping any marked isdelete.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Dao
{
    class SelectShopSortsDao:BaseDao,ISelectShopSortsDao
    {
        public IList<Sys_shopSort> GetShopSorts(int shopId)
        {
            return Session.GetEntityListByWhere<Sys_shopSort>("shopid={0} and isdelete=0", shopId);
        }
    }
}
