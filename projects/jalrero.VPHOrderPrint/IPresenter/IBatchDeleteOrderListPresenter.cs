// IBatchDeleteOrderListPresenter: written from its implementer (BatchDeleteOrderListPresenter.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        BatchDeleteOrderListView View { get; }
        void Start();
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
        void Dispose();
    }
}
