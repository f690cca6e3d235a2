// IBuyerMessagePresenter: the presenter interface of BuyerMessagePresenter, written from its calls in OrderListPresenter (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IBuyerMessagePresenter
    {
        void Start();
        void SetBuyerMessage(bool showMessage);
    }
}
