/*
 * Opens the short-title management dialog for the shops of the current system and passes paging,
 * lookup, update and download requests from the view to the short-title service. The view is
 * created on first use and bound to the shop list each time Start runs. Dispose breaks the link
 * and releases the view, so a later View access builds a fresh one. Paging uses two calls:
 * GetItemListCount gives the total for a type, search text and shop, and GetItemList returns one
 * page of the same filter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;
        private readonly IManageShortTitleService _manageShortTitleService;
        private Timer _timer;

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


        public void Start(bool _isDownLoad)
        {
        	// The shop list is limited to the single system id held in SysHelper.CurrSysId.
        	var list = ToolServer.ShopData.GetShopBeanImgsBySys(new int[]{SysHelper.CurrSysId});
            View.BindShop(list);
            View.ShowDialog();
           
        }

        public void Update(Bill_itemShortName itemShortName,string type)
        {
            _manageShortTitleService.Update(itemShortName,type);
        }

        public void Dispose()
        {
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }

        public int GetItemListCount(string type,string text,int shopId)
        {
            return _manageShortTitleService.GetItemListCount(type,text,shopId);
        }

        public IList<Bill_itemShortName> GetItemList(string type, string text, int shopId,int pageNum,int pageSize)
        {
            return _manageShortTitleService.GetItemList(type, text, shopId,pageNum,pageSize);
        }

        /// <summary>
        /// Wraps the single shop id in a one-element list because the service's download call takes
        /// a list of shop ids.
        /// </summary>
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
    }
}
