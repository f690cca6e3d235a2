// LoginsiticsLabelShowEntity: no part of this tool holds it; written after the 1688 order tool's LoginsiticsLabelShowEntity (projects/jalrero.IxvonexOrderPrint/DbEntity/ViewEntity/LoginsiticsLabelShowEntity.cs), in this tool's namespace.
// LoginsiticsLabelShowEntity: this tool's own copy (after the Kuaishou tool's) of the order tools' LoginsiticsLabelShowEntity (no part of this tool holds it), with the members this tool's files use.
namespace jalrero.AliC2MOrderPrint.DbEntity.ViewEntity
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
