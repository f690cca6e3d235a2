// IDownloadDeleveryByShopService: the interface of DownloadDeleveryByShopService (projects/jalrero.SnOrderPrint/Service/DownloadDeleveryByShopService.cs), written from that implementer; no part holds it.
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using suning_api_sdk.BizRequest.CustomInventoryRequest;
using suning_api_sdk.BizResponse.CustomInventoryResponse;

namespace jalrero.SnOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
