// IDownloadDeleveryByShopDao: the interface of DownloadDeleveryByShopDao, which no part of this tool holds; its members are those DownloadDeleveryByShopDao implements and its callers use.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
