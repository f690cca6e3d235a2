// EditMerchantCodePresenter: the merchant-code dialog that OrderListPresenter (编辑商家编码, 获取京东快递新的运单号) and the print presenter
// open when a JD shop has no merchant code saved; no part of this tool holds it: the Kuaishou tool's (part 222) with this tool's JD shops.
using System.Collections.Generic;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.JdOrderPrint.Presenter
{
    public class EditMerchantCodePresenter : IEditMerchantCodePresenter
    {
        private EditMerchantCodeView _editMerchantCode;
        public EditMerchantCodeView View
        {
            get
            {
                if (_editMerchantCode == null)
                {
                    _editMerchantCode = new EditMerchantCodeView();
                }
                return _editMerchantCode;
            }
            set { _editMerchantCode = value; }
        }

        public void Start()
        {
            IList<Sys_shop> shops = ShopData.GetShopsBySys(new[] { SysHelper.CurrSysId });
            IList<Bean> beans = new List<Bean>();
            if (shops != null && shops.Count > 0)
            {
                foreach (var shop in shops)
                {
                    beans.Add(new Bean { Name = shop.Name, Value = shop.Id.ToString() });
                }
            }
            View.InitcmbShop(beans);
            View.ShowDialog();
        }
    }
}
