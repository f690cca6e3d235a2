/*
 * Opens the merchant-code editing dialog. Start turns the shops of system 9 into name/id beans for
 * the shop combo box, sets up the promise-type selector, binds the view and shows it modally.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Presenter
{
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
            set
            {
                _editMerchantCode = value;
            }
        }
        public void Start()
        {
            // Only shops belonging to system id 9 are offered.
            int[] sysId = new int[] { 9 };
            IList<Sys_shop> sysShops = ToolServer.ShopData.GetShopsBySys(sysId);
            IList<Bean> beans = new List<Bean>();
            // A null or empty shop list still reaches the view as an empty bean list.
            if (sysShops != null && sysShops.Count > 0)
            {
                foreach (Sys_shop shop in sysShops)
                {
                    Bean bean = new Bean();
                    bean.Name = shop.Name;
                    // The shop id is stored as a string, since Bean.Value is filled with text
                    // here.
                    bean.Value = shop.Id.ToString();
                    beans.Add(bean);
                }
            }
            View.InitcmbShop(beans);
            View.InitCmdPromiseType();

            View.BindView();
            // Every setup call above must come before this modal call, which blocks until the
            // dialog closes.
            View.ShowDialog();
        }
    }
}
