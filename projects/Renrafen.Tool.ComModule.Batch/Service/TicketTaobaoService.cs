/*
 * Checks that there is something to save, then hands a batch edit (one value for many item ids) to
 * the injected data-access object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class TicketTaobaoService : CommonBaseService, ITicketTaobaoService
    {
        #region "构造函数"
        private ITicketTaobaoDao _ticketTaobaoDao = null;
        public TicketTaobaoService(ITicketTaobaoDao ticketTaobaoDao)
        {
            _ticketTaobaoDao = ticketTaobaoDao;
            RegisterDao(_ticketTaobaoDao);
        }
        #endregion 构造函数

        #region 批量操作
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or a null or empty edit value, returns without calling the
            // DAO; a whitespace-only value still passes through.
            if ((itemIds == null || itemIds.Count <= 0)
                || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            _ticketTaobaoDao.Save(itemIds, editValue);
        }

        #endregion 批量操作
    }
}
