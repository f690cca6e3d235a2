/*
 * Opens the merchant-code editing dialog. Before showing it, the presenter fills the dialog's shop
 * combo box from ShopData with the shops of system id 9, each as a name/value pair whose value is
 * the shop id as text. The view is created on first read and can also be replaced through its
 * setter.
 */
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class EditMerchantCodePresenter:IEditMerchantCodePresenter
    {
        private readonly IOrderListService _orderListService;
        public EditMerchantCodePresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        #region IEditMerchantCodePresenter 成员
        private EditMerchantCodeView _editMerchantCode;
        public EditMerchantCodeView View
        {
            get
            {
                if(_editMerchantCode==null)
                {
                    _editMerchantCode=new EditMerchantCodeView();
                }
                return _editMerchantCode;
            }
            set { _editMerchantCode = value; }
        }

        public void Start()
        {
            // Only shops that belong to system id 9 are offered.
            int[] sysIds = { 9 };
            var shops = ShopData.GetShopsBySys(sysIds);
            var list=new System.Collections.Generic.List<Renrafen.CommonUtil.Bean>();
            // A null or empty shop result still produces an empty list, so the combo box is
            // initialised and the dialog opens with no shops.
            if(shops!=null&&shops.Count>0)
            {
                foreach (var sysShop in shops)
                {
                    Renrafen.CommonUtil.Bean item=new Renrafen.CommonUtil.Bean();
                    item.Name = sysShop.Name;
                    item.Value = sysShop.Id.ToString();
                    list.Add(item);
                }
            }
           // The shop and promise-type lists are filled before BindView and before ShowDialog.
           // ShowDialog is modal, so Start does not return until the dialog closes.
           this.View.InitcmbShop(list);
            this.View.InitCmdPromiseType();
           this.View.BindView();
           this.View.ShowDialog();
        }
        #endregion
    }
}
