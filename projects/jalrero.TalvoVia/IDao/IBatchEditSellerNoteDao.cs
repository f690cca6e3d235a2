// IBatchEditSellerNoteDao: the dao interface its callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it (the Amazon tool's implementations, which this tool's follow, are in part 003).
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IDao
{
    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }
}
