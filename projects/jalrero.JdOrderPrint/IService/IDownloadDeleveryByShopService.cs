// IDownloadDeleveryByShopService: written from its implementer (DownloadDeleveryByShopService.cs), the members it offers publicly.
using BeltaRel.Response.Address;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IDownloadDeleveryByShopService
    {
        void DownloadDelevery(int shopId);
    }
}
