using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PDD
{
    /// <summary>
    /// 拼多多网店的基础数据：网店的订购信息（服务期、版本），由 DefaultPDDClientExtendFactory 从登录服务器的用户服务取得
    /// </summary>
    internal class PDDBaseDataService
    {
        private static readonly PDDBaseDataService _pddBaseDataService = new PDDBaseDataService();

        private PDDBaseDataService()
        {
        }

        /// <summary>
        /// 单例对象
        /// </summary>
        public static PDDBaseDataService Singleton()
        {
            return _pddBaseDataService;
        }

        /// <summary>
        /// 下载网店的基础数据
        /// </summary>
        public void DownloadBaseData(Sys_shop shop)
        {
            DefaultPDDClientExtendFactory.DownloadOrderInfo(shop);
        }
    }
}
