// IDownloadOfPDDDetailDao: the interface of DownloadOfPDDOrderDetailDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Data;
using OBLALIA.Request;
using OBLALIA.Response;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.DbEntity.Res;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using System.Threading;
using System.Reflection;
using jalrero.PDDOrderPrint.Common;
using KD.Api.Response;

namespace jalrero.PDDOrderPrint.IDao
{
    public interface IDownloadOfPDDDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        IList<DataDecrypt> Decypt(string ordercode, string name, string phone, string address, int shopid,int tryNum);
        string ToolCode { get; set; }
        bool SaveOrderDetail(OBLALIA.Response.OrderIN pddorder, Sys_shop shop, bool isCover, bool isSort, System.Data.DataTable dt, string _decryptMaskName, string _decryptMaskPhone, string _decryptMaskAddress, string _Promiselogisticscode, string _Promisedeliverytime, string _Promisewrapper);
        DataTable GetDistrictIdAndCompanyId();
        bool BillOrderEquel(Bill_order obj1, Bill_order obj2);
    }
}
