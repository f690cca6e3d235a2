/*
 * Manages the delivery addresses shown in a modal view, in one of two modes. The overload with an
 * out parameter opens it for picking one address. The parameterless Start opens it for management.
 * _flag records the mode and is passed to every BindView, so Refresh keeps the mode. Downloading
 * addresses is delegated to a separately resolved presenter, and address edits are forwarded to
 * IManageDeleveryService.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        /// <summary>
        /// True in selection mode, false in management mode; set only by the two Start overloads.
        /// </summary>
        private bool _flag;

        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }


        private ManageDeleveryView _manageDeleveryView;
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
        /// Resolved once through ObjectGetter and then reused, even after its Dispose is called.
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
        /// 单个发货地址选择
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
            var addresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(addresses, _flag);
            // Only an OK result loads the address with the view's CId; any other result returns
            // null.
            if (View.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                int cId = View.CId;
                billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(cId);
            }
            else
            {
                billDeliveryAddress = null;
            }
        }
        /// <summary>
        /// 单个发货地址管理
        /// </summary>
        public void Start()
        {
            _flag = false; 

            var addresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(addresses, _flag);
            View.ShowDialog();
        }

        /// <summary>
        /// 刷新发货地址
        /// </summary>

        public void Refresh()
        {
            var addresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            // Reuses the mode from the last Start so a refresh doesn't switch between selecting
            // and managing.
            View.BindView(addresses, _flag);
        }
        /// <summary>
        /// 当前发货店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            // Looks the shop up through ToolServer.ShopData rather than the delivery service.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取已经安装用户软件的店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }
        /// <summary>
        /// 下载发货地址
        /// </summary>
        /// <param name="beanWithImgs"></param>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // The list is rebound only when the download dialog returns OK.
            if (DownloadDeleveryByShopPresenter.Satrt(beanWithImgs) == System.Windows.Forms.DialogResult.OK)
            {
                Refresh();
            }
            // Runs whatever the download dialog returned.
            DownloadDeleveryByShopPresenter.Dispose();
        }
        public void Dispose()
        {
            // The back-reference is cleared before disposing, and the field is nulled so the next
            // View access builds a new view.
            _manageDeleveryView.Presenter = null;
            _manageDeleveryView.Dispose();
            _manageDeleveryView = null;
        }
       
        /// <summary>
        /// 删除某一个发货地址
        /// </summary>
        /// <param name="id">主键</param>
        public void Delete(int id)
        {
            _manageDeleveryService.Delete(id);
        }
        /// <summary>
        /// 设置默认的发货地址
        /// </summary>
        /// <param name="id"></param>
        public void SetDefult(int id)
        {
            _manageDeleveryService.SetDefult(id);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryService.GetBillDeliveryAddress(id);
        }
         
        /// <summary>
        /// 修改或者新增一个发货地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
    }
}
