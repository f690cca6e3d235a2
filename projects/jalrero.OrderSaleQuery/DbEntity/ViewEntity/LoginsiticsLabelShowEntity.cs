// LoginsiticsLabelShowEntity of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/ViewEntity/LoginsiticsLabelShowEntity.cs (the same class of another order tool) and fitted to this tool.
namespace jalrero.OrderSaleQuery.DbEntity.ViewEntity
{
    /// <summary>
    /// Flags for which product and order fields appear on a logistics label; Nums and BillNum are
    /// flags too, not counts.
    /// </summary>
    public class LoginsiticsLabelShowEntity
    {
        public bool ProNameIsShow
        {
            get;
            set;
        }
        public bool ProShortNameIsShow
        {
            get;
            set;
        }
        public bool ProCodeIsShow
        {
            get;
            set;
        }

        public bool ProSellPropertyIsShow
        {
            get;
            set;
        }

        public bool Nums
        {
            get;
            set;
        }

        public bool ProNumsIsShow
        {
            get;
            set;
        }

        public bool BillNum
        {
            get;
            set;
        }

        public bool BuyerNickname
        {
            get;
            set;
        }

        public bool ShopName
        {
            get;
            set;
        }

        public bool BuyerMessage
        {
            get;
            set;
        }

        public bool SalerMessage
        {
            get;
            set;
        }
    }
}
