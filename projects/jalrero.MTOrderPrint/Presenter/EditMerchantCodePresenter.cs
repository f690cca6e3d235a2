/*
 * Opens the merchant-code editing dialog modally. Its shop list is first filled with the shops
 * returned for system id 9, each turned into a bean holding the shop name and the id as text.
 */
using System.Collections.Generic;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.Presenter
{
    public class EditMerchantCodePresenter : IEditMerchantCodePresenter
    {
        private readonly IOrderListService _orderListService;
        private EditMerchantCodeView _editMerchantCode;

        public EditMerchantCodePresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// Created on first read, with no presenter assigned to it. The setter can replace it.
        /// </summary>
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

        /// <summary>
        /// 开启修改商家编码窗体
        /// </summary>
        public void Start()
        {
            int[] sysIds = new int[] { 9 };
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(sysIds);
            IList<Bean> shopBeans = new List<Bean>();
            // With no shops, the view still receives an empty list.
            if (shops != null && shops.Count > 0)
            {
                foreach (Sys_shop shop in shops)
                {
                    Bean bean = new Bean();
                    bean.Name = shop.Name;
                    bean.Value = shop.Id.ToString();
                    shopBeans.Add(bean);
                }
            }
            // The shop and promise-type lists are filled before BindView. ShowDialog then blocks
            // until the dialog closes.
            View.InitcmbShop(shopBeans);
            View.InitCmdPromiseType();
            View.BindView();
            View.ShowDialog();
        }
    }
}
