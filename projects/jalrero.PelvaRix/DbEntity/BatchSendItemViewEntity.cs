/*
 * A plain property bag for one order row in batch shipping. It carries order, shop and buyer
 * identifiers, display text, an image, and a logistics company with its tracking number. Every
 * property is an auto-property with no checks, so callers keep each id in step with its text
 * themselves, such as OrderStateId with OrderState and LogisticsCompanyId with LogisticsCompany.
 */
using System.Drawing;

namespace jalrero.PelvaRix.DbEntity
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

        /// <summary>
        /// A System.Drawing image; the entity only holds the reference and never disposes it.
        /// </summary>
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

        /// <summary>
        /// An integer code; LogisticsTypeGetter.GetLogisticsType turns 0 to 3 into labels and shows
        /// any other value with the label for 0.
        /// </summary>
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

        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompany
        {
            get;
            set;
        }

        public int LogisticsCompanyId
        {
            get;
            set;
        }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string LogisticsNo
        {
            get;
            set;
        }

    }
}
