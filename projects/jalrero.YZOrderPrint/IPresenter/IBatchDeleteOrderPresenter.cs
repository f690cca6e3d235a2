// IBatchDeleteOrderPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls (no part of this tool holds it or its presenter).
// This tool's copy of the JD tool's (projects/jalrero.JdOrderPrint), in this tool's namespace.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.YZOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        DialogResult Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
