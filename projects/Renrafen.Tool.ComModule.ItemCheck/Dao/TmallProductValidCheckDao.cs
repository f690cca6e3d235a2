/*
 * Reads and writes data for the Tmall product check through the Session inherited from
 * CommonBaseDao: it loads an item's Sp_sysSort record and its Sp_property rows by item id, and
 * saves a Cp_item by its key.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.Dao
{
    public class TmallProductValidCheckDao : CommonBaseDao, ITmallProductValidCheckDao
    {
        /// <summary>
        /// 用于校验天猫产品属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetEntityByItemId(int itemId)
        {
            Sp_sysSort spSysSort = new Sp_sysSort();
            // An itemId of 0 skips the query and returns the new, empty Sp_sysSort built above.
            if (itemId != 0)
            {
                spSysSort = Session.GetFristEntityByWhere<Sp_sysSort>("itemid={0}", itemId);
            }
            return spSysSort;
        }
        /// <summary>
        /// 修改Cp_item
        /// </summary>
        /// <param name="item"></param>
        public void ModifyCpItem(Cp_item item)
        {
            Session.UpdateByKey(item);
        }
        /// <summary>
        /// 获取Sp_property
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            IList<Sp_property> spPropertyList = Session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
            // A null query result becomes an empty list, so callers can iterate the result without
            // a null check.
            if (spPropertyList == null)
            {
                spPropertyList = new List<Sp_property>();
            }
            return spPropertyList;
        }
    }
}
