using System.Collections.Generic;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.Dao
{
    /// <summary>
    /// 快递单模板的默认省份（Provinces：发往这些省份的订单默认用该模板）
    /// </summary>
    public class DefaultProvinceDao : CommonBaseDao, IDefaultProvinceDao, IDaoBase
    {
        public string getProvincesById(int tempId)
        {
            return Session.ExecuteScalarToString("select Provinces from sys_shipTemplate where id={0}", tempId);
        }

        public void SaveProvinces(int tempId, string provinces)
        {
            Session.ExecuteNonQuery("update sys_shipTemplate set Provinces={0} where id={1}", provinces, tempId);
        }

        /// <summary>
        /// 设了默认省份的模板
        /// </summary>
        public IList<Sys_shipTemplate> GetNotNullUsesShipTemplate()
        {
            return Session.GetEntityListByWhere<Sys_shipTemplate>("Provinces is not null and Provinces<>''");
        }

        /// <summary>
        /// 平台sysId订单数据库中的发货地址
        /// </summary>
        public Bill_delivery GetBillDeliveryAddress(int sysId, int id)
        {
            return SessionHelper.GetSessionBySysId(sysId).GetEntityByKey<Bill_delivery>(id);
        }
    }
}
