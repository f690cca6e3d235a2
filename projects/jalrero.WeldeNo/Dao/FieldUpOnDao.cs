/*
 * Lists Bill_fieldUpOn rows and saves single rows through the Session inherited from
 * CommonBaseDao.
 */
using System;
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;
using Renrafen.CommonUtil;
using jalrero.WeldeNo.IDao;
using Renrafen.DataUtil;

namespace jalrero.WeldeNo.Dao
{
    public class FieldUpOnDao : CommonBaseDao, IFieldUpOnDao
    {
        /// <summary>
        /// 得到Bill_fieldUpOn的列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_fieldUpOn> GetList()
        {
            var sql = "";
            // Passes an empty condition string and no arguments.
            return this.Session.GetEntityListByWhere<Bill_fieldUpOn>(sql);
        }

        /// <summary>
        /// 保存辅助字段
        /// </summary>
        /// <param name="field">辅助字段</param>
        public void Save(Bill_fieldUpOn field)
        {
            try
            {
                // Insert or update is chosen by key. A failure is logged without the exception
                // text and is not rethrown, so the caller is not told that the save failed.
                this.Session.InsertOrUpdateByKey<Bill_fieldUpOn>(field);
            }
            catch (Exception)
            {
                Log.WriteLog("保存/更新FieldUpOn表失败");
            }
        }
    }
}
