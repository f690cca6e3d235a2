// IDownloadDeleveryByShopService: the service interface of DownloadDeleveryByShopService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
