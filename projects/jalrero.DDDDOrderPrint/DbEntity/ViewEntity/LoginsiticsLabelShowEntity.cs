/*
 * Holds one boolean switch per label item, from product name, short name, code, sell property,
 * price and counts to bill number, buyer nickname, shop name and both messages. Nums, BillNum,
 * BuyerNickname, ShopName, BuyerMessage and SalerMessage drop the IsShow suffix but are booleans
 * like the rest.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    public class LoginsiticsLabelShowEntity
    {
        public Boolean ProNameIsShow { set; get; }

        public Boolean ProShortNameIsShow { set; get; }

        public Boolean ProCodeIsShow { set; get; }

        public Boolean ProSellPropertyIsShow { set; get; }

        public Boolean Nums { set; get; }

        public Boolean ProNumsIsShow { set; get; }

        public Boolean BillNum { set; get; }

        public Boolean BuyerNickname { set; get; }

        public Boolean ShopName { set; get; }

        public Boolean BuyerMessage { set; get; }

        public Boolean SalerMessage { set; get; }
        public bool ProPriceIsShow { get; set; }
    }
}
