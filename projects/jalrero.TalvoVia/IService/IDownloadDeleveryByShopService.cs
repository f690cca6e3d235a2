// IDownloadDeleveryByShopService: the service interface of DownloadDeleveryByShopService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.TalvoVia.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
