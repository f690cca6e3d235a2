/*
 * Stores sender addresses downloaded from a shop. Before inserting, it loads every existing
 * address and skips any incoming address whose online key is already stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.DataUtil;
using System.Data.SqlClient;
using Renrafen.CommonUtil;
using jalrero.YHDOrderPrint.Common;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

// ReSharper disable once CheckNamespace
namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 从店铺下载发货人地址
    /// </summary>
    public class DownloadDeleveryByShopDao : CommonBaseDao, YHDOrderPrint.IDao.IDownloadDeleveryByShopDao
    {
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            // A null or empty input list returns at once.
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1) return;
            // The as cast gives null if Session returns an IList that is not a List, and the next
            // line then returns without inserting anything.
            List<Bill_deliveryAddress> entityDeliveryAddresses = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (entityDeliveryAddresses == null) return;
            foreach (Bill_deliveryAddress address in billDeliveryAddress)
            {
                // Matching uses Addressonlinekey only; the existing list is not updated after an
                // insert, so two incoming addresses with the same new key are both inserted.
                if (entityDeliveryAddresses.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert<Bill_deliveryAddress>(address);
                }
            }
        }
    }
}
