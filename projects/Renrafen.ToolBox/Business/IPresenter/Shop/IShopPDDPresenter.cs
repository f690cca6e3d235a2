/*
 * Shop-management presenter contract for creating an authorisation token from a code and
 * refreshing it from a refresh token.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using System;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 拼多多店铺管理界面业务接口
    /// </summary>
    interface IShopPDDPresenter : IShopPresenter, IPresenterBase
    {
        /// <summary>
        /// Returns nothing directly; user name, token, needOrder, errMsg, both DateTime expiry
        /// outs, refresh_token and userId all come back as out values.
        /// </summary>
        void PddPopAuthTokenCreate(string code, out string userName, out string token,
            out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token,
            out DateTime re_expires_in, out string userId);
        /// <summary>
        /// Takes the stored refresh token and gives back a new token, a new refresh_token, an
        /// expires_in DateTime, userId and errMsg.
        /// </summary>
        void pddPopAuthTokenRefresh(string refreshToken, out string token,
            out string errMsg, out DateTime expires_in, out string refresh_token, out string userId);
    }
}
