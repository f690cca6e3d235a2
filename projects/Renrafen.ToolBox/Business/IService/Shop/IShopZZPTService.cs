using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using ZZPTSDK.response;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 自助平台店铺服务业务接口
    /// </summary>
    interface IShopZZPTService : IShopService, IServiceBase
    {
        /// <summary>
        /// 获取自助平台授权用户列表
        /// </summary>
        /// <returns></returns>
        UserInfosGetResponse GetZZPTSysList();

        /// <summary>
        /// 检查登陆自定义OMS
        /// </summary>
        /// <param name="url"></param>
        /// <param name="name"></param>
        /// <param name="pwd"></param>
        /// <param name="appkey"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        string CheckedLogin(string url, string name, string pwd, string appkey, out string msg);
    }
}
