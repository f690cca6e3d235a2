// IDownloadOfTaobaoOrderDetailDao: the dao interface of DownloadOfTaobaoOrderDetailDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using KD.Api.Response;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.IDao
{
    public interface IDownloadOfTaobaoOrderDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        DataTable ShipCompnay { get; }
        bool SaveOrderDetail(Trade trade, int shopId, bool isCover, DataTable dt);
        DataTable GetDistrictIdAndCompanyId();
        void OrderTmcMessage(IList<Trade> tradeList, int shopId, string url, bool ychPush);
        void DownloadResponse(object dicOrder);
        string ToolCode { get; set; }
    }
}
