// IDownloadOfPaipaiOrderDetailDao: the dao interface of DownloadOfPaipaiOrderDetailDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Data;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.DataUtil;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IDownloadOfPaipaiOrderDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void SaveOrderDetail(DealDetailResponse trade,int shopId);
        void SaveOrderDetail(Deal trade,int shopId);
        string ToolCode { get; set; }
    }
}
