/*
 * Data-access contract for per-area express fare settings and for fare calculation over orders;
 * DaoRegister binds ExpressReconciliationDao to it in the container.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;

namespace Jalrero.OrderCommon.SubPlatformModule.IDao
{
    public interface IExpressReconciliationDao : IDaoBase
    {
        /// <summary>
        /// This overload also returns area data through the ref dictionary; the settings view
        /// passes a new empty dictionary and keeps whatever the call leaves in it.
        /// </summary>
        IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod, ref Dictionary<string, Dictionary<string, string>> dicArea);
        IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod);
        void InsertExpressReconciliation(int sysId, IList<Bill_expressReconciliation> expressReconciliationList);
        void Delete(int sysId, string reconciliationId);
        int CalculateExpressReconciliationFareCount(int sysId, DateTime startTime, DateTime endTime, bool isAmortizedFare);
        /// <summary>
        /// Paged fare calculation over the same time range and amortized flag that
        /// CalculateExpressReconciliationFareCount takes, plus the fare settings and the area
        /// setting method.
        /// </summary>
        DataTable CalculateExpressReconciliationFare(int sysId, DateTime startTime, DateTime endTime, int pageNum, int pageSize, IList<Bill_expressReconciliation> expressReconciliationList, string settingMethodByArea, bool isAmortizedFare,bool isCalcAllOrder);
        IList<Bill_orders> GetOrderByLogisticNo(int sysId, string logisticNo);
    }
}
