// IDownloadDeleveryByShopService: the interface of DownloadDeleveryByShopService (no part holds it), written from its implementer's public members.
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Jalrero.OrderCommon.LogisticsTmp;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.DataUtil.SqlID;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
