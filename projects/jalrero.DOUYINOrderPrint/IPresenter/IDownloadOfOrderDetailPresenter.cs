// IDownloadOfOrderDetailPresenter: the presenter interface of DownloadOfOrderDetailPresenter, written from it and OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        bool Start(string orderCodes, int shopId, bool autoCloseWindow, int orderType, out int downloadNum);
    }
}
