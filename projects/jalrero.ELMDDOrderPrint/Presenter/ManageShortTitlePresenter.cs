// ManageShortTitlePresenter: the presenter of the item short title dialog (ManageShortTitleView, part 242) that the order list opens; no part of
// this tool holds it, written after the Douyin tools' (parts 205, 223) on this tool's ManageShortTitleService.
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter, IPresenterBase
    {
        private readonly IManageShortTitleService _manageShortTitleService;
        private ManageShortTitleView _manageShortTitleView;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        private ManageShortTitleView View
        {
            get
            {
                if (_manageShortTitleView == null || _manageShortTitleView.IsDisposed)
                {
                    _manageShortTitleView = new ManageShortTitleView();
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }

        public void Start()
        {
            View.BindShop(ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId));
            View.ShowDialog();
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
            _manageShortTitleService.UpdateItemShort(shopId);
        }

        public void Update(Bill_itemShortName itemShortName, string type)
        {
            _manageShortTitleService.Update(itemShortName, type);
        }

        public Bill_itemShortName GetItemShortForItemShortName(string productId)
        {
            return _manageShortTitleService.GetItemShortForItemShortName(productId);
        }

        public Bill_itemShortName GetItemShortForitemMainShortName(string productId)
        {
            return _manageShortTitleService.GetItemShortForitemMainShortName(productId);
        }
    }
}
