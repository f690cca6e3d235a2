/*
 * Reads and writes the user-settings table, where a row with isUse=1 marks the current user. To
 * switch the current user, a caller clears the flag with UpdateDefaultUserInfo and then saves the
 * new row through UpdateOrInsertUserInfo.
 */
using jalrero.OrderCRM.IDao;
using Renrafen.DataUtil;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Data;

namespace jalrero.OrderCRM.Dao
{
    /// <summary>
    /// Dao层：设置接口实现
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        #region IOrderListDao 成员
        /// <summary>
        /// 获取当前用户设置信息
        /// </summary>
        /// <returns></returns>
        public Sys_UserInfo GetUserInfo()
        {
            // Returns the first row flagged isUse=1. If several rows are flagged, only one of them
            // comes back.
            return Session.GetFristEntityByWhere<Sys_UserInfo>("isUse=1", null);
        }

        /// <summary>
        /// 获取指定用户设置信息
        /// </summary>
        /// <returns></returns>
        public Sys_UserInfo GetUserInfoByUserName(string UserName)
        {
            return Session.GetFristEntityByWhere<Sys_UserInfo>("userName='" + SqlText.Escape(UserName) + "'", null);
        }

        /// <summary>
        /// 更新或写入用户信息
        /// </summary>
        /// <param name="userInfo"></param>
        public void UpdateOrInsertUserInfo(Sys_UserInfo userInfo)
        {
            // A positive Id means the row already exists, so it is updated by key. Zero or a
            // negative Id inserts a new row.
            if (userInfo.Id > 0)
                Session.UpdateByKey<Sys_UserInfo>(userInfo);
            else
                Session.Insert<Sys_UserInfo>(userInfo);
        }

        /// <summary>
        /// 将当前用户改为非默认用户
        /// </summary>
        public void UpdateDefaultUserInfo()
        {
            // Only the first flagged row is cleared. If no row is flagged, nothing is written.
            Sys_UserInfo user = Session.GetFristEntityByWhere<Sys_UserInfo>("isUse=1", null);
            if (user != null)
            {
                user.IsUse = 0;
                Session.UpdateByKey<Sys_UserInfo>(user);
            }
        }

        /// <summary>
        /// 清除用户信息表
        /// </summary>
        public void DeleteUsInfo()
        {
            // Only rows whose isUse is null are removed. Rows with 0 or 1 stay.
            string where = "isUse is null";
            Session.DeleteByWhere<Sys_UserInfo>(where, null);
        }


        #endregion
    }


}
