/*
 * Backs the embedded sender-chooser control. Start attaches this presenter to the given control,
 * initializes it with the shop ids, and keeps those ids for later lookups. The SaveOrder overloads
 * let the control apply its current sender choice to orders held in three different shapes. Two of
 * those overloads persist the result through the service. The other members forward to the
 * different-people presenter, the delivery management presenter, or the service. SaveOrder and
 * Check use View directly, so Start must have run with a ChooseSalerView first.
 */
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.Presenter
{
     public class ChooseSalerPresenter: IChooseSalerPresenter
     {
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter;

        private IList<int>shopIdList;

        public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter, IChooseSalerService chooseSalerService,IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
        {
            _chooseDiffPeoplePresenter = chooseDiffPeoplePresenter;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _chooseSalerService = chooseSalerService;
        }

        /// <summary>
        /// Set only by Start; it is null when the control passed in is not a ChooseSalerView.
        /// </summary>
        private ChooseSalerView View { get; set; }

        public void Start(XtraUserControl chooseSalerView,IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            // The as cast does not throw. A control of any other type leaves View null and the
            // control is not initialized.
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }
        }

        public void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress )
        {
            // Uses the shop ids from the last Start call, or null if Start has not run.
            _chooseDiffPeoplePresenter.Start(out billDeliveryAddress, shopIdList);
        }

         public DataTable GetShopDefault(int shopId)
         {
             return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);
         }

         /// <summary>
         /// 获取默认寄件人在单打模式
         /// </summary>
         /// <param name="shopId"></param>
         /// <returns></returns>
         public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
         {
             return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);
         }

         public Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
         {
             // Persists the orders the view returns for this dictionary, then hands back the same
             // dictionary instance the caller passed in.
             var billOrderList = View.GetOrder(printNameAndSinglePrintInfo);
             _chooseSalerService.SaveOrder(billOrderList);
             return printNameAndSinglePrintInfo;
         }

         public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
         {
             var billOrderList = View.GetOrder(orderList);
             // With isSave false, the view's orders are returned without being written to storage.
             if (isSave)
             { _chooseSalerService.SaveOrder(billOrderList); }
             return billOrderList;
         }

         public Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
         {
             // This overload only asks the view and never calls the service, despite its name.
             return View.GetOrder(dicPrintNoAndOrderList);
         }

         public string Check()
         {
             return View.Check();
         }

        public void Dispose()
        {
        }

        /// <summary>
        /// 选择寄件人
        /// </summary>
        public void OnChooseDeliver(out Bill_deliveryAddress bill)
        {
           // Shows the delivery management dialog, then disposes that presenter at once; the same
           // injected instance is started again on the next call.
           _manageDeleveryPresenter.Start(out bill);
            _manageDeleveryPresenter.Dispose();
        }

        /// <summary>
        /// 获取默认的寄件人
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }

        /// <summary>
        /// 根据Id获取发件人
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerService.GetDeliveryAddress(id);
        }
    }
}
