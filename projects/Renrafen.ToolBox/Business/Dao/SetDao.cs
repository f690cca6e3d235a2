/*
 * Reads and updates the local user record with the latest latestLoginTime. Both methods sort users
 * by that column in descending order and take the first row. SaveAutoLogin therefore changes only
 * the most recent login's AutoLogin flag.
 */
using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Dao
{
    class SetDao : Renrafen.ToolBox.Dao.BaseDao, ISetDao
    {
        /// <summary>
        /// 获取最后登录的用户
        /// </summary>
        /// <returns></returns>
        public Sys_user GetLastLoginUser()
        {
            return Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc", null);
        }

        /// <summary>
        /// 保存自动登录设置
        /// </summary>
        /// <param name="autoLogin"></param>
        public void SaveAutoLogin(bool autoLogin)
        {
            // The same query as GetLastLoginUser, so the flag is written to the most recently
            // logged-in user.
            Sys_user oldUser = Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc", null);
            // An empty user table leaves nothing to update, so the call returns silently.
            if (oldUser == null) return;
            oldUser.AutoLogin = autoLogin;
            Session.UpdateByKey(oldUser);
        }
    }
}
