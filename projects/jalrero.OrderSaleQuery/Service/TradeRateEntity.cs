/*
 * Data holder that carries a set of orders together with an appraisal level and text content for
 * trade rating.
 */
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Pop;
using Pop.Order.Response;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalrero.OrderSaleQuery.Service
{
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }

        public AppraiseLevelEnum level { get; set; }

        public string content { get; set; }
    }
}
