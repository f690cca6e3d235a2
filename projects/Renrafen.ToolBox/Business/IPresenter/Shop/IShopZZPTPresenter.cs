using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using ZZPTSDK.response;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 自助平台店铺管理界面业务接口
    /// </summary>
    interface IShopZZPTPresenter : IShopPresenter,IPresenterBase
    {
        /// <summary>
        /// 获取自助平台授权用户列表
        /// </summary>
        /// <returns></returns>
        IList<BeanWithImg> GetZZPTSysList();

        /// <summary>
        /// 自助平台授权用户列表
        /// </summary>
        IList<UserInfoResponse> UserInfoList { get; set; }

        /// <summary>
        /// 检查登陆自定义OMS
        /// </summary>
        /// <param name="url"></param>
        /// <param name="name"></param>
        /// <param name="pwd"></param>
        /// <param name="appkey"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        string CheckedLogin(string url, string name, string pwd, 
            string appkey, out string msg);
    }
}
