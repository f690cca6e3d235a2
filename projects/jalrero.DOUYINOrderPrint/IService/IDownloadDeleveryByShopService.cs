// IDownloadDeleveryByShopService: no part of this tool holds it; this tool's copy of the Kuaishou order tool's class of the same name (projects/jalrero.KSOrderPrint/IService/IDownloadDeleveryByShopService.cs), in this tool's namespace.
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
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
