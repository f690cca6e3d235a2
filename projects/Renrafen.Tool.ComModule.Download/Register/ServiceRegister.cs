/*
 * Registers the download services with an Autofac ContainerBuilder: five IDownloadDetailService
 * implementations, each named by a DownloadDetailEnum member's string form, plus DownloadService
 * as the unnamed IDownloadService.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.Tool.ComModule.Download.Service;

namespace Renrafen.Tool.ComModule.Download.Register
{
    public class ServiceRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // The names let a caller pick a detail service by name, e.g. resolving with
            // DownloadDetailEnum.DownloadDetail_Taobao.ToString() yields
            // DownloadDetailTaobaoService.
            builder.Register<DownloadDetailPaipaiService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.DownloadDetail_Paipai.ToString());
            builder.Register<DownloadDetailTaobaoService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.DownloadDetail_Taobao.ToString());
            builder.Register<DownloadDetailIxvonexService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.DownloadDetail_Ixvonex.ToString());
            builder.Register<DownloadDetailIxvonexAllService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.DownloadDetail_IxvonexAll.ToString());
            builder.Register<DownloadDetailJdService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.DownloadDetail_Jingdong.ToString());

            // Resolving DownloadService also requires an IDownloadDao for its constructor.
            builder.Register<DownloadService>().As<IDownloadService>();
        }
    }
}
