/*
 * Validates a batch edit for a list of item ids and hands it to the DAO. The constructor stores
 * and registers the DAO, and Save forwards the ids and the edit value unchanged.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 是否退货到供货商到淘宝实现类
    /// </summary>
    public class ReturnTaobaoService : CommonBaseService, IReturnTaobaoService
    {
        private IReturnTaobaoDao _returnTaobaoDao = null;

        public ReturnTaobaoService(IReturnTaobaoDao returnTaobaoDao)
        {
            this._returnTaobaoDao = returnTaobaoDao;

            RegisterDao(_returnTaobaoDao);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or a null or empty edit value, makes Save return silently
            // without calling the DAO.
            if (!(itemIds != null && itemIds.Count > 0) || string.IsNullOrEmpty(editValue))
            {
                return;
            }

            _returnTaobaoDao.Save(itemIds, editValue);
        }
    }
}
