/*
 * Gathers what waybill printing needs: which product fields a shipping template shows, its
 * direct-print labels, delivery addresses, order products and their short titles, plus per-order
 * logistics-number counters and waybill counts. Template label lookups go to ShipTemplateDao,
 * print content to DzmdSetPrintContentDao and waybill counting to WaybillCountDao, each created
 * anew inside the method that uses it. Everything else goes through the inherited Session, and the
 * methods need no particular call order.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using jalrero.Tool;
using Renrafen.CommonUtil;
using jalrero.SoldaFen.Common;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.DbEntity.ViewEntity;
using jalrero.DbEntity;
using FCCSDK;
using jalrero.SoldaFen.IDao;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Entity;

namespace jalrero.SoldaFen.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        /// <summary>
        /// Looks up five labels of the template by their fixed display names and copies each Show
        /// flag into the result. When a label is missing, the matching property keeps whatever
        /// value the new entity was created with.
        /// </summary>
        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            LoginsiticsLabelShowEntity OrderAttribute = new LoginsiticsLabelShowEntity();
            ShipTemplateDao shipTemplateDao = new ShipTemplateDao();
            Sys_shipTemplateLable templateLable = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商家编码");
            if(templateLable!=null)
            {
                OrderAttribute.ProCodeIsShow = templateLable.Show;
            }
            templateLable = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品名称");
             if (templateLable != null)
            {
                OrderAttribute.ProNameIsShow = templateLable.Show;

            }
             templateLable = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "数量/总计");
             if (templateLable != null)
             {
                 OrderAttribute.ProNumsIsShow = templateLable.Show;

             }
             // The name contains full-width parentheses and must match the stored label text
             // exactly.
             templateLable = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "销售属性（仅显示值）");
             if (templateLable != null)
             {
                 OrderAttribute.ProSellPropertyIsShow = templateLable.Show;

             }
             templateLable = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品简称");
             if (templateLable != null)
             {
                 OrderAttribute.ProShortNameIsShow = templateLable.Show;

             }
            return OrderAttribute;
        }

        /// <summary>
        ///  获得物流面单显示项
        /// </summary>
        /// <param name="shipTemplateId"></param>
        /// <returns></returns>
        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            ShipTemplateDao shipTemplateDao = new ShipTemplateDao();
          // Returns only this template's labels whose name begins with the prefix 直接打印, using a
          // LIKE pattern.
          return   shipTemplateDao.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId);
        }

        /// <summary>
        /// 通过id查找发货地址信息
        /// </summary>
        /// <param name="deliveryAddressId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            // Looked up by primary key, whereas ChooseSalerDao.GetDeliveryAddress builds a where
            // clause on id.
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }
        /// <summary>
        /// 根据订单id,获得订单下的所有商品
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
        }

        /// <summary>
        /// 根据onlineKey获得商品简称,如果没有返回空
        /// </summary>
        /// <param name="onlineKey"></param>
        /// <param name="skuOnlineKey"></param>
        /// <returns></returns>
        public string GetShortTitleByOnlineKey(string onlineKey,string skuOnlineKey)
        {
            // The first row matching onlineKey wins. No match gives string.Empty rather than null,
            // so callers need only test for an empty string.
            Bill_itemShortName billItemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            if (billItemShortName != null)
            {
                return billItemShortName.Itemshortname;
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据onlnieKey查询商品简称，如果商品简称不存在，则返回空
        /// </summary>
        /// <param name="onlineKey"></param>
        /// <returns></returns>
        public string GetShortTitleByOnlineKey(string onlineKey)
        {
            Bill_itemShortName billItemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            if (billItemShortName != null)
            {
                return billItemShortName.Itemshortname;
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据商品商家编码查询商品简称
        /// </summary>
        /// <param name="billorderproduct"></param>
        /// <returns></returns>
        public string GetShortTitleByOrderCode(Bill_orderProduct billorderproduct)
        {
            // With an order code, the lookup matches on order code; otherwise it matches on
            // product name. Either way, the first matching row's short title is returned, and an
            // empty title becomes string.Empty.
            if (!string.IsNullOrEmpty(billorderproduct.Ordercode))
            {
                Bill_orderProduct prdOrder = Session.GetFristEntityByWhere<Bill_orderProduct>("Ordercode = {0}", billorderproduct.Ordercode);
                if (!string.IsNullOrEmpty(prdOrder.Shorttitle))
                {
                    return prdOrder.Shorttitle;
                }return string.Empty;
            }
            else
            {
                Bill_orderProduct prdOrder = Session.GetFristEntityByWhere<Bill_orderProduct>("Productname = {0}", billorderproduct.Productname);
                if (!string.IsNullOrEmpty(prdOrder.Shorttitle))
                {
                    return prdOrder.Shorttitle;
                }return string.Empty;
            }
        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            // The condition 0=0 is always true, so this returns every short-name row through the
            // where-based query call.
            return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}", 0);
        }


        public string ToolCode { get; set; }


        /// <summary>
        /// 获取模板数据
        /// </summary>
        /// <returns>The ship temp.</returns>
        /// <param name="dicPrinterNameAndSinglePrint">Dic printer name and single print.</param>
        public Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint)
        {
            ShipTemplateDao shipTemplateDao = new ShipTemplateDao();
            Sys_shipTemplate SysShipTemp = null;
            // Only the first printer key the dictionary enumerates is used, and only the first
            // order in its list. That order's logistics print template id selects the template. An
            // empty dictionary returns null, and the first list must hold at least one order.
            foreach (string printerName in dicPrinterNameAndSinglePrint.Keys)
            {
                SysShipTemp = shipTemplateDao.GetShipTemplateById(dicPrinterNameAndSinglePrint[printerName][0].Logisticsprinttmpid);
                break;
            }
            return SysShipTemp;
        }


        /// <summary>
        ///  获取商品数据 
        /// </summary>
        public string SelectDzmdPrdInfo(string id)
        {
            // Returns the product content string that DzmdSetPrintContentDao produces for this id.
            DzmdSetPrintContentDao dzmdSetPrintContentDao = new DzmdSetPrintContentDao();
            return dzmdSetPrintContentDao.SelectDzmdPrdInfo(id);
        }


        /// <summary>
        /// 保存单号总次数
        /// </summary>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            // An Id above zero marks a row already stored, which is updated by key. An Id of 0 or
            // less inserts a new counter row.
            if (bill_LogisticsNoCount.Id > 0)
            {
                Session.UpdateByKey<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
            else
            {
                Session.Insert<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }

        }

        /// <summary>
        /// 根据单号获取次数
        /// </summary>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            // Returns the first counter row whose ordercode matches. Together with
            // InsertOrUpdateLogisticNoCount this lets a caller read a count, change it and write
            // it back.
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }



        #region 保存面单次数
        /// <summary>
        ///保存面单次数
        /// </summary>
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            // Each call builds a new WaybillCountDao, and the save logic itself lives there.
            WaybillCountDao waybillCountDao= new WaybillCountDao();
            waybillCountDao.SaveWaybillCount(waybillCount);
        }
        #endregion

        #region 根据面单号，获取对象
        /// <summary>
        /// 根据面单号，获取对象
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            WaybillCountDao waybillCountDao = new WaybillCountDao();
            return waybillCountDao.GetWaybillCount(logisticsNo,operationType);
        }
        #endregion 

        #region 删除当前执行时间的次数
        /// <summary>
        ///删除当前执行时间的次数 
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            // The time string is passed through unchanged, so its format is whatever
            // WaybillCountDao.DeleteCount expects.
            WaybillCountDao waybillCountDao = new WaybillCountDao();
            waybillCountDao.DeleteCount(time);
        }
        #endregion 


        #region 根据面单号，获取对象
        /// <summary>
        /// 根据面单号，获取对象
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public bool GetWaybillCount(string logisticsNo, int operationType,string str)
        {
            // Uses the same lookup key as the two-argument overload, but forwards the extra string
            // to WaybillCountDao and returns the bool it gives instead of the entity.
            WaybillCountDao waybillCountDao = new WaybillCountDao();
            return waybillCountDao.GetWaybillCount(logisticsNo, operationType, str);
        }
        #endregion 

    }
}
