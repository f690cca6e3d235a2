/*
 * Holds a group name that is shared across the process and stays null until assigned, and the base
 * request address for this multi-site platform. Both are static and can be replaced at run time.
 */
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 出出通多站点应用的相关信息
    /// </summary>
    static class BELTETRAAppInfo
    {
     

        /// <summary>
        ///集团名称
        /// </summary>
        internal static string OrgName
        {
            get;
            set;
        }

        /// <summary>
        /// 请求地址
        /// </summary>
        internal static string RequestUrl = "https://parter.chuchutong.com";
    }
}
