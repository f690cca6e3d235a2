// IDownloadOfMTDetailDao: written from its implementer (MT.DownloadOfMTOrderDetailDao.cs): its public members.
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.Entity;
using RALVENIX.Object.Order;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;

namespace jalrero.MTOrderPrint.IDao
{
    public interface IDownloadOfMTDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        bool SaveOrderDetail(Order mtOrder, Sys_shop shop, bool isCover, bool isSort, DataTable dt);
        DataTable GetDistrictIdAndCompanyId();
        string ToolCode { get; set; }
        bool BillOrderEquel(Bill_order obj1, Bill_order obj2);
    }
}
