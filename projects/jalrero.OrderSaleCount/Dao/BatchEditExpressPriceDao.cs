/*
 * Reads and writes the Sys_shipTempLate rows through the Session inherited from CommonBaseDao.
 * GetAllShipTemplate loads the rows whose del column is 0. SaveEditData writes an edited list back
 * one entity at a time, matching each by its Shipcompanyid.
 */
using System.Collections.Generic;

using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Dao
{
    /// <summary>
    /// 批量修改快递费数据访问层
    /// </summary>
    public class BatchEditExpressPriceDao : CommonBaseDao, IBatchEditExpressPriceDao, IDaoBase
    {
        /// <summary>
        /// 获取所有快递公司模板
        /// </summary>
        /// <returns>快递公司模板信息集合</returns>
        public IList<Sys_shipTempLate> GetAllShipTemplate()
        {
            IList<Sys_shipTempLate> shipTemplateList = new List<Sys_shipTempLate>();
            shipTemplateList=this.Session.GetEntityListByWhere<Sys_shipTempLate>("del=0");
            return shipTemplateList;
        }

        /// <summary>
        /// 保存修改的数据
        /// </summary>
        /// <param name="shipTemplateList">快递公司模板信息集合</param>
        /// <returns>成功或失败</returns>
        public bool SaveEditData(IList<Sys_shipTempLate> shipTemplateList)
        {
            bool result = true;
            foreach (Sys_shipTempLate shiptemp in shipTemplateList)
            {
                // Each update is keyed on shipcompanyid, so every row with that id receives this
                // entity's values.
                this.Session.UpdateByWhere(shiptemp, "shipcompanyid=" + shiptemp.Shipcompanyid);
            } 

            // result is never set to false; an exception from UpdateByWhere leaves the loop
            // instead, and rows updated before it keep their changes.
            return result;
        }
    }
}
