// IDownloadDeleveryByShopDao: the dao interface of this tool's DownloadDeleveryByShopDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;
using RenrafenCommonUtil;
using RenrafenDataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvaRix.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
