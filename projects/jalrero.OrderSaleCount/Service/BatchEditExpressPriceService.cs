/*
 * Thin service over the express-price DAO: reading all shipping templates and saving an edited
 * list both go straight to the injected data-access object, which does the work and returns the
 * result.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleCount.Service
{
    public class BatchEditExpressPriceService : IBatchEditExpressPriceService, IServiceBase
    {
        private IBatchEditExpressPriceDao _batchEditExpressPriceDao;

        public BatchEditExpressPriceService(IBatchEditExpressPriceDao batchEditExpressPriceDao)
        {
            _batchEditExpressPriceDao = batchEditExpressPriceDao;
        }

        public IList<Sys_shipTempLate> GetAllShipTemplate()
        {
            return _batchEditExpressPriceDao.GetAllShipTemplate();
        }

        /// <summary>
        /// The success flag comes unchanged from the DAO; nothing here checks or filters the list
        /// first.
        /// </summary>
        public bool SaveEditData(IList<Sys_shipTempLate> shipTemplateList)
        {
            return _batchEditExpressPriceDao.SaveEditData(shipTemplateList);
        }
    }
}
