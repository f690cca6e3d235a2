// IDownloadDeleveryByShopService: written from its implementer DownloadDeleveryByShopService (its public members).
using System;
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using DalreTro.Request;
using DalreTro.Response;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
