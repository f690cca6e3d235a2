/*
 * Passes a batch edit for a list of item ids to an injected DAO that the constructor stores and
 * registers with the base service. Save does nothing when the id list is null or empty, or when
 * the edit value is null or empty. Otherwise it forwards both arguments to the DAO unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class XnspPaipaiService : CommonBaseService,IXnspPaipaiService
    {
        #region Fields...
        private IXnspPaipaiDao _xnspPaipaiDao = null;
        #endregion

        #region Constructor...
        public XnspPaipaiService(IXnspPaipaiDao xnspPaipaiDao)
        {
            this._xnspPaipaiDao = xnspPaipaiDao;
            this.RegisterDao(this._xnspPaipaiDao);
        }
        #endregion

        #region IPaipaiService...
        public void Save(IList<int> itemIds, string editValue)
        {
            if ((itemIds == null || itemIds.Count <= 0) || string.IsNullOrEmpty(editValue))
            {
                return;
            }

            this._xnspPaipaiDao.Save(itemIds, editValue);
        }
        #endregion
    }
}
