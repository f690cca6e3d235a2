// The presenters of the print settings' small dialogs that no part of this tool holds, after the Kuaishou and HSQORDER tools' presenters of
// the same names (part 222, projects/jalrero.BRINERENOrderPrint): the senders (ManageDeleveryPresenter, its ManageDeleveryView) and the
// buyer-message setting that the print settings save (BuyerMessagePresenter; its Start, which OrderListPresenter calls, asks the same in a message box).
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter, IPresenterBase
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private ManageDeleveryView _view;

        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }

        public void Start()
        {
            _view = new ManageDeleveryView { Presenter = this };
            _view.BindView(GetBillDeliveryAddressesList());
            _view.ShowDialog();
        }

        /// <summary>
        /// 选择发货人：关闭时选中的发货人（没有选中时为null）
        /// </summary>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            Start();
            billDeliveryAddress = _view.CId > 0 ? _manageDeleveryService.GetBillDeliveryAddress(_view.CId) : null;
        }

        public void Refresh()
        {
            if (_view != null && !_view.IsDisposed)
            {
                _view.BindView(GetBillDeliveryAddressesList());
            }
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryService.GetBillDeliveryAddress(id);
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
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

    public class BuyerMessagePresenter : IBuyerMessagePresenter, IPresenterBase
    {
        private readonly IBuyerMessageService _buyerMessageService;

        public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
        {
            _buyerMessageService = buyerMessageService;
        }

        public void Start()
        {
            DialogResult result = XtraMessageBox.Show("打印前是否提醒买家留言和卖家备注？", "买家留言", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result != DialogResult.Cancel)
            {
                SetBuyerMessage(result == DialogResult.Yes);
            }
        }

        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }
    }
}
