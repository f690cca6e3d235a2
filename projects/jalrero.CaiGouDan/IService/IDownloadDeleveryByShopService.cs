// IDownloadDeleveryByShopService: no part of this tool holds it; written after the FCC tool's IDownloadDeleveryByShopService (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.CaiGouDan.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
