/*
 * Opens a modal dialog for editing merchant codes. Start loads the shops for the system ids in a
 * fixed array from ShopData and turns each into a Bean holding the shop name and the id as a
 * string. It binds them to the view, initialises the view's other choices and shows it. The view
 * is created on first use without a presenter being attached.
 */
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class EditMerchantCodePresenter : IEditMerchantCodePresenter
    {
        private readonly IOrderListService _orderListService;
        private EditMerchantCodeView _editMerchantCode;

        public EditMerchantCodePresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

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
           // Shops are limited to the single system id held in this array.
           var sysidList = new int[]{9};
           var shopList = ShopData.GetShopsBySys(sysidList);
           IList<Bean> shops=new List<Bean>();
            // A null or empty shop list leaves the view with an empty list instead of failing.
            if (shopList!=null && shopList.Count>0)
            {
                foreach (var item in shopList)
                {
                    Bean shop=new Bean();
                    shop.Name = item.Name;
                    // The numeric shop id is stored as text in Bean.Value.
                    shop.Value = item.Id.ToString();
                    shops.Add(shop);
                }
            }
            // The shop list and promise types are set and the view is bound before the blocking
            // ShowDialog.
            View.InitcmbShop(shops);
            View.InitCmdPromiseType();
            View.BindView();
            View.ShowDialog();
        }
    }
}
