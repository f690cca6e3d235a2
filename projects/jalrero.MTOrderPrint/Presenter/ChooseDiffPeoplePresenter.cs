/*
 * Shows the dialog for choosing a delivery address for a set of shops. Start stores the shop ids,
 * loads the address list and opens the view modally. Refresh reloads the list from the service and
 * rebinds it with the stored shop ids. Shop defaults and contacts are read and saved through the
 * choose-people service. Address management goes to the manage-delivery presenter passed in, and
 * downloading goes to a presenter fetched from ObjectGetter on first use.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.MTOrderPrint.Presenter
{
    public class ChooseDiffPeoplePresenter : IChooseDiffPeoplePresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        /// <summary>
        /// Shop ids from the last Start call. Refresh binds with the same list, so a reload keeps
        /// the same shops in view.
        /// </summary>
        private IList<int> shopidlist = new List<int>();
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private ChooseDiffPeopleView _chooseDiffPeopleView;

        public ChooseDiffPeoplePresenter(IManageDeleveryService manageDeleveryService,
            IChooseDiffPeopleService chooseDiffPeopleService
            , IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
        }

        /// <summary>
        /// Fetched from ObjectGetter on first read and then kept. The field still holds it after
        /// OnDownloadDelevery disposes it.
        /// </summary>
        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get
            {
                if (_downloadDeleveryByShopPresenter == null)
                {
                    _downloadDeleveryByShopPresenter = ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                }
                return _downloadDeleveryByShopPresenter;
            }
        }

        /// <summary>
        /// Created on first read and wired to this presenter. The setter can replace it, and
        /// setting null makes the next read create a new one.
        /// </summary>
        public ChooseDiffPeopleView View
        {
            get
            {
                if (_chooseDiffPeopleView == null)
                {
                    _chooseDiffPeopleView = new ChooseDiffPeopleView();
                    _chooseDiffPeopleView.Presenter = this;
                }
                return _chooseDiffPeopleView;
            }
            set { _chooseDiffPeopleView = value; }
        }

        /// <summary>
        /// 启动
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        /// <param name="shopIdList">店铺集合</param>
        public void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList)
        {
            shopidlist = shopIdList;

            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            //设置管理发货地址的Presenter，避免重复创建实例造成内存浪费
            View.ManagePresenter = _manageDeleveryPresenter;
            View.BindView(list, shopidlist);
            // The out parameter must be assigned before the method returns. It is set to null
            // here, before the dialog opens, and the method does not change it afterwards.
            billDeliveryAddress = null;
            View.ShowDialog();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Reads the full address list again instead of patching the bound one, then binds it
            // with the shop ids saved by Start.
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list, shopidlist);
        }

        /// <summary>
        /// 获取联系人
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleService.GetPeopleByShopId();
        }

        /// <summary>
        /// 保存店铺默认设置
        /// </summary>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleService.UpdateShopDefault(shopDefault);
        }

        /// <summary>
        /// 按店铺ID获取店铺默认设置
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetShopDefaultByShopId(shopId);
        }

        /// <summary>
        /// 按店铺ID获取默认信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetDefaultAddressByShopId(shopId);
        }

        /// <summary>
        /// 获取店铺数据
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        /// <summary>
        /// 开启抓取地址窗体
        /// </summary>
        /// <param name="beanWithImgs">店铺数据</param>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // The address list is reloaded only when the download dialog returns OK. The download
            // presenter is disposed either way, but the field keeps the reference, so the next
            // call uses the same instance.
            DialogResult result = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (result == DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
        }

        /// <summary>
        /// 开启管理发货信息窗体
        /// </summary>
        public void ShowManageDelevery()
        {
            _manageDeleveryPresenter.Start();
        }
    }
}
