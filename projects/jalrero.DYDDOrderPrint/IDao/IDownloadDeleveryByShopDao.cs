// IDownloadDeleveryByShopDao: the dao interface of DownloadDeleveryByShopDao, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common.Preference;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
