// IDownloadOfAliC2MOrderDetailDao: written from its implementer DownloadOfAliC2MOrderDetailDao (its public members).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using DalreTro;
using KD.Api.Response;
using KdSDK;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.C2M;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IDownloadOfAliC2MOrderDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        bool SaveOrderDetail(AscpOrderListResultChild orderModel, int shopId, bool isCover, DataTable dt);
        DataTable GetDistrictIdAndCompanyId();
        string ToolCode { get; set; }
    }
}
