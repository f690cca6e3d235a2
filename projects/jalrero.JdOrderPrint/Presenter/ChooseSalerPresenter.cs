/*
 * Drives the embedded sender-selection control. Start attaches this presenter to a ChooseSalerView
 * and keeps the shop id list, which is later passed on to the choose-diff-people dialog. Orders
 * receive sender details through the view's GetOrder overloads, and two of the three SaveOrder
 * forms persist them through the service. Default sender lookups go to the choose-diff-people
 * presenter or the service, and sender management opens the manage-delivery presenter.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.View;

namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// 选择发件人的Presenter
    /// </summary>
    public class ChooseSalerPresenter : IChooseSalerPresenter
    {
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter;
        private IList<int> shopIdList;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="manageDeleveryPresenter"></param>
        /// <param name="chooseSalerService"></param>
        /// <param name="chooseDiffPeoplePresenter"></param>
        public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter,IChooseSalerService chooseSalerService,IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
        {
            _chooseDiffPeoplePresenter = chooseDiffPeoplePresenter;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _chooseSalerService = chooseSalerService;
        }
        /// <summary>
        /// 设置
        /// </summary>
        private ChooseSalerView View { get; set; }
        /// <summary>
        /// 开始进入选择发件人
        /// </summary>
        /// <param name="chooseSalerView">发件人界面</param>
        /// <param name="shopIdList">店铺编号</param>
        public void Start(XtraUserControl chooseSalerView,IList<int> shopIdList)
        {
            // The shop ids are stored even when the control is not a ChooseSalerView, so
            // ChooseDiffPeople still passes them on.
            this.shopIdList = shopIdList;
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }
            
        }
        /// <summary>
        /// 进入其他人
        /// </summary>
        public void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress)
        {
            // Whatever the other dialog sets in billDeliveryAddress is handed straight back to the
            // caller.
            _chooseDiffPeoplePresenter.Start(out billDeliveryAddress, shopIdList);
            

        }
        /// <summary>
        /// 获取配送人
        /// </summary>
            /// <param name="shopId"></param>
        public DataTable GetShopDefault(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);
        }

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);
        }

        //保存发配送人信息
        public Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // Needs the view set by Start, because View is used directly. The order list the view
            // builds from the nested map is saved, and the same map object is returned.
            var orderList = View.GetOrder(printNameAndSinglePrintInfo);
            _chooseSalerService.SaveOrder(orderList);
            return printNameAndSinglePrintInfo;
        }

        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList,bool isSave)
        {
            var result = View.GetOrder(orderList);
            // Saved only when isSave is true; the view's result is returned either way.
            if (isSave)
                _chooseSalerService.SaveOrder(result);
            return result;
        }

        public Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Only applies the view to the map; nothing is saved here.
            return View.GetOrder(dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 检查发货人
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            return View.Check();
        }

        public void Dispose()
        {
        }

        #region 发货人管理
        /// <summary>
        /// 发货人管理
        /// </summary>
        /// <param name="bill">发货地址</param>
        public void OnChooseDeliver(out Bill_deliveryAddress bill)
        {
            // The manage dialog runs first and fills bill. The presenter is then disposed before
            // this method returns.
            _manageDeleveryPresenter.Start(out bill);
            _manageDeleveryPresenter.Dispose();
        }

        /// <summary>
        /// 获取发货人
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerService.GetDeliveryAddress(id);
        }
        #endregion
    }
}
