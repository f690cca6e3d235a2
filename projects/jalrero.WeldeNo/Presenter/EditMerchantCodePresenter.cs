// EditMerchantCodePresenter: no part of this tool holds it; the Mengtui tool's (projects/jalrero.MTOrderPrint/Presenter/EditMerchantCodePresenter.cs, as
// parts 230/248 and the JD tool's written copy have it) in this tool's namespace: the list's 京东商家编码设置 (ShowJDCodeView) on the JD shops.
using System.Collections.Generic;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.Presenter
{
    /// <summary>
    /// Presenter for the merchant-code edit dialog; its view is created without a presenter reference.
    /// </summary>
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
        }

        /// <summary>
        /// 开启修改商家编码窗体
        /// </summary>
        public void Start()
        {
            // Only the JD shops (system 9) are listed; with none the shop box is bound to an empty list.
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new[] { (int)PlatformEnum.京东商城 });
            IList<Bean> shopBeans = new List<Bean>();
            if (shops != null && shops.Count > 0)
            {
                foreach (Sys_shop shop in shops)
                {
                    shopBeans.Add(new Bean { Name = shop.Name, Value = shop.Id.ToString() });
                }
            }
            View.InitcmbShop(shopBeans);
            View.ShowDialog();
        }
    }
}
