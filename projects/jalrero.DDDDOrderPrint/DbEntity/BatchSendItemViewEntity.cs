/*
 * Holds one row of order data with no logic: order, shop, item and buyer fields, order and print
 * state, and logistics company and number. Most numeric ids sit beside a text field, such as
 * OrderStateId beside OrderState and LogisticsCompanyId beside LogisticsCompany.
 */
using System;
using System.Drawing;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class BatchSendItemViewEntity
    {
        public Int32 OrderId { get; set; }

        public Int32 ShopId { get; set; }

        public string ShopName { get; set; }
        /// <summary>
        /// Holds a System.Drawing.Image, so a row carries a picture alongside its text and number
        /// fields.
        /// </summary>
        public Image SysImage { get; set; }
        public string OrderCode { get; set; }

        public string ItemName { get; set; }

        public string BuyerNick { get; set; }

        public Int32 OrderStateId { get; set; }

        public string OrderState { get; set; }

        public Int32 LogisticsType { get; set; }
        public string PrintState { get; set; }
        public string LogisticsCompany { get; set; }

        public Int32 LogisticsCompanyId { get; set; }

        public string LogisticsNo { get; set; }
    }
}
