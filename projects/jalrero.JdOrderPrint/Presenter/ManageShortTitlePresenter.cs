// ManageShortTitlePresenter: the presenter of the short title dialog (简称管理) that OrderListPresenter opens; no part of this tool holds it,
// written after the Taobao tool's copy (part 164), with the JD shops (SysHelper.CurrSysId) in the shop list.
using System.Collections.Generic;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;
        private readonly IManageShortTitleService _manageShortTitleService;
        private Dictionary<string, string> _dicShop = new Dictionary<string, string>();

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

        public void Start()
        {
            View.BindShop(ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId }));
            View.ShowDialog();
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            var product = ExcuteUseProgessBar.Excute("查询商品信息", GetBillOrderProducts, id, code) as IList<Bill_orderProduct>;
            dicShop = _dicShop;
            return product;
        }

        private IList<Bill_orderProduct> GetBillOrderProducts(params object[] parms)
        {
            Dictionary<string, string> tmpdicShop;
            IList<Bill_orderProduct> products = _manageShortTitleService.GetBillOrderProducts(DataConvert.ToInt(parms[0]), DataConvert.ToString(parms[1]), out tmpdicShop);
            _dicShop = tmpdicShop;
            return products;
        }

        public void Update(Bill_itemShortName product, bool isDel)
        {
            _manageShortTitleService.Update(product, isDel);
        }

        public void UpdateBySku(Bill_skuShortName product, bool isDel)
        {
            _manageShortTitleService.UpdateBySku(product, isDel);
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

        public void DownloadItemList(IList<int> shopIds, string downloadType)
        {
            _manageShortTitleService.DownloadItemList(shopIds, downloadType);
        }

        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleService.GetItemList(downloadType, text, shopId, pageNum, pageSize);
        }

        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleService.GetSkuList(downloadType, text, shopId, pageNum, pageSize);
        }

        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, ref int orderCount)
        {
            return _manageShortTitleService.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }

        public int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, ref int orderCount)
        {
            return _manageShortTitleService.GetSkuListCount(downloadType, text, shopId, pageSize, out orderCount);
        }
    }
}
