// TradeRateEntity: one batch rating request (its orders, level and text) that BatchTradeRateService hands to its thread; this tool's copy of the Amazon tool's (part 004).
using System.Collections.Generic;


using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.DbEntity;


namespace jalrero.TalvoVia.Service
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
