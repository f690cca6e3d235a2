/*
 * Reads an item's Sp_property rows where issellpro=0, deletes a single property row by its own id,
 * and inserts a Cp_item record, all through the inherited Session. GetPropertyList returns the
 * session result as is, with no empty-list fallback.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.DbEntity.Dto;

namespace Renrafen.Tool.ComModule.ItemCheck.Dao
{
    public class TmallProductConvertDao : CommonBaseDao,ITmallProductConvertDao
    {
        /// <summary>
        /// 商品属性
        /// </summary>
        /// <returns></returns>
        public IList<Sp_property> GetPropertyList(int itemId)
        {
            IList<Sp_property> pro = this.Session.GetEntityListByWhere<Sp_property>("itemid={0} and issellpro=0 ",  itemId);

            return pro;

        }

        public void DeleteItemProperty(Int32 id)
        {
            Session.DeleteByWhere<Sp_property>(" id={0} ",id);
        }


        public void AddToProduct(Cp_item cpItem)
        {
            Session.Insert<Cp_item>(cpItem);
        }
    }
}
