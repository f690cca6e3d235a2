/*
 * Groups a list of orders with an appraisal level and content text as plain settable properties,
 * with no logic of its own.
 */
using System.Collections.Generic;


using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity;


namespace jalrero.AmazonOrderPrint.Service
{
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }

        public AppraiseLevelEnum level { get; set; }

        public string content { get; set; }       
    }
}
