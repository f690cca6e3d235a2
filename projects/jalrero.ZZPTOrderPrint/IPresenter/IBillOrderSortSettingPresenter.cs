// IBillOrderSortSettingPresenter: the presenter interface of BillOrderSortSettingPresenter, written from it (no ZZPT part holds it; as the Amazon tool's).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.View;
using jalrero.Common;
using Renrafen.ToolBox.Common;
using jalrero.ZZPTOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.ZZPTOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DbEntity;
using jalrero.ZZPTOrderPrint.IService;
using Jalrero.OrderCommon.LogisticsTmp;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Common;

namespace jalrero.ZZPTOrderPrint.IPresenter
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
