/*
 * Reads and saves which delivery address each shop uses by default, kept in Sys_ShopDefault rows
 * keyed by shop id. GetDefaultAddressByShopId goes from that table's deliveryAddressId to the
 * address row. UpdateShopDefault writes the shop's row as either an update or an insert.
 */
using System;
using System.Data;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.Common.Dao;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.YHDOrderPrint.Dao
{
    public class ChooseDiffPeopleDao : CommonBaseDao, IChooseDiffPeopleDao
    {
        public  DbEntity.Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            DataTable dt = GetShopDefaultByShopId(shopId);
            // A shop with no Sys_ShopDefault row has no default address, so null is returned. If
            // there are several rows, only the first is used.
            if (dt.Rows.Count == 0)
                return null;
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id ={0}", new object[] { dt.Rows[0]["deliveryAddressId"] });
        }

        public DataTable GetPeopleByShopId()
        {
            return this.Session.GetDataTable<jalrero.YHDOrderPrint.DbEntity.Bill_deliveryAddress>("1=1", new object[] { });
        }

         
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return this.Session.GetDataTable<jalrero.YHDOrderPrint.DbEntity.Sys_ShopDefault>("shopId ={0}", new object[] { shopId });
        }

        
        

        /// <summary>
        /// Copies the Id of the shop's existing row into the entity so the save updates that row
        /// instead of adding a second one for the same shop. Errors are logged and not rethrown.
        /// </summary>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            if (null == shopDefault) return;
            try
            {
                DataTable dt = Session.GetDataTable<Sys_ShopDefault>("shopId = {0}", new object[] { shopDefault.Shopid });
                // When no row exists yet, the entity is saved with whatever key it already
                // carries.
                if (dt.Rows.Count == 0)
                    Session.InsertOrUpdateByKey<Sys_ShopDefault>(shopDefault);
                else
                {
                    shopDefault.Id = DataConvert.ToInt(dt.Rows[0]["Id"].ToString());
                    Session.UpdateByKey<Sys_ShopDefault>(shopDefault);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("设置店铺发货人失败！"+ex);
            }
        }
    }
}
