// IBatchDeleteOrderListPresenter: the presenter interface of BatchDeleteOrderListPresenter, written from it (no ZZPT part holds it; as the Amazon tool's).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ZZPTOrderPrint.View;
using jalrero.ZZPTOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.CommonUtil;

namespace jalrero.ZZPTOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        BatchDeleteOrderListView View { get; }
        void Start(int shopid);
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
        void Dispose();
    }
}
