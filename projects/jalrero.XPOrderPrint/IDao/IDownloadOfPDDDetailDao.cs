// IDownloadOfPDDDetailDao: the interface of DownloadOfPDDOrderDetailDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Data;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.DbEntity.Enum;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using System.Threading;
using System.Reflection;
using jalrero.XPOrderPrint.Common;

namespace jalrero.XPOrderPrint.IDao
{
    public interface IDownloadOfPDDDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        string ToolCode { get; set; }
        bool SaveOrderDetail(List<ShopeeSDK.Response.ordersDetail> orderlist, Sys_shop shop, bool isCover, bool isSort, DataTable dt);
        DataTable GetDistrictIdAndCompanyId();
        bool BillOrderEquel(Bill_order obj1, Bill_order obj2);
    }
}
