// BatchEditPrintInfoService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.BBOrderPrint.Service
{
    /// <summary>
    /// 批量修改打印信息服务
    /// </summary>
    public class BatchEditPrintInfoService : IBatchEditPrintInfoService, Renrafen.ToolBox.Common.IServiceBase
    {

        private readonly IBatchEditPrintInfoDao _dao;

        private string productName = "";

        public BatchEditPrintInfoService(IBatchEditPrintInfoDao dao)
        {
            _dao = dao;
        }

    }
}
