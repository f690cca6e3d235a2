/*
 * Drives an embedded saler selection control instead of owning a dialog. Start receives a control
 * from the caller, casts it to ChooseSalerView, attaches this presenter and initialises it with
 * the shop ids. Address lookups go either to the different-people chooser presenter or to the
 * saler service. The SaveOrder overloads ask the view to fill orders from its current selections
 * and persist them only in some cases. The shop id list kept by Start is passed on when the
 * different-people chooser is opened.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using DevExpress.XtraEditors;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    /// <summary>
    /// 选择操作人界面
    /// </summary>
    public class ChooseSalerPresenter : IChooseSalerPresenter
    {
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter;
        /// <summary>
        /// Kept from Start so ChooseDiffPeople can limit its choices to the same shops.
        /// </summary>
        private IList<int> shopIdList;

        public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter, IChooseSalerService chooseSalerService, IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
        {
            _chooseDiffPeoplePresenter = chooseDiffPeoplePresenter;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _chooseSalerService = chooseSalerService;
        }

        /// <summary>
        /// Stays null when Start receives a control that is not a ChooseSalerView, and every method
        /// that reads View needs Start to have run with one.
        /// </summary>
        private View.ChooseSalerView View { get; set; }

        public void Start(XtraUserControl chooseSalerView, IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            // The as-cast yields null for any other control type, and the presenter wiring and
            // initialisation are then skipped.
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }
        }

        public void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress)
        {
            // The chosen address comes back through the out parameter filled by the other
            // presenter.
            _chooseDiffPeoplePresenter.Start(out billDeliveryAddress, shopIdList);
        }

        public DataTable GetShopDefault(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);
        }

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);
        }

        public Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // The view applies its selections to the nested print-name dictionary and the result
            // is always persisted.
            var printInfo = View.GetOrder(printNameAndSinglePrintInfo);
            _chooseSalerService.SaveOrder(printInfo);
            // Returns the dictionary it was given rather than the view's result, so callers see
            // only changes the view made to that same instance.
            return printNameAndSinglePrintInfo;
        }


        /// <summary>
        /// 保存发货操作人地址信息
        /// </summary>
        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            var printInfo = View.GetOrder(orderList);
            // With isSave false the orders updated by the view are returned without being
            // persisted.
            if (isSave)
            {
                _chooseSalerService.SaveOrder(printInfo);
            }
            return printInfo;
        }

        /// <summary>
        /// 保存订单信息，返回修改后的订单集合
        /// </summary>
        public Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // This overload only asks the view to update the orders and never calls the service.
            return View.GetOrder(dicPrintNoAndOrderList);
        }

        public string Check()
        {
            return View.Check();
        }

        /// <summary>
        /// Empty because the view belongs to the caller that passed it to Start.
        /// </summary>
        public void Dispose()
        {
        }

        public void OnChooseDeliver(out Bill_deliveryAddress bill)
        {
            _manageDeleveryPresenter.Start(out bill);
            // The delivery presenter is disposed right after its dialog returns, so every call
            // starts it again.
            _manageDeleveryPresenter.Dispose();
        }

        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerService.GetDeliveryAddress(id);
        }
    }
}
