/*
 * Opens the merchant code editing dialog. Start loads the shops for one system id from the toolbox
 * shop data and turns them into name/id beans for the shop combo box. It then initialises the
 * promise-type combo, binds the view and shows it modally. The view is created on first access
 * and, unlike other presenters here, gets no back-reference to this presenter.
 */
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.Presenter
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
            // The shop query is limited to the single system id in this array.
            int[] sysids = new int[]{9};
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(sysids);
            IList<Bean> beanList = new List<Bean>();
            // A null or empty shop list leaves the combo empty, but the dialog still opens.
            if (shopList != null && shopList.Count > 0)
            {
                foreach (Sys_shop shop in shopList)
                {
                    Bean bean = new Bean();
                    bean.Name = shop.Name;
                    // The shop's numeric Id is stored as a string in Bean.Value, which is what the
                    // combo binds to.
                    bean.Value = shop.Id.ToString();
                    beanList.Add(bean);
                }
            }
            // Both combos are filled and the view is bound before ShowDialog, so the dialog opens
            // populated.
            View.InitcmbShop(beanList);
            View.InitCmdPromiseType();
            View.BindView();
            View.ShowDialog();
        }

    }
}
