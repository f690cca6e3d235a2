// IDownloadDeleveryByShopService: the interface of DownloadDeleveryByShopService, written from it (no part holds it).
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity;
using Top.Api.Response;
using Open.Paipai.Response;
using Ixvonex.Api.Response;
using Top.Api.Domain;
using Open.Paipai.Request;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
