/*
 * Runs the dialog for choosing a different sender. It lists delivery addresses for the given shops
 * and reads and updates per-shop default senders. It also opens the sender-download and
 * sender-management dialogs. The shop id list passed to Start is kept so Refresh can rebind the
 * same view after a download. Most other methods forward straight to the choose-diff-people or
 * manage-delivery services.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.View;

namespace jalrero.JdOrderPrint.Presenter
{
    public class ChooseDiffPeoplePresenter : IChooseDiffPeoplePresenter
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private ChooseDiffPeopleView _chooseDiffPeopleView;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        /// <summary>
        /// Shop ids from the last Start call; Refresh binds against them again.
        /// </summary>
        private IList<int> shopidlist = new List<int>();
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="manageDeleveryService"></param>
        /// <param name="chooseDiffPeopleService"></param>
        /// <param name="manageDeleveryPresenter"></param>
        public ChooseDiffPeoplePresenter(IManageDeleveryService manageDeleveryService,IChooseDiffPeopleService chooseDiffPeopleService,IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
        }

        /// <summary>
        /// 发货人下载表现者
        /// </summary>
        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get
            {
                //懒加载服务
                if (_downloadDeleveryByShopPresenter == null)
                {
                    // Resolved on first use and kept, even after OnDownloadDelevery disposes it,
                    // so later downloads reuse that same instance.
                    _downloadDeleveryByShopPresenter = ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                }
                return _downloadDeleveryByShopPresenter;
            }
        }
        /// <summary>
        /// 选择不同店铺
        /// </summary>
        public ChooseDiffPeopleView View
        {
            get
            {
                if (_chooseDiffPeopleView == null)
                {
                    // Created once with this presenter attached. A view set through the setter
                    // keeps whatever Presenter it already has.
                    _chooseDiffPeopleView = new ChooseDiffPeopleView();
                    _chooseDiffPeopleView.Presenter = this;
                }
                return _chooseDiffPeopleView;
            }
            set { _chooseDiffPeopleView = value; }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList)
        {
            // Stored before binding so that a Refresh triggered from inside the dialog binds
            // against the same shops.
            shopidlist = shopIdList;
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list,shopidlist);
            // The out value is set to null before the dialog opens and is not assigned again here,
            // so callers receive null.
            billDeliveryAddress = null;
            View.ShowDialog();
        }

        /// <summary>
        /// Reloads every delivery address and rebinds them for the stored shop ids.
        /// </summary>
        public void Refresh()
        {
            var list = _manageDeleveryService.GetBillDeliveryAddressesList();
            View.BindView(list, shopidlist);
        }

        /// <summary>
        /// 获取SysDelevery下面的shopId
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleService.GetPeopleByShopId();
        }

        /// <summary>
        /// 发货人
        /// </summary>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleService.UpdateShopDefault(shopDefault);
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetShopDefaultByShopId(shopId);
        }

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetDefaultAddressByShopId(shopId);
        }

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        /// <summary>
        /// 根据所选择的店铺，下载激活的发货人
        /// </summary>
        /// <param name="beanWithImgs"></param>
        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // Only an OK result from the download dialog triggers Refresh; any other result leaves
            // the list as bound.
            if (DownloadDeleveryByShopPresenter.Satrt(beanWithImgs) == DialogResult.OK)
            {
                Refresh();
            }
            // Dispose runs whatever result the download dialog returned.
            DownloadDeleveryByShopPresenter.Dispose();
        }

        /// <summary>
        /// 进入发货人管理
        /// </summary>
        public void ShowManageDelevery()
        {
            _manageDeleveryPresenter.Start();
        }
    }
}
