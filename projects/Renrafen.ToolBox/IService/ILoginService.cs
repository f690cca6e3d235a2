/*
 * Declares login steps: fill the view entity from the last user, log in with it, get the web site
 * URL, and list shops for a system id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.ToolBox.IService
{
    internal interface ILoginService : IServiceBase
    {
        void InitialViewEntityUseLastUser(LoginViewEntity loginViewEntity);

        bool Login(LoginViewEntity viewEntity);

        string GetWebSiteUrl();

        IList<Sys_shop> GetShopListBySysId(int sysId);
    }
}
