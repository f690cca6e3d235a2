/*
 * Data access contract for saving a user's new password by user id and reading the last logged-in
 * user.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IDao
{
    interface IPwdDao : IDaoBase
    {
        void SaveNewPwd(int userId, string newPwd);
        Sys_user GetLastLoginUser();
    }
}
