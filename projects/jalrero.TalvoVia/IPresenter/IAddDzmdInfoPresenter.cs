// IAddDzmdInfoPresenter: the e-waybill set-up presenter that the order list opens, written from its calls there and in OrdersPrintPresenter (no part of this tool holds it or an implementation).
using System.Windows.Forms;
using FQSDK;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IAddDzmdInfoPresenter
    {
        AddDzmdInfoView View { get; set; }
        OrdertipsView OrdertipsView { get; set; }
        void Start();
        void BuyDzOrderPrint();
    }
}
