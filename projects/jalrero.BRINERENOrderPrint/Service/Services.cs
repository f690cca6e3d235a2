// The small services of this tool's dialogs that no part holds, after the Kuaishou and Mengtui tools' services of the same names (parts 109, 133):
// the senders (ManageDeleveryService over the tool's ManageDeleveryDao), the buyer-message setting (BuyerMessageService), the export
// (ExportOrderService over the tool's ExportOrderDao), the delivery-note templates (InvoiceTmpService over the tool's InvoiceTmpDao) and the print-info edit that the ship presenters are handed (BatchEditPrintInfoService,
// none of whose members they call).
using System.Collections.Generic;
using System.Data;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class ManageDeleveryService : IManageDeleveryService, IServiceBase
    {
        private readonly IManageDeleveryDao _manageDeleveryDao;

        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        public void SetDefult(int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }

        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
    }

    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
        /// <summary>
        /// 保存是否显示买家留言
        /// </summary>
        public void SetBuyerMessage(bool showMessage)
        {
            ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", showMessage ? "true" : "false");
        }
    }

    public class ExportOrderService : IExportOrderService, IServiceBase
    {
        private readonly IExportOrderDao _dao;

        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_exportField> GetAllExportField()
        {
            return _dao.GetAllExportField();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _dao.GetExportOrderTable(orderIdList);
        }
    }

    public class InvoiceTmpService : IInvoiceTemService, IServiceBase
    {
        private readonly IInvoiceTmpDao _dao;

        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            _dao = dao;
        }

        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _dao.GetAllInvoiceTem();
        }
    }

    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, IServiceBase
    {
    }
}
