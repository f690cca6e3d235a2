// The presenters of this tool's small dialogs that no part holds, after the Kuaishou and Mengtui tools' presenters of the same names (parts 222,
// 245): the senders (ManageDeleveryPresenter, its ManageDeleveryView), the buyer-message setting the print settings save
// (BuyerMessagePresenter), the delivery-note templates (InvoiceTemplateManagePresenter, the delivery-note module's joined), and the export of the chosen orders (ExportOrderPresenter, its ExportOrderView).
using System.Collections.Generic;
using System.Data;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter, IPresenterBase
    {
        private readonly IManageDeleveryService _manageDeleveryService;

        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }

        public void Start()
        {
            using (ManageDeleveryView view = new ManageDeleveryView { Presenter = this })
            {
                view.BindView(GetBillDeliveryAddressesList());
                view.ShowDialog();
            }
        }

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        public void Delete(int id)
        {
            _manageDeleveryService.Delete(id);
        }

        public void SetDefult(int id)
        {
            _manageDeleveryService.SetDefult(id);
        }

        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
    }

    /// <summary>
    /// 发货单模板管理：发货单模块的模板管理窗口（Jalrero.OrderCommon.DeliveryTmp的InvoiceTemplateManagePresenter）
    /// </summary>
    public class InvoiceTemplateManagePresenter : Jalrero.OrderCommon.DeliveryTmp.Presenter.InvoiceTemplateManagePresenter, IInvoiceTemplateManagePresenter
    {
        public InvoiceTemplateManagePresenter(Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.DeliveryTmp.IService.IUserConfigService userConfigService)
            : base(invoiceTemService, userConfigService)
        {
        }
    }

    public class BuyerMessagePresenter : IBuyerMessagePresenter, IPresenterBase
    {
        private readonly IBuyerMessageService _buyerMessageService;

        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            _buyerMessageService = buyerMessageService;
        }

        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
    }

    public class ExportOrderPresenter : IExportOrderPresenter, IPresenterBase
    {
        private readonly IExportOrderService _exportOrderService;

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        /// <summary>
        /// 导出的订单ID列表
        /// </summary>
        public IList<int> ExportOrderIdList { get; set; }

        public void Start()
        {
            using (ExportOrderView view = new ExportOrderView { ExportOrderPresenter = this })
            {
                view.ShowDialog();
            }
        }

        public IList<Bill_exportField> GetAllExportField()
        {
            return _exportOrderService.GetAllExportField();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }
    }
}
