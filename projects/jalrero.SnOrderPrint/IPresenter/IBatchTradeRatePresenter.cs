// IBatchTradeRatePresenter: the presenter interface of BatchTradeRatePresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
    }
}
