// ManageShortTitlePresenter: the presenter of the item short title dialog (商品简称) that OrderListPresenter opens, and of the check at the list's start
// for items with no short title; no part of this tool holds it, written after the Douyin drop-shipping tool's copy (part 205, the same platform's),
// its download by shop handed to this tool's ManageShortTitleService.DownloadItemList.
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;
        private readonly IManageShortTitleService _manageShortTitleService;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        public ManageShortTitleView View
        {
            get
            {
                if (_manageShortTitleView == null)
                {
                    _manageShortTitleView = new ManageShortTitleView();
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }

        public void Start(bool isDownLoad)
        {
            View.BindShop(ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId }));
            View.ShowDialog();
        }

        public void Update(Bill_itemShortName itemShortName, string type)
        {
            _manageShortTitleService.Update(itemShortName, type);
        }

        public void Dispose()
        {
            if (_manageShortTitleView != null)
            {
                _manageShortTitleView.Present = null;
                _manageShortTitleView.Dispose();
                _manageShortTitleView = null;
            }
        }

        public int GetItemListCount(string type, string text, int shopId)
        {
            return _manageShortTitleService.GetItemListCount(type, text, shopId);
        }

        public IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleService.GetItemList(type, text, shopId, pageNum, pageSize);
        }

        public void UpdateItemShort(int shopId)
        {
            _manageShortTitleService.DownloadItemList(new List<int> { shopId });
        }

        public Bill_itemShortName GetItemShortForItemShortName(string productId)
        {
            return _manageShortTitleService.GetItemShortForItemShortName(productId);
        }

        public Bill_itemShortName GetItemShortForitemMainShortName(string productId)
        {
            return _manageShortTitleService.GetItemShortForitemMainShortName(productId);
        }

        public IList<Bill_itemShortName> GetItemShortByEmptyProductId()
        {
            return _manageShortTitleService.GetItemShortByEmptyProductId();
        }
    }
}
