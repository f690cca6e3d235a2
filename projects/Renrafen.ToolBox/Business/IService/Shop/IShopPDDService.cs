/*
 * Shop service contract for creating an authorisation token from a code and refreshing it from a
 * refresh token.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using System;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 拼多多店铺服务业务接口
    /// </summary>
    interface IShopPDDService : IShopService, IServiceBase
    {
        /// <summary>
        /// Every result, including errMsg and the two DateTime expiry values, comes back through
        /// out parameters.
        /// </summary>
        void PddPopAuthTokenCreate(string code, out string userName, out string token,
          out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token,
          out DateTime re_expires_in, out string userId);
        /// <summary>
        /// Takes the refresh token and returns a new token, a new refresh_token, expiry, userId and
        /// errMsg.
        /// </summary>
        void pddPopAuthTokenRefresh(string refreshToken, out string token,
            out string errMsg, out DateTime expires_in, out string refresh_token, out string userId);
    }
}
