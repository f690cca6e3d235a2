/*
 * Runs the delivery address management form in two modes. In picking mode another screen opens it
 * and gets back the chosen address; the other mode is plain management. The mode is kept in _flag
 * so that Refresh rebinds the list in the same mode it was first shown in. Address edits, deletion
 * and default selection go straight to the injected service, and a separate presenter handles
 * downloading addresses per shop.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter
    {
        #region 构造函数,属性 以及一些变量
        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            this._manageDeleveryService = manageDeleveryService;
        }
        private readonly IManageDeleveryService _manageDeleveryService;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private ManageDeleveryView _manageDeleveryView;
        /// <summary>
        /// True while the form is open for picking an address and false in management mode;
        /// BindView receives it each time the list is bound.
        /// </summary>
        private bool _flag;
        public ManageDeleveryView View
        {
            get
            {
                if (_manageDeleveryView == null)
                {
                    _manageDeleveryView = new ManageDeleveryView();
                    _manageDeleveryView.Presenter = this;
                }
                return _manageDeleveryView;
            }
        }
        /// <summary>
        /// Resolved from the object container on first use. The instance is kept even after
        /// OnDownloadDelevery disposes it, so later downloads reuse it.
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
        #endregion
        #region 接口
        /// <summary>
        /// 其他界面打开本界面
        /// </summary>
        /// <param name="billDeliveryAddress">子地址</param>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            // Picking mode is recorded before binding so the form and any later Refresh use it.
            _flag = true;
            IList<Bill_deliveryAddress> lst = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(lst, _flag);
            DialogResult result = View.ShowDialog();
            // Only an OK result loads the address by the id the form selected; any other result,
            // such as closing the dialog, sets the output to null.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                int id = View.CId;
                billDeliveryAddress =
                    _manageDeleveryService.GetBillDeliveryAddress(id);
                return;
            }
            billDeliveryAddress = null;
        }
        /// <summary>
        /// 本界面打开模式
        /// </summary>
        public void Start()
        {
            // Management mode ignores the dialog result and returns nothing.
            _flag = false;
            IList<Bill_deliveryAddress> lst = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(lst, _flag);
            View.ShowDialog();
        }
        /// <summary>
        /// 刷新列表
        /// </summary>
        public void Refresh()
        {
            IList<Bill_deliveryAddress> lst = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(lst, _flag);
        }
        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            // Reads the shop directly from the shared shop data rather than through the injected
            // service, unlike the parameterless overload.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        /// <summary>
        /// 点击下载
        /// </summary>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
             // The address list is reloaded only when the download dialog reports OK, and the
             // download presenter is disposed in both cases.
             DialogResult result = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
        }
        public void Dispose()
        {
            // Detaches, disposes and clears the form so the next View access builds a new one; the
            // form must already exist.
            _manageDeleveryView.Presenter = null;
            _manageDeleveryView.Dispose();
            _manageDeleveryView = null;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">子地址ldId</param>
        public void Delete(int id)
        {
            _manageDeleveryService.Delete(id);
        }
        /// <summary>
        /// 设为默认
        /// </summary>
        /// <param name="id">ldId</param>
        public void SetDefult(int id)
        {
            _manageDeleveryService.SetDefult(id);
        }
        /// <summary>
        /// 通过id 获取发货单地址对象
        /// </summary>
        /// <param name="id">发货单地址对象ID</param>
        /// <returns>相应的发货单地址bean</returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryService.GetBillDeliveryAddress(id);
        }
        /// <summary>
        /// 添加或者修改发货地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
        #endregion
    }
}
