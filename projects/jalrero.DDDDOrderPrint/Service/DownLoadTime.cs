/*
 * Holds a start and end time as public fields, and nothing here checks that the start comes before
 * the end.
 */
using System;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DbEntity;
using System.Transactions;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.WindowsLib;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;


using jalrero.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using KDSDK.Api.Response;
using KD.Platform.Api.Response;
using KD.Platform.Api.Request;
using KD.Platform.Api.Domain;
using KDSDK.Api.Request;
using Pop;
namespace jalrero.DDDDOrderPrint.Service
{
    public class DownLoadTime
    {
        /// <summary>
        /// Both fields stay at DateTime.MinValue until they are assigned, so an unset window reads
        /// as the year-one minimum.
        /// </summary>
        public DateTime startTime;
        public DateTime endTime;
    }
}
