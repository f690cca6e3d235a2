// TradeRateEntity: one batch rating request (its orders, level and text) that BatchTradeRateService hands to its thread; the Talvo tool's copy (projects/jalrero.TalvoVia/Service), after the Amazon tool's (part 004).
using System.Collections.Generic;


using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.DbEntity;


namespace jalrero.WeldeNo.Service
{
    /// <summary>
    /// Holds the orders, the appraise level and the content text for one trade feedback request.
    /// </summary>
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }

        public AppraiseLevelEnum level { get; set; }

        public string content { get; set; }       
    }
}
