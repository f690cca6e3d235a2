// EditMerchantCodePresenter: the JD merchant-code dialog (京东商家编码设置) that OrdersPrintPresenter (part 162) opens before a JD express print;
// no part of this tool holds it: the Kuaishou tool's (part 222) with the JD shops (sysId 9) this tool's JD print signs with.
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.ZZPTOrderPrint.Presenter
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
            int[] sysIdArr = new[] { (int)jalrero.ZZPTOrderPrint.DbEntity.Enum.ShopModule.JD };
            IList<Sys_shop> shops = ShopData.GetShopsBySys(sysIdArr);
            IList<Bean> beans = new List<Bean>();
            if (shops != null && shops.Count > 0)
            {
                foreach (var shop in shops)
                {
                    beans.Add(new Bean { Name = shop.Name, Value = shop.Id.ToString() });
                }
            }
            View.InitcmbShop(beans);
            View.BindView();
            View.ShowDialog();
        }
    }
}
