/*
 * Validates a batch edit for a list of item ids and saves it through the registered DAO. Before
 * saving, the edit value is turned into the string "true" or "false".
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 是否推荐到拍拍批量编辑业务处理类
    /// </summary>
    public class RmdPaipaiService : CommonBaseService, IRmdPaipaiService
    {
        private IRmdPaipaiDao _rmdPaipaiDao = null;

        public RmdPaipaiService(IRmdPaipaiDao rmdPaipaiDao)
        {
            this._rmdPaipaiDao = rmdPaipaiDao;

            RegisterDao(_rmdPaipaiDao);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue">要保存的值，0为否，1为是</param>
        public void Save(IList<int> itemIds, string editValue)
        {
            if (!(itemIds != null && itemIds.Count > 0) || string.IsNullOrEmpty(editValue))
            {
                return;
            }

            // Only the exact string "1" maps to "true". "0", " 1", "yes" and every other non-empty
            // value map to "false".
            editValue = editValue.Equals("1") ? "true" : "false";

            _rmdPaipaiDao.Save(itemIds, editValue);
        }
    }
}
