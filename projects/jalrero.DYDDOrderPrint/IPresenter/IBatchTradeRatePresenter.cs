// IBatchTradeRatePresenter: the presenter interface of BatchTradeRatePresenter, written from OrderListPresenter's calls, as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
    }
}
