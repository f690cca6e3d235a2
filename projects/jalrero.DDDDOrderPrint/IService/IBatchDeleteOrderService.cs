// IBatchDeleteOrderService: the service interface of BatchDeleteOrderService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
