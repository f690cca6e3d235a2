/*
 * Opens the merchant-code editing dialog. Start collects the shops that belong to the system ids
 * in a fixed array and turns each one into a Bean holding the shop name and the id as text. It
 * hands these to the view, runs the view's other initialisers, and then shows the dialog modally.
 * The view is created on first access.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.KSOrderPrint.Presenter
{
    public class EditMerchantCodePresenter :IEditMerchantCodePresenter
    {
        private readonly IOrderListService _orderListService;

        public EditMerchantCodePresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }
        private  EditMerchantCodeView _editMerchantCode;
        public EditMerchantCodeView View
        {  
            get {
                if (_editMerchantCode==null)
                {
                    _editMerchantCode = new EditMerchantCodeView();
                }
                return _editMerchantCode; 
            }
            set { _editMerchantCode = value; }
        }
        public void Start()
        {
            int[] sysIdArr = new[] { 9 }; //电子面单
            IList<Sys_shop> shops = ShopData.GetShopsBySys(sysIdArr);
            IList<Bean> beans = new List<Bean>();
            // A null or empty shop result gives an empty bean list, so the shop combo is still
            // initialised.
            if (shops != null && shops.Count > 0)
            {
                foreach (var shop in shops)
                {
                    Bean bean = new Bean {Name = shop.Name, Value = shop.Id.ToString()};
                    beans.Add(bean);
                }
            }
            View.InitcmbShop(beans);
            View.InitCmdPromiseType();
            View.BindView();
            View.ShowDialog();
        }
    }
}
