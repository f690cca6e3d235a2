// IDownloadDeleveryByShopDao: no part of this tool holds it; written after the FCC tool's IDownloadDeleveryByShopDao (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
