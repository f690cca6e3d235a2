/*
 * Drives a dialog that links sender delivery addresses to shops, for the many-to-one and
 * many-to-many cases. Start remembers the shop ids, loads every sender through the
 * delivery-management service and binds both into the lazily created view before showing it
 * modally; Refresh repeats the load and bind with the stored shop ids. Shop-default lookups and
 * updates go to the choose-people service. Opening sender management or downloading senders by
 * shop hands off to other presenters; the download presenter is fetched from ObjectGetter on first
 * use, and the view is reloaded only when its dialog returns OK.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.KSOrderPrint.View;
namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// 多对一，多对多选择寄件人的 控制类
    /// </summary>
    public class ChooseDiffPeoplePresenter : IChooseDiffPeoplePresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService = null;
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService = null;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter = null;
        /// <summary>
        /// Resolved lazily through the DownloadDeleveryByShopPresenter property rather than
        /// injected like the other collaborators.
        /// </summary>
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter = null;


        /// <summary>
        /// 保存从外界传进来的店铺ID
        /// </summary>
        private IList<int> shopidlist = new List<int>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="manageDeleveryService"></param>
        /// <param name="chooseDiffPeopleService"></param>
        /// <param name="manageDeleveryPresenter"></param>
        public ChooseDiffPeoplePresenter(IManageDeleveryService manageDeleveryService, IChooseDiffPeopleService chooseDiffPeopleService, IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
        }

        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get
            {
                if (_downloadDeleveryByShopPresenter==null)
                {
                    // ObjectGetter is called once; the same instance is reused for later
                    // downloads, even after OnDownloadDelevery has called its Dispose.
                    _downloadDeleveryByShopPresenter=ObjectGetter.GetPresenter <IDownloadDeleveryByShopPresenter>();
                }
                return _downloadDeleveryByShopPresenter;
            }
        }

        private ChooseDiffPeopleView _chooseDiffPeopleView = null;
        /// <summary>
        /// 界面实例化，并在实例化的过程中，去初始化界面上控件的数据。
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
            set
            {
                // Assigning a view here does not set its Presenter, unlike the getter.
                _chooseDiffPeopleView = value;
            }
        }
        /// <summary>
        /// 进入多对一，多对多选择寄件人窗体 
        /// </summary>
        /// <param name="billDeliveryAddress">带出来的值</param>
        /// <param name="shopIdList">商店的ID</param>
        public void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList)
        {
            shopidlist = shopIdList;
            IList<Bill_deliveryAddress> billDeliveryAddresslist = _manageDeleveryService.GetBillDeliveryAddressesList();//取出寄件人的所有信息
            // Set before the dialog opens, so the view has the sender-management presenter while
            // it is shown.
            View.ManagePresenter = _manageDeleveryPresenter;//初始化下一个界面的控制类
            View.BindView(billDeliveryAddresslist, shopidlist);//将值传给视图类
            // The out value is always null here; the selection made in the dialog is not passed
            // back through this parameter.
            billDeliveryAddress = null;
            // Modal; Start returns only after the dialog closes.
            View.ShowDialog();
        }
        /// <summary>
        /// 刷新 
        /// </summary>
        public void Refresh()
        {
            IList<Bill_deliveryAddress> billDeliveryAddresslist = _manageDeleveryService.GetBillDeliveryAddressesList();
            // Uses the shop ids stored by the last Start, so a Refresh before any Start binds an
            // empty id list.
            View.BindView(billDeliveryAddresslist, shopidlist);
        }
        /// <summary>
        /// 返回 将有useshopId属性的
        /// 寄件人管理信息，以及每个寄件人对应的shopID值
        /// 取出来
        /// 返回到ChooseDiffPeopleView.cs中
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            // Passed through from the service as a DataTable with no further processing.
            return _chooseDiffPeopleService.GetPeopleByShopId();//取出
        }

        /// <summary>
        /// 更新多对一关联
        /// </summary>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleService.UpdateShopDefault(shopDefault);
        }

        /// <summary>
        /// 根据shopId获取多对一关联
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetShopDefaultByShopId(shopId);
        }
        /// <summary>
        /// 取久关联表中建见人的关联表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetDefaultAddressByShopId(shopId);
        }


        /// <summary>
        /// 取店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
            
        }

        /// <summary>
        /// 按店铺下载寄件人 
        /// </summary>
        /// <param name="beanWithImgs"></param>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // Satrt is the download presenter's entry point; the sender list is reloaded only on
            // OK, so a cancelled download leaves the view as it was.
            if (DownloadDeleveryByShopPresenter.Satrt(beanWithImgs)==DialogResult.OK)
            {
                Refresh();
            }
            // Disposed after every attempt whatever the result, while the presenter reference
            // itself is kept for reuse.
            DownloadDeleveryByShopPresenter.Dispose();
        }

        /// <summary>
        /// 进入寄件人设置界面
        /// </summary>
        public void ShowManageDelevery()     
        {
            // Opens sender management without reloading this view's list afterwards.
            _manageDeleveryPresenter.Start();         
        }
    }
}
