// IDownloadDeleveryByShopDao: the dao interface of DownloadDeleveryByShopDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
    }
}
