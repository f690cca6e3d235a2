/*
 * Carries a group of orders together with an appraise level and text content.
 */
using jalrero.OrderSaleCount.DbEntity;
using System.Collections.Generic;

namespace jalrero.OrderSaleCount.Service
{
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }

        public AppraiseLevelEnum level { get; set; }

        public string content { get; set; }
    }
}
