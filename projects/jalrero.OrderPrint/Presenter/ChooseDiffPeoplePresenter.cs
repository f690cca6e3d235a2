/*
 * Runs the modal dialog for picking a sender address for a set of shops. Start and Refresh both
 * load every delivery address and bind it, with the shop ids kept from Start, to a view created on
 * first access. The view calls back into the other methods to read and save each shop's default
 * sender, to open sender management, and to download senders by shop. A download that ends with OK
 * rebinds the view through Refresh. Most data methods pass straight through to the choose-sender
 * service.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.DbEntity;
using System.Windows.Forms;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// 选择发件人PRESENTER
    /// </summary>
    /// <date>2012-3-19</date>
    public class ChooseDiffPeoplePresenter : IChooseDiffPeoplePresenter, IPresenterBase
    {
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private ChooseDiffPeopleView _chooseDiffPeopleView;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        /// <summary>
        /// Holds the shop ids from the last Start call, so that Refresh rebinds with the same
        /// shops. It starts as an empty list.
        /// </summary>
        IList<int> shopidlist = new List<int>();
        public ChooseDiffPeoplePresenter(IManageDeleveryService manageDeleveryService, IChooseDiffPeopleService chooseDiffPeopleService, IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _manageDeleveryService = manageDeleveryService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _manageDeleveryPresenter = manageDeleveryPresenter;


        }
        /// <summary>
        /// 获取或设置下载店铺发件人
        /// </summary>
        public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
        {
            get
            {
                if (_downloadDeleveryByShopPresenter == null)
                {
                    // Resolved from ObjectGetter on first use instead of being injected through
                    // the constructor, then cached in the field.
                    _downloadDeleveryByShopPresenter = ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                }
                return _downloadDeleveryByShopPresenter;
            }
        }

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
            // The setter can replace the view. Assigning null makes the next get build a fresh one
            // and hook it to this presenter.
            set { _chooseDiffPeopleView = value; }
        }

        public void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList)
        {
            shopidlist = shopIdList;
            IList<Bill_deliveryAddress> list = _manageDeleveryService.GetBillDeliveryAddressesList();

            this.View.BindView(list, shopidlist);
            // The out parameter is set to null before the dialog opens, and this method does not
            // change it afterwards.
            billDeliveryAddress = null;
            // Blocks until the dialog closes. The DialogResult is not read.
            this.View.ShowDialog();
        }

        public void Refresh()
        {
            IList<Bill_deliveryAddress> list = _manageDeleveryService.GetBillDeliveryAddressesList();
            this.View.BindView(list, shopidlist);

        }


        /// <summary>
        /// 获取当前店铺和系统默认的发件人
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleService.GetPeopleByShopId();
        }

        /// <summary>
        /// 保存发件人
        /// </summary>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleService.UpdateShopDefault(shopDefault);
        }

        /// <summary>
        /// 根据店铺能获取发件人
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetShopDefaultByShopId(shopId);
        }


        /// <summary>
        /// 根据店铺ID获取默认发件人
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleService.GetDefaultAddressByShopId(shopId);
        }

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {
            return _manageDeleveryService.GetSysShop();
        }

        public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
        {
            // Only an OK result from the download dialog triggers a reload of the address list.
            if (DownloadDeleveryByShopPresenter.Satrt(beanWithImgs) == DialogResult.OK)
            {
                Refresh();
            }

            // Disposed after every attempt, whatever the result. The cached presenter instance
            // stays in the field and is used again on the next call.
            DownloadDeleveryByShopPresenter.Dispose();
        }
        /// <summary>
        /// 发件人设置
        /// </summary>
        public void ShowManageDelevery()
        {
            // Opens sender management. The address list in this dialog is not reloaded afterwards.
            _manageDeleveryPresenter.Start();
        }

    }
}
