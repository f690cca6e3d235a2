// IDownloadDeleveryByShopService: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// IDownloadDeleveryByShopService: no part of this tool holds it; written after the Taobao order tool's IDownloadDeleveryByShopService (projects/jalrero.OrderPrint/IService/IDownloadDeleveryByShopService.cs), in this tool's namespace.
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
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.KSOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
