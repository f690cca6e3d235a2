/*
 * Registers the item list refresh services with an Autofac container builder.
 * RefreshItemListService is registered for IRefreshItemListService, and one
 * IDownloadItemListService is registered per platform, each named by the string form of a
 * DownloadItemListEnum member so that the right implementation can be resolved by name.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.RefreshItemList.IService;
using Renrafen.Tool.ComModule.RefreshItemList.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.RefreshItemList.Register
{
    /// <summary>
    /// Registration names come from ToString() of these members, so renaming a member changes the
    /// name the service is resolved under.
    /// </summary>
    public enum DownloadItemListEnum
    {
        DownloadItemList_Taobao,
        DownloadItemList_Paipai,
        DownloadItemList_Ixvonex,
        DownloadItemList_Jingdong
    }

    public enum DownloadDetailEnum
    {
        DownloadDetail_Taobao,
        DownloadDetail_Paipai,
        DownloadDetail_Ixvonex,
        DownloadDetail_IxvonexAll,
        DownloadDetail_Jingdong
    }
    /// <summary>
    /// 类名：ServiceRegister
    /// 作用：商品列表刷新服务类型注册类
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        #region IRegisterBase Member

        /// <summary>
        /// 添加类型注册信息
        /// <seealso cref="Renrafen.ToolBox.Common.IRegisterBase.AddRegister(ContainerBuilder)"/>
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //注册对象和服务
            builder.Register<RefreshItemListService>().As<IRefreshItemListService>();

            // Every platform service is registered for the same interface, so only the name tells
            // them apart.
            builder.Register<DownloadItemListPaipaiService>().As<IDownloadItemListService>()
                .Named(DownloadItemListEnum.DownloadItemList_Paipai.ToString());
            builder.Register<DownloadItemListTaobaoService>().As<IDownloadItemListService>()
                .Named(DownloadItemListEnum.DownloadItemList_Taobao.ToString());
            builder.Register<DownloadItemListJingdongService>().As<IDownloadItemListService>()
                .Named(DownloadItemListEnum.DownloadItemList_Jingdong.ToString());
            builder.Register<DownloadItemListIxvonexService>().As<IDownloadItemListService>()
                .Named(DownloadItemListEnum.DownloadItemList_Ixvonex.ToString());
        }

        #endregion IRegisterBase Member
    }
}
