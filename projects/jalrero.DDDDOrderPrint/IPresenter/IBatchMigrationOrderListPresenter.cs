// IBatchMigrationOrderListPresenter: the interface of BatchMigrationOrderListPresenter, written from it and its callers (no part holds it).
using System;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.View;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IBatchMigrationOrderListPresenter
    {
        void Start(int shopid);
        void Stop();
        void OnInsertOrderList();
        void Dispose();
    }
}
