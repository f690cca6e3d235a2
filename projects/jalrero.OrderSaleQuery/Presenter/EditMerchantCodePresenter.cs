/*
 * Fills the shop picker of a merchant-code edit dialog with shops fetched for system code 9, each
 * turned into a Bean with the shop name and its id as text, then binds and shows the view, which
 * is created on first access unless one was assigned.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class EditMerchantCodePresenter : IEditMerchantCodePresenter
    {
        private readonly IOrderListService _orderListService;

        public EditMerchantCodePresenter(IOrderListService orderListService)
        {
            this._orderListService = orderListService;
        }


        private EditMerchantCodeView _editMerchantCode;
        public EditMerchantCodeView View
        {
            get
            {
                // A view given through the setter is kept, and setting null makes the next read
                // create a new one.
                if (this._editMerchantCode == null)
                {
                    this._editMerchantCode = new EditMerchantCodeView();
                }
                return this._editMerchantCode;
            }
            set { this._editMerchantCode = value; }
        }

        public void Start()
        {
            int[] sysNames = { 9 };
            var shopList = ToolServer.ShopData.GetShopsBySys(sysNames);
            IList<Bean> beanList = new List<Bean>();
            // A null or empty result still reaches the view as an empty list.
            if (shopList != null && shopList.Count > 0)
            {
                foreach (Sys_shop shop in shopList)
                {
                    Bean bean = new Bean();
                    bean.Name = shop.Name;
                    bean.Value = shop.Id.ToString();
                    beanList.Add(bean);
                }
            }
            this.View.InitcmbShop(beanList);
            View.BindView();

            this.View.ShowDialog();
        }

    }
}
