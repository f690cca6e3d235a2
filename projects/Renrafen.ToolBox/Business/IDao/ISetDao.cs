/*
 * Data access contract that reads the last logged-in user and stores whether automatic login is
 * on.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IDao
{
    interface ISetDao : IDaoBase
    {
        Sys_user GetLastLoginUser();
        void SaveAutoLogin(bool autoLogin);
    }
}
