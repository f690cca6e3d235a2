/*
 * Runs the ship-from address manager in two modes that share one lazily created view. Start(out)
 * sets _flag to true and, when the dialog closes with OK, loads the address whose id the view
 * exposes as CId. Start() sets _flag to false and only manages the list. Refresh rebinds in
 * whichever mode the last Start set. Template downloads are handed to another presenter and
 * refresh the list only on OK. The other methods forward to the address service, the shared shop
 * data or the people service.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    using IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;

    public class ManageDeleveryPresenter:IManageDeleveryPresenter
    {
        #region variable
        private readonly IManageDeleveryService _manageDeleveryService;
        IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        IChooseDiffPeopleService _chooseDiffPeopleService;
        ManageDeleveryView _manageDeleveryView;
        /// <summary>
        /// Mode passed to BindView on every rebind: true when the dialog is used to pick an
        /// address, false for plain management.
        /// </summary>
        private bool _flag;
        #endregion


        public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService,IChooseDiffPeopleService chooseDiffPeopleService)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
        }


        #region property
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

        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get
            {
                if (_downloadDeleveryByShopPresenter == null)
                {
                    // Resolved once from the shared object getter and reused; OnDownloadDelevery
                    // disposes it after each use but keeps the reference.
                    _downloadDeleveryByShopPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                }
                return _downloadDeleveryByShopPresenter;
            }
            
        }
        #endregion

        #region function


        public void Start(out jalrero.AliC2MOrderPrint.DbEntity.Bill_deliveryAddress billDeliveryAddress)
        {
            _flag = true;
                    IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
                    View.BindView(billDeliveryAddresses, _flag);
                    // Only OK yields an address; any other result sets the out value to null, so
                    // callers must check it.
                    if (View.ShowDialog() == DialogResult.OK)
                    {
                        int id = View.CId;
                       // CId is read after the dialog closes, and the address is loaded from the
                       // service by that id.
                       billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(id);
                      }
                    else
                    {
                       billDeliveryAddress = null;
                    }
        }

        public void Start()
        {
        _flag = false;
        IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
        View.BindView(billDeliveryAddresses,_flag);
        View.ShowDialog();
        }


        //刷新界面数据
        public void Refresh()
        {
            IList<Bill_deliveryAddress> billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            // Reuses the current mode, so a refresh does not change how the dialog behaves.
            View.BindView(billDeliveryAddresses,_flag);
        }

        /// <summary>
        /// 获取一个店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            // Looks the shop up directly in the shared shop data rather than through the address
            // service.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取阿里系的店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

       
        /// <summary>
        /// 下载快递单模板
        /// </summary>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // Shows the download dialog for the given shops; the address list is reloaded only on
            // OK.
            DialogResult dr = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
            if (dr == DialogResult.OK)
            {
                Refresh();
            }
            // Disposed whatever the result, while this presenter keeps its reference for the next
            // call.
            DownloadDeleveryByShopPresenter.Dispose();
        }


        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Clears the view's link to this presenter before disposing it, then drops the field
            // so the View getter builds a new view on next access.
            _manageDeleveryView.Presenter = null;
            _manageDeleveryView.Dispose();
            _manageDeleveryView = null;
        }




        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            _manageDeleveryService.Delete(id);
        }
         /// <summary>
            /// 设置默认
        /// </summary>
        /// <param name="id"></param>
        public void SetDefult(int id)
        {
            _manageDeleveryService.SetDefult(id);
        }
        /// <summary>
        /// 获取发货地址信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryService.GetBillDeliveryAddress(id);
        }

        /// <summary>
        /// 更改或添加发货信息
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void OnUpdateOrInsertDeliveryAddresses( Bill_deliveryAddress billDeliveryAddress  )
        {
            _manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        /// <summary>
        /// 按照店铺显示发货人
        /// </summary>
        /// <returns></returns>
       public System.Data.DataTable GetPeopleByShopId()
       {
         return  _chooseDiffPeopleService.GetPeopleByShopId();
       }
       #endregion
    }
}
