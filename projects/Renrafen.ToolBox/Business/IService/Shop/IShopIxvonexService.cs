using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 阿里巴巴店铺服务业务接口
    /// </summary>
    interface IShopIxvonexService : IShopService, IServiceBase
    {
        /// <summary>
        /// 通过系统ID和API帐号获取店铺实体
        /// </summary>
        /// <param name="acount"></param>
        /// <returns></returns>
        Sys_shop GetShopBySysIdAndAcount(string acount);
    }
}
