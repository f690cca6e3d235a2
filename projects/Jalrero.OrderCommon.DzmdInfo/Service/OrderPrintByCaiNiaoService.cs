/*
 * Service behind waybill printing that mostly passes calls straight to the injected print dao:
 * order logistics-number and encrypted-data updates, sender addresses, order products, packaging
 * records, split encrypted data and ship templates. Its one method with logic,
 * InsertOrUpdateLogisticNoCount, first makes sure the statistics column has been widened for the
 * sysId, tracked in a comma-separated user config entry. It then merges the incoming logistics
 * numbers into the stored record for the order. If widening failed, it trims the oldest numbers
 * until the list fits in 1000 characters, then saves.
 */
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// 菜鸟打印service
    /// </summary>
    public class OrderPrintByCaiNiaoService : IOrderPrintByCaiNiaoService, IServiceBase
    {
        /// <summary>
        /// 菜鸟打印dao
        /// </summary>
        IOrderPrintByCaiNiaoDao _dao;

        /// <summary>
        /// 菜鸟打印service
        /// </summary>
        /// <param name="dao"></param>
        public OrderPrintByCaiNiaoService(IOrderPrintByCaiNiaoDao dao)
        {
            _dao = dao;
        } 

        /// <summary>
        /// 更新订单物流单号
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(int sysId, IList<Bill_orders> listOrder)
        {
            // The whole list is updated in one dao call; UpdateEncryptedData below has the same
            // shape for the encrypted fields.
            _dao.UpdateOrderLogisticNo(sysId, listOrder);
        } 

        /// <summary>
        ///  更新订单加密数据
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="listOrder"></param>
        public void UpdateEncryptedData(int sysId, IList<Bill_orders> listOrder)
        {
            _dao.UpdateEncryptedData(sysId, listOrder);
        } 
        
        /// <summary>
        ///  获取订单发货人信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_delivery GetBillDeliveryAddress(int sysId, int id)
        {
            return _dao.GetBillDeliveryAddress(sysId, id);
        }

        /// <summary>
        ///   获取所有订单发货人信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Bill_delivery> GetBillDeliveryAddressesList(int sysId)
        {
            return _dao.GetBillDeliveryAddressesList(sysId);
        } 

        /// <summary>
        ///  获取物流单号(只有一个物流单号)
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCounts GetLogisticsNoCount(string orderCode,int sysId)
        {
            // Arguments are orderCode then sysId, the reverse of most lookups.
            // InsertOrUpdateLogisticNoCount uses the same dao call to find the stored record.
            return _dao.GetLogisticsNoCount(orderCode, sysId);
        }

        /// <summary>
        ///入库/更新保存物流单号统计
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        /// <param name="sysId"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCounts bill_LogisticsNoCount,int sysId)
        {
            //判断是否修改过,没改过修改一下字段长度
            string changeSysId = ConfigData.GetUserConfig("ChangeBill_LogisticsNoCounts", "ChangeOrder", "Sysid", "");
            // The config lists sysIds already widened, e.g. "3,12". A sysId found here skips the
            // column change; one not found triggers it on this call.
            string[] configs = changeSysId.Split(',');
            bool isChange = false;
            // Starts true, so a sysId already marked as changed never reaches the 1000-character
            // trimming below.
            bool isSuccessChangeDb = true;
            foreach (string item in configs)
            {
                if (item == DataConvert.ToString(sysId))
                {
                    isChange = true; break;
                }
            }

            if (!isChange)
            {
                isSuccessChangeDb = _dao.ChangeBill_LogisticsNoCountsLength(sysId);
                if (isSuccessChangeDb)
                {
                    // Written only after success, so a failed change is tried again on the next
                    // save. Appending to an empty config gives ",12"; splitting that yields an
                    // empty entry plus "12", which still matches later.
                    ConfigData.SetUserConfig("ChangeBill_LogisticsNoCounts", "ChangeOrder", "Sysid", changeSysId + "," + sysId.ToString());

                }
            }

            //根据订单号获取该订单的物流单号统计记录
            Bill_LogisticsNoCounts bill_LogisticsNoCount2 = _dao.GetLogisticsNoCount(bill_LogisticsNoCount.OrderCode, sysId);

            //判断物流单号是否包含本次面单的物流单号，若不包含则添加进来
            if (bill_LogisticsNoCount2 != null)
            {
                // Merge example: stored "A,B" and incoming "B,C" give "A,B,C". Each incoming
                // number is tested with a substring check against the whole stored string, not
                // compared entry by entry. The result overwrites the caller's object.
                string newLogisticsNo = bill_LogisticsNoCount2.LogisticsNo;
                foreach (string item in bill_LogisticsNoCount.LogisticsNo.Split(','))
                {
                    if (!bill_LogisticsNoCount2.LogisticsNo.Contains(item))//若物流单号集合中不包含本次面单的物流单号，则添加进来
                    {
                        newLogisticsNo = newLogisticsNo + "," + item;
                    }
                }
                bill_LogisticsNoCount.LogisticsNo = newLogisticsNo;
            }

            if (!isSuccessChangeDb)//若修改数据库数据库logisticsno长度不成功，则截取最新物流单号
            {
                // Each pass drops the leading, oldest entry up to and including the first comma,
                // until the string is at most 1000 characters; e.g. an over-long "A,B,C" becomes
                // "B,C".
                while (bill_LogisticsNoCount.LogisticsNo.Length > 1000)
                {
                    bill_LogisticsNoCount.LogisticsNo = bill_LogisticsNoCount.LogisticsNo.Substring(bill_LogisticsNoCount.LogisticsNo.IndexOf(",") + 1);
                }
            }

            // Saves the caller's changed object, so after return its LogisticsNo holds the merged
            // and possibly trimmed list.
            _dao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount,sysId);

 
        }

        /// <summary>
        /// 获取订单产品
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Bill_product> GetOrderProductList(int orderId, int sysId)
        {
            return _dao.GetOrderProductList(orderId, sysId);
        } 

        /// <summary>
        ///  打印组装包材 保存到数据库
        /// </summary>
        /// <param name="billExpress"></param>
        public void InsertBillExpress(Bill_Express billExpress)
        {
             // This and the packaging, split-encrypted-data and template methods below take no
             // sysId and forward their arguments unchanged.
             _dao.InsertBillExpress( billExpress);
        }

        public void DeleteBillExpress(IList<int> ids)
        {
            _dao.DeleteBillExpress(ids);
        }

        public IList<Bill_Express> GetBillExpress()
        {
            return _dao.GetBillExpress();
        }

        public void InsertSplitEncryptedData(Bill_SplitEncryptedDatas encryptedData)
        {
            _dao.InsertSplitEncryptedData(encryptedData);
        }

        /// <summary>
        /// Looks up split encrypted data by logistics number alone, the counterpart of
        /// InsertSplitEncryptedData.
        /// </summary>
        public Bill_SplitEncryptedDatas GetSplitEncryptedData(string logiscticsNo)
        {
            return _dao.GetSplitEncryptedData(logiscticsNo);
        }

        public Sys_shipTemplate GetTemplateByName(string Logisticsprinttmpname)
        {
            return _dao.GetTemplateByName(Logisticsprinttmpname);
        }

        /// <summary>
        /// Forwards companyId as the key of the dao's GetTemplateById. The three template lookups
        /// differ only in the key they pass.
        /// </summary>
        public Sys_shipTemplate GetTemplateById(int companyId)
        {
            return _dao.GetTemplateById(companyId);
        }

        public Sys_shipTemplate GetTemplateByShipTemplateId(int shipTemplateId)
        {
            return _dao.GetTemplateByShipTemplateId(shipTemplateId);
        }
    }
}
