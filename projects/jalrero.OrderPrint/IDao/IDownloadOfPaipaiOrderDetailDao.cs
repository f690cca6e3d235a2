// IDownloadOfPaipaiOrderDetailDao: the dao interface of DownloadOfPaipaiOrderDetailDao, written from it and its callers (no part holds it).
using Jalrero.OrderPrint.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Business;
using Renrafen.CommonUtil.Encrypt;
using Renrafen.CommonUtil;
using Renrafen.DataUtil.bzd;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using System;
using jalrero.DbEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.IDao
{
    public interface IDownloadOfPaipaiOrderDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void SaveOrderDetail(DealDetailResponse trade, int shopId, bool isCover);
        void SaveOrderDetail(Deal trade, int shopId, bool isCover);
        string ToolCode { get; set; }
    }
}
