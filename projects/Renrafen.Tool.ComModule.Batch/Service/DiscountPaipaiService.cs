/*
 * Passes a batch edit for a list of item ids to an injected DAO. The constructor stores the DAO
 * and registers it with the base service before any Save call can use it. Save checks its input
 * and then hands the ids and the raw edit string to the DAO unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class DiscountPaipaiService : CommonBaseService,IDiscountPaipaiService
    {
        #region Fields...
        private IDiscountPaipaiDao _discountPaipaiDao = null;
        #endregion

        #region Constructor...
        public DiscountPaipaiService(IDiscountPaipaiDao discountPaipaiDao)
        {
            this._discountPaipaiDao = discountPaipaiDao;
            this.RegisterDao(this._discountPaipaiDao);
        }
        #endregion

        #region IPaipaiService...
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or a null or empty edit value, returns quietly without
            // reaching the DAO. No exception is raised for these cases.
            if ((itemIds == null || itemIds.Count <= 0) || string.IsNullOrEmpty(editValue))
            {
                return;
            }

            this._discountPaipaiDao.Save(itemIds, editValue);
        }
        #endregion
    }
}
