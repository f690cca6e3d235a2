// The small services of the print settings that no part of this tool holds, after the Kuaishou and HSQORDER tools' services of the same names:
// the senders (ManageDeleveryService over part 114's ManageDeleveryDao), the delivery-note templates (InvoiceTmpService over part 114's
// InvoiceTmpDao) and the buyer-message setting (BuyerMessageService, kept in the user configuration).
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.Service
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
}
