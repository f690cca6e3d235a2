// IDownloadOfBRINERENDetailDao: the interface of DownloadOfBRINERENOrderDetailDao, written from that implementer (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.BRINERENOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using BRINEREN.Api.Response;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.Common.Interface;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Common.Dao;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IDownloadOfBRINERENDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OrderInfo orderDetail, Renrafen.ToolBox.DbEntity.Sys_shop shop);
        string ToolCode { get; set; }
    }
}
