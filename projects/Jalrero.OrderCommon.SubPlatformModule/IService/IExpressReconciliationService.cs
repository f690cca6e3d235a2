/*
 * Service-layer contract between the presenter and the DAO; each of its seven methods has the same
 * name and parameters as an IExpressReconciliationDao member.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.SubPlatformModule.IService
{
    public interface IExpressReconciliationService : IServiceBase
    {
        IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod, ref Dictionary<string, Dictionary<string, string>> dicArea);
        IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod);
        /// <summary>
        /// Inserts take a whole list for one sysId, while Delete removes one setting by its
        /// reconciliation id, which the settings view creates as a GUID string when adding a row.
        /// </summary>
        void InsertExpressReconciliation(int sysId, IList<Bill_expressReconciliation> expressReconciliationList);
        void Delete(int sysId, string reconciliationId);
        int CalculateExpressReconciliationFareCount(int sysId, DateTime startTime, DateTime endTime, bool isAmortizedFare);
        /// <summary>
        /// Returns one page of calculated fares as a DataTable; pageNum and pageSize select the
        /// page.
        /// </summary>
        DataTable CalculateExpressReconciliationFare(int sysId, DateTime startTime, DateTime endTime, int pageNum, int pageSize, IList<Bill_expressReconciliation> expressReconciliationList, string settingMethodByArea, bool isAmortizedFare,bool isCalcAllOrder);
        IList<Bill_orders> GetOrderByLogisticNo(int sysId, string logisticNo);
    }
}
