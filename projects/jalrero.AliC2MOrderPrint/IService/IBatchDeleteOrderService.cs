// IBatchDeleteOrderService: no part of this tool holds it; written after the Taobao order tool's IBatchDeleteOrderService (projects/jalrero.OrderPrint/IService/IBatchDeleteOrderService.cs), in this tool's namespace.
// IBatchDeleteOrderService: the service interface of BatchDeleteOrderService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
