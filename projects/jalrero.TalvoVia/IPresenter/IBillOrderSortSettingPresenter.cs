// IBillOrderSortSettingPresenter: the presenter interface of BillOrderSortSettingPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.View;
using jalrero.Common;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DbEntity;
using jalrero.TalvoVia.IService;
using Jalrero.OrderCommon.LogisticsTmp;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Common;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IBillOrderSortSettingPresenter
    {
        BilllOrderSortSettingView View { get; }
        void Start();
        void Dispose();
        Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType);
        void SaveColumns(string columns, string sortType);
    }
}
