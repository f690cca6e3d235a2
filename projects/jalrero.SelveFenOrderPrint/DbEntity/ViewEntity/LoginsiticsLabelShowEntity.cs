/*
 * Plain set of bool switches, one per item such as product name, short name, code, sell property,
 * buyer nickname, shop name and messages, with no logic of its own.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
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

        /// <summary>
        /// Nums and BillNum are bools like the rest and are separate from ProNumsIsShow; each flag
        /// is set and read independently.
        /// </summary>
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
