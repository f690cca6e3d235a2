/*
 * Opens a modal dialog for editing merchant codes. Start loads the shops of system value 9 from
 * the shared shop data, turns each into a name/value Bean with the shop id as text, fills the
 * view's shop and promise-type combos, binds the view and shows it. The view is created lazily and
 * is not given a link back to this presenter.
 */
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using RenrafenCommonUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    using IPresenter;

    public class EditMerchantCodePresenter : IEditMerchantCodePresenter
    {
        private readonly IOrderListService _orderListService;

        public EditMerchantCodePresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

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
            int[] sysValues = 
            {
                9
            };
            IList<Renrafen.ToolBox.DbEntity.Sys_shop> shopslist =  ToolServer.ShopData.GetShopsBySys(sysValues);

            IList<Bean> shops = new List<Bean>();

            // A null or empty result still reaches the view, as an empty list.
            if (shopslist != null && shopslist.Count > 0)
            {
                foreach (Renrafen.ToolBox.DbEntity.Sys_shop sysShop in shopslist)
                {
                    Bean shop = new Bean();
                    shop.Name = sysShop.Name;
                    shop.Value = sysShop.Id.ToString();
                    shops.Add(shop);
                }

            }

            // The combos are filled before BindView runs, and ShowDialog then blocks until the
            // user closes the dialog.
            this.View.InitcmbShop(shops);
            this.View.InitCmdPromiseType();
            this.View.BindView();
            this.View.ShowDialog();

        }






    }
}
