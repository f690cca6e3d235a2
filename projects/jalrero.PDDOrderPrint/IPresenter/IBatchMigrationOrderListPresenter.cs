// IBatchMigrationOrderListPresenter: the interface of BatchMigrationOrderListPresenter, written from it and its callers (no part holds it).
using System;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IBatchMigrationOrderListPresenter
    {
        void Start(int shopid);
        void Stop();
        void OnInsertOrderList();
        void Dispose();
    }
}
