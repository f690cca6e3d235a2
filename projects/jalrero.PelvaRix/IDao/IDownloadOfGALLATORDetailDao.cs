// IDownloadOfGALLATORDetailDao: the dao interface of this tool's DownloadOfGALLATOROrderDetailDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.DbEntity;
using Renrafen.ToolBox.DbEntity;
using ELVIVEL.Response;
using Renrafen.ToolBox.Default.Products;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ShopApi.ProductsStruct;
using Renrafen.WinForm;
using Renrafen.ToolBox.Common;
using jalrero.DbEntity;
using jalrero.Common;
using Jalrero.OrderCommon.Common;
using jalrero.Tool;
using Jalrero.OrderCommon.DzmdInfo;
using RenrafenCommonUtil;

namespace jalrero.PelvaRix.IDao
{
    public interface IDownloadOfGALLATORDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void InitInfo();
        bool SaveOrderDetail(List<ELVIVEL.Response.orderData> orderdetail, Sys_shop shop);
        string ToolCode { get; set; }
    }
}
