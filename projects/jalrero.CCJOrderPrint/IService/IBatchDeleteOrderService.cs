// IBatchDeleteOrderService: the interface of BatchDeleteOrderService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void Delete(IList<int> orderCode);
    }
}
