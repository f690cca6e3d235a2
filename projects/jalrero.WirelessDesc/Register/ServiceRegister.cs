/*
 * Binds six business-logic service interfaces to their implementing classes on the supplied
 * Autofac builder, using the same one-line-per-pair form as the data and presenter registrations.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Service;
using jalrero.WirelessDesc.IService;

namespace jalrero.WirelessDesc.Register {
    /// <summary>
    /// 业务逻辑层初始化
    /// </summary>
    public class ServiceRegister : IRegisterBase {
        /// <summary>
        /// Any constructor dependencies of these services must also be registered on the builder
        /// before the container is built.
        /// </summary>
        public void AddRegister (ContainerBuilder builder) {
            //注册Service层类
            builder.Register<CreateMobileDescService> ().As<ICreateMobileDescService> ();
            builder.Register<DownLoadItemService> ().As<IDownLoadItemService> ();
            builder.Register<SelectDescItemService> ().As<ISelectDescItemService> ();
            builder.Register<SPTaskService> ().As<ISPTaskService> ();
            builder.Register<CreateResultService> ().As<ICreateResultService> ();
            builder.Register<UploadItemBarService> ().As<IUploadItemBarService> ();
        }
    }
}
