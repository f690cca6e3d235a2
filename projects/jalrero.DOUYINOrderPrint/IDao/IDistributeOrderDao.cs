// IDistributeOrderDao: the dao interface of DistributeOrderDao, written from it (no part holds it).
using JALDATRO.Request.IOP;
using JALDATRO.Response.IOP;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common.Preference;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity.Enum;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IDistributeOrderDao
    {
        IList<Bean> GetSupplierList(int shopId);
        bool DistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError);
        bool CancleDistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError);
    }
}
