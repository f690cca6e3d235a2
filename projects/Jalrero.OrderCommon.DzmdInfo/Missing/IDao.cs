// The data-access interfaces of the e-waybill module that part 140 implements (Dao/) and calls (Service/) but does not declare.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.IDao
{
    /// <summary>
    /// E-waybill ship templates (sys_shipTemplate rows with isdzmd=1).
    /// </summary>
    public interface IDzmdShipTemplateDao : IDaoBase
    {
        DataTable GetShowShipCompnay();

        int GetCompanyID(int id);

        Sys_shipTemplate GetShipIdByName(string name);

        DataTable GetCompanyIds();

        DataTable GetShipCompanyIds();

        void UpdateCNPrintInfo(string info, int id);
    }

    /// <summary>
    /// The local record of the e-waybill numbers taken per order (bill_LogisticsNoCounts).
    /// </summary>
    public interface ILogisticsNoCountDao : IDaoBase
    {
        IList<Bill_LogisticsNoCounts> GetLogisticsNoCountList(int sysId, int pageNum);

        int GetTotalPageCount(int sysId, out int orderCount);

        void Delete(int sysId, string orderCodes);

        void Delete(int sysId);

        Bill_LogisticsNoCounts GetLogisticsNoCountByOrderCode(int sysId, string orderCode);

        IList<Bill_orders> GetOrderByLogisticNo(int sysId, string logisticNo);

        Bill_orders GetOrderByOrderCode(int sysId, string orderCode);

        void InsertOrUpdateLogisticNoCount(int sysId, Bill_LogisticsNoCounts bill_LogisticsNoCount);

        void UpdateOrderLogisticNoByCancel(IList<Bill_orders> listOrder, int sysId);

        IList<Bill_LogisticsNoCounts> GetLogisticsNoCountByOrderCodeList(string keyWord, int sysId, string logisticsno);
    }

    /// <summary>
    /// Orders, sender addresses, express rows and number records used when e-waybills are fetched and printed.
    /// </summary>
    public interface IOrderPrintByCaiNiaoDao : IDaoBase
    {
        void UpdateOrderLogisticNo(int sysId, IList<Bill_orders> listOrder);

        void UpdateEncryptedData(int sysId, IList<Bill_orders> listOrder);

        Bill_delivery GetBillDeliveryAddress(int sysId, int id);

        IList<Bill_delivery> GetBillDeliveryAddressesList(int sysId);

        IList<Bill_product> GetBillOrderProducts(int sysId, int orderId);

        int GetBillOrderProductsCount(int sysId, int orderId);

        void SaveOrder(int sysId, Bill_orders bill_order);

        Sys_shipTemplate GetTemplateByShipTemplateId(int shipTemplateId);

        Sys_shipTemplate GetTemplateByName(string shipTemplateName);

        Sys_shipTemplate GetTemplateById(int companyId);

        Bill_LogisticsNoCounts GetLogisticsNoCount(string orderCode, int sysId);

        bool ChangeBill_LogisticsNoCountsLength(int sysId);

        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCounts bill_LogisticsNoCount, int sysId);

        IList<Bill_product> GetOrderProductList(int orderId, int sysId);

        Bill_delivery GetDeliverySpAddress(string buyreNick, int billType, int shopid, int sysId);

        void UpdatePrintState(int sysId, int id, int state, int printCount);

        void UpdatePrintState(int sysId, int id, int state, int printCount, int IsPackage);

        void UpdatePrintIndexAndTime(int sysId, int printPageIndex, string printBatchTime, int id);

        void InsertBillExpress(Bill_Express billExpress);

        void DeleteBillExpress(IList<int> ids);

        IList<Bill_Express> GetBillExpress();

        IList<Bill_Express> GetExpressId();

        void DelExpress(int id);

        void InsertSplitEncryptedData(Bill_SplitEncryptedDatas encryptedData);

        Bill_SplitEncryptedDatas GetSplitEncryptedData(string logiscticsNo);

        Bill_skuShortNames GetProductShort(int sysId, string productonlineekey, string skuoutercode);
    }
}
