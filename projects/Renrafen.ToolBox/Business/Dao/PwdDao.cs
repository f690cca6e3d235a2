using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Dao
{
    class PwdDao : Renrafen.ToolBox.Dao.BaseDao ,IPwdDao
    {
        /// <summary>
        /// 保存新密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="newPwd"></param>
        public void SaveNewPwd(int userId, string newPwd)
        {
            Sys_user temp = new Sys_user();
            temp.Id = userId;
            temp.Password = newPwd;
            // Changing the password turns off both auto-login and remember-password, so the old
            // saved password can no longer be used to log in.
            temp.AutoLogin = false;
            temp.Rememberpwd = false;
            Session.UpdateByKey(temp, userId);
        }

        /// <summary>
        /// 获取最近登录的用户
        /// </summary>
        /// <returns></returns>
        public Sys_user GetLastLoginUser()
        {
            // Sorted by latestLoginTime descending, as SetDao does, so the first row is the
            // user who logged in most recently.
            return Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc", null);
        }
    }
}
