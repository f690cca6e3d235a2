/*
 * Holds one order row for a batch shipping view: shop, order, buyer, order and print state,
 * carrier details and an image. Every member is a plain auto-property with no validation. Ids stay
 * zero and strings and the image stay null until a caller sets them.
 */
using System.Drawing;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public class BatchSendItemViewEntity
    {
        public int OrderId
        {
            get;
            set;
        }

        public int ShopId
        {
            get;
            set;
        }

        public string ShopName
        {
            get;
            set;
        }

        public Image SysImage
        {
            get;
            set;
        }

        public string OrderCode
        {
            get;
            set;
        }

        public string ItemName
        {
            get;
            set;
        }

        public string BuyerNick
        {
            get;
            set;
        }

        /// <summary>
        /// The numeric state and its text in OrderState are independent properties, and nothing
        /// here keeps them consistent.
        /// </summary>
        public int OrderStateId
        {
            get;
            set;
        }

        public string OrderState
        {
            get;
            set;
        }

        public int LogisticsType
        {
            get;
            set;
        }

        public string PrintState
        {
            get;
            set;
        }

        public string LogisticsCompany
        {
            get;
            set;
        }

        /// <summary>
        /// LogisticsCompanyGetter.GetLogisticsCompany maps such an id to a carrier code, but this
        /// class does not call it.
        /// </summary>
        public int LogisticsCompanyId
        {
            get;
            set;
        }

        public string LogisticsNo
        {
            get;
            set;
        }
    }
}
