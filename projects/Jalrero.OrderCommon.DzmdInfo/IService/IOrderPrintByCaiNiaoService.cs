using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    /// <summary>
    /// Persistence for waybill numbers, sender addresses, express records, split encrypted data and
    /// templates used when printing through CaiNiao.
    /// </summary>
    public interface IOrderPrintByCaiNiaoService : IServiceBase
    {
        /// <summary>
        /// 更新订单的运单号（非批量或拆分的情况）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="listOrder"></param>
        void UpdateOrderLogisticNo(int sysId, IList<Bill_orders> listOrder);

        /// <summary>
        /// 保一份加密数据
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="listOrder"></param>
        void UpdateEncryptedData(int sysId, IList<Bill_orders> listOrder);

     

        /// <summary>
        /// 根据sysId 和id 获取发件地址对象
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        Bill_delivery GetBillDeliveryAddress(int sysId, int id);

        /// <summary>
        /// 获取运单号分割表（为空则返还空对象）
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        Bill_LogisticsNoCounts GetLogisticsNoCount(string orderCode,int sysId);

        /// <summary>
        /// 插入或更新订单运单号信息（目前用作插入）
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        /// <param name="sysId"></param>
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCounts bill_LogisticsNoCount, int sysId);

        /// <summary>
        /// 获取订单商品集合
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Bill_product> GetOrderProductList(int orderId,int sysId);


        /// <summary>
        /// 插入物流信息
        /// </summary>
        /// <param name="billExpress"></param>
        void InsertBillExpress(Bill_Express billExpress);

        /// <summary>
        /// 根据id删除物流信息
        /// </summary>
        /// <param name="ids"></param>
        void DeleteBillExpress(IList<int> ids);

        /// <summary>
        /// 获得运单号-订单号集合
        /// </summary>
        /// <returns></returns>
        IList<Bill_Express> GetBillExpress();
        /// <summary>
        /// 获取当前店铺可见的所有发货地址信息
        /// </summary>
        /// <returns></returns>
        IList<Bill_delivery> GetBillDeliveryAddressesList(int sysId);

        /// <summary>
        /// 保存加密数据
        /// </summary>
        /// <param name="encryptedData"></param>
        void InsertSplitEncryptedData(Bill_SplitEncryptedDatas encryptedData);
        /// <summary>
        /// 取加密数据
        /// </summary>
        /// <param name="logiscticsNo"></param>
        /// <returns></returns>
        Bill_SplitEncryptedDatas GetSplitEncryptedData(string logiscticsNo);

        /// <summary>
        /// 根据打印模板名称获取打印模板
        /// </summary>
        /// <param name="Logisticsprinttmpname"></param>
        /// <returns></returns>
        Sys_shipTemplate GetTemplateByName(string Logisticsprinttmpname);
        /// <summary>
        /// 根据companyId 获取打印模板
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Sys_shipTemplate GetTemplateById(int companyId);

        /// <summary>
        /// 根据shipTemplateId 获取打印模板
        /// </summary>
        /// <param name="shipTemplateId"></param>
        /// <returns></returns>
        Sys_shipTemplate GetTemplateByShipTemplateId(int shipTemplateId);
    }
}
