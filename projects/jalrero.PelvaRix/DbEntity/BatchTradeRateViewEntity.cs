/*
 * A plain property bag for one order row in batch rating, pairing order, shop and buyer data with
 * a rating state id and its text. Every property is an auto-property with no checks, so only
 * whoever sets appraiseStateId and appraiseName keeps them in step.
 */
using System.Drawing;

namespace jalrero.PelvaRix.DbEntity
{
    public class BatchTradeRateViewEntity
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

        public int appraiseStateId
        {
            get;
            set;
        }

        public string appraiseName
        {
            get;
            set;
        }
    }
}
