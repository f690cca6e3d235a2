/*
 * Passes calls from the express reconciliation presenter to the data access layer. Each method
 * hands its arguments unchanged to the injected IExpressReconciliationDao and returns its result,
 * with no checks, caching or transaction handling of its own, so all rules about the stored fare
 * rows belong to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule.IDao;
using Jalrero.OrderCommon.SubPlatformModule.IService;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.SubPlatformModule.Service
{
    public class ExpressReconciliationService : IExpressReconciliationService, IServiceBase
    {
        #region 接口继承

        private IExpressReconciliationDao _expressReconciliationDao;
        /// <summary>
        /// The DAO supplied here serves every call for the life of this object.
        /// </summary>
        public ExpressReconciliationService(IExpressReconciliationDao expressReconciliationDao)
        {
            this._expressReconciliationDao = expressReconciliationDao;
        }

        #region IExpressReconciliationService 成员
        
        /// <summary>
        /// The area dictionary stays a ref parameter all the way down, so changes the DAO makes to
        /// it, including assigning a new dictionary, reach the presenter's caller.
        /// </summary>
        public IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod,ref Dictionary<string, Dictionary<string,string>> dicArea)
        {
            return this._expressReconciliationDao.GetExpressReconciliationList(sysId, valuationMethod, ref dicArea);
        }

        public IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod)
        {
            return this._expressReconciliationDao.GetExpressReconciliationList(sysId, valuationMethod);
        }

        /// <summary>
        /// The whole list goes to the DAO in one call; how rows sharing a reconciliation id are
        /// stored is up to the DAO.
        /// </summary>
        public void InsertExpressReconciliation(int sysId, IList<Bill_expressReconciliation> expressReconciliationList)
        {
            this._expressReconciliationDao.InsertExpressReconciliation(sysId, expressReconciliationList);
        }

        public void Delete(int sysId, string reconciliationId)
        {
            this._expressReconciliationDao.Delete(sysId, reconciliationId);
        }

        /// <summary>
        /// Takes no paging or fare rows; it pairs with the paged calculation below, which uses the
        /// same date range and amortising flag.
        /// </summary>
        public int CalculateExpressReconciliationFareCount(int sysId, DateTime startTime, DateTime endTime, bool isAmortizedFare)
        {
            return this._expressReconciliationDao.CalculateExpressReconciliationFareCount(sysId, startTime, endTime, isAmortizedFare);
        }

        /// <summary>
        /// pageNum and pageSize select one page of results, and the fare rows with
        /// settingMethodByArea give the prices used for that page.
        /// </summary>
        public DataTable CalculateExpressReconciliationFare(int sysId, DateTime startTime, DateTime endTime, int pageNum, int pageSize, IList<Bill_expressReconciliation> expressReconciliationList, string settingMethodByArea, bool isAmortizedFare, bool isCalcAllOrder)
        {
            return this._expressReconciliationDao.CalculateExpressReconciliationFare(sysId, startTime, endTime, pageNum, pageSize, expressReconciliationList, settingMethodByArea, isAmortizedFare, isCalcAllOrder);
        }

        public IList<Bill_orders> GetOrderByLogisticNo(int sysId, string logisticNo)
        {
            return this._expressReconciliationDao.GetOrderByLogisticNo(sysId, logisticNo);
        }

        #endregion

        #endregion
    }
}
