// BatchEditPrintInfoDao: the Dao of this tool's BatchEditPrintInfo service (no part of this tool holds it), after the Taobao order tool's copy (part 174).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;

namespace jalrero.BBOrderPrint.Dao
{
    /// <summary>
    /// Reads and saves orders for the batch print info editor.
    /// </summary>
    public class BatchEditPrintInfoDao:CommonBaseDao,IBatchEditPrintInfoDao
    {
    }
}
