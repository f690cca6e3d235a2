/*
 * Backs the sender-selection control. Start receives an existing user control and, when it is a
 * ChooseSalerView, binds it to this presenter and the given shop ids. The order-saving methods ask
 * that view to apply its sender choices to the orders and then, depending on the overload, persist
 * them through IChooseSalerService. Choosing a different recipient and managing sender addresses
 * open other presenters, and default-address lookups go to the service or to the recipient
 * presenter. Start must run before any method that uses View.
 */
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class ChooseSalerPresenter : IChooseSalerPresenter, IPresenterBase
    {
        /// <summary>
        /// 选择发件人
        /// </summary>
        private readonly IChooseSalerService _chooseSalerService;

        /// <summary>
        /// 发货信息管理业务窗体展示实现集合
        /// </summary>
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;



        /// <summary>
        /// 选择换货人
        /// </summary>
        private readonly IChooseDiffPeoplePresenter _chooseDiffPeoplePresenter;
 
        /// <summary>
        /// 发件人视图
        /// </summary>
        private ChooseSalerView View { get; set; }
        /// <summary>
        /// Kept from Start and passed on when the different-recipient dialog opens; it is null
        /// until Start has run.
        /// </summary>
        private IList<int> shopIdList;

        /// <summary>
        /// 发件人管理构造函数
        /// </summary>
        /// <param name="manageDeleveryPresenter">发货信息管理业务窗体展示实现集合</param>
        /// <param name="chooseSalerService">选择发件人</param>
        /// <param name="chooseDiffPeoplePresenter">选择换货人</param>
        public ChooseSalerPresenter(IManageDeleveryPresenter manageDeleveryPresenter, IChooseSalerService chooseSalerService, IChooseDiffPeoplePresenter chooseDiffPeoplePresenter)
        {
            _chooseDiffPeoplePresenter = chooseDiffPeoplePresenter;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _chooseSalerService = chooseSalerService;
        }

        /// <summary>
        /// 窗体载入
        /// </summary>
        /// <param name="chooseSalerView"></param>
        public void Start(XtraUserControl chooseSalerView, IList<int> shopIdList)
        {
            this.shopIdList = shopIdList;
            // The as cast leaves View null for any other control type, and then no presenter is
            // attached. The methods that use View therefore require Start to have received a
            // ChooseSalerView.
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(shopIdList);
            }
        }

        /// <summary>
        /// 选择换货人
        /// </summary>
        /// <param name="billDeliveryAddress">收货人信息实体</param>
        public void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress)
        {
            // The out address is whatever the other presenter returns, filtered by the shop ids
            // remembered from Start.
            _chooseDiffPeoplePresenter.Start(out billDeliveryAddress, shopIdList);
        }

        /// <summary>
        /// 显示服务商审核配置
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <returns>服务商审核配置</returns>
        public DataTable GetShopDefault(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetShopDefaultByShopId(shopId);
        }

        /// <summary>
        /// 获取店铺默认发货地址
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>返回店铺默认地址</returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeoplePresenter.GetDefaultAddressByShopId(shopId);
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        public Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // The orders built by the view are saved, but the caller gets back the input
            // dictionary, not the saved list.
            var billOrderList = View.GetOrder(printNameAndSinglePrintInfo);
            _chooseSalerService.SaveOrder(billOrderList);

            return printNameAndSinglePrintInfo;
        }



        /// <summary>
        /// 保存订单
        /// </summary>
        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            var svc = View.GetOrder(orderList);
            // With isSave false, the view-adjusted orders are returned without being persisted.
            if (isSave)
            {
                _chooseSalerService.SaveOrder(svc);
            }

            return svc;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">订单集合</param>
        /// <returns></returns>
        public  Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // This overload never saves; it only returns the view's result.
            return View.GetOrder(dicPrintNoAndOrderList);
        }
        /// <summary>
        /// Validation is delegated entirely to the view.
        /// </summary>
        public string Check() { return View.Check(); }

        /// <summary>
        /// 管理发件人
        /// </summary>
        public void OnChooseDeliver(out Bill_deliveryAddress bill)
        {
            // Dispose is called right after the dialog returns its address, so the manage-delivery
            // presenter is released after every use.
            _manageDeleveryPresenter.Start(out bill);
            _manageDeleveryPresenter.Dispose();
        }

        /// <summary>
        /// 获取默认配货地址
        /// </summary>
        /// <returns>配送地址</returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }

        /// <summary>
        /// 根据配货地址Id获取配货地址
        /// </summary>
        /// <param name="id">配货地址Id</param>
        /// <returns>配送地址</returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerService.GetDeliveryAddress(id);
        }

    }

}
