/*
 * Runs the delivery address management dialog in two modes. Start with an out parameter opens it
 * for choosing an address and returns the chosen record. The parameterless Start opens it for
 * viewing. The mode is kept in _flag and passed to every BindView call, so a Refresh after edits
 * or a download keeps the current mode. The remaining methods pass edits, deletes and the
 * default-address choice straight to the service.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.Presenter
{
    public class ManageDeleveryPresenter : IManageDeleveryPresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private ManageDeleveryView _manageDeleveryView;
        /// <summary>
        /// True in choose mode, false in view mode. Refresh reuses it for its bind.
        /// </summary>
        private bool _flag;

        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
        {
            _manageDeleveryService = manageDeleveryService;
        }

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
        /// 抓取收货地址的方法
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
        /// 选择收货地址
        /// </summary>
        /// <param name="billDeliveryAddress">需要返回的收货地址</param>
        public void Start(out Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list, _flag);
            DialogResult result = View.ShowDialog();
            // The selected id from View.CId is looked up only on OK. Any other dialog result gives
            // null.
            if (result == DialogResult.OK)
            {
                var id = View.CId;
                billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(id);
            }
            else
            {
                billDeliveryAddress = null;
            }
        }

        /// <summary>
        /// 开启查看收货地址（查询日志，查看）
        /// </summary>
        public void Start()
        {
            _flag = false;
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list, _flag);
            View.ShowDialog();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void Refresh()
        {
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list, _flag);
        }

        /// <summary>
        /// Reads the shop from ToolServer.ShopData directly, not through the service.
        /// </summary>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns>店铺图片</returns>
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        /// <summary>
        /// 抓取收货地址
        /// </summary>
        /// <param name="beanWithImgs">店铺集合</param>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // The list is reloaded only on OK. The download presenter is disposed either way, but
            // the field keeps it, so the next call reuses the same instance.
            DialogResult result = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (result == DialogResult.OK)
            {
                Refresh();
            }
            DownloadDeleveryByShopPresenter.Dispose();
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public void Dispose()
        {
            // View must have been read before this call, because the field is used directly.
            // Clearing the field makes the next View read build a new dialog.
            _manageDeleveryView.Presenter = null;
            _manageDeleveryView.Dispose();
            _manageDeleveryView = null;
        }

        /// <summary>
        /// 删除收货地址
        /// </summary>
        /// <param name="id">需要ID</param>
        public void Delete(int id)
        {
            _manageDeleveryService.Delete(id);
        }

        /// <summary>
        /// 设置默认发货地
        /// </summary>
        /// <param name="id">ID</param>
        public void SetDefult(int id)
        {
            _manageDeleveryService.SetDefult(id);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="id">需要ID</param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryService.GetBillDeliveryAddress(id);
        }

        /// <summary>
        /// 修改或增加
        /// </summary>
        /// <param name="billDeliveryAddress">收货地址</param>
        public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
    }
}
