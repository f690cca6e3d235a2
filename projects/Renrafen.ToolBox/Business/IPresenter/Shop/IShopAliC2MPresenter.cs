using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 阿里C2M店铺管理界面业务接口
    /// </summary>
    interface IShopAliC2MPresenter : IShopPresenter, IPresenterBase
    {
        /// <summary>
        /// 通过系统ID和API帐号获取店铺实体
        /// </summary>
        /// <param name="acount"></param>
        /// <returns></returns>
        Sys_shop GetShopBySysIdAndAcount(string acount);
    }
}
