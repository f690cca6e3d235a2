/*
 * Adds the presentation-layer bindings to a supplied Autofac ContainerBuilder, pairing each of
 * twelve presenter interfaces with one concrete class so that resolving the interface yields that
 * presenter.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Presenter;
using jalrero.WirelessDesc.IPresenter;

namespace jalrero.WirelessDesc.Register {
    /// <summary>
    /// 展现层初始化
    /// </summary>
    public class PresenterRegister : IRegisterBase {
        /// <summary>
        /// This method only records registrations on the builder and creates nothing itself; the
        /// bindings take effect once the builder is turned into a container.
        /// </summary>
        public void AddRegister (ContainerBuilder builder) {
            //注册Presenter层类实现
            builder.Register<ToolPresenter> ().As<IToolPresenter> ();
            builder.Register<CreateMobileDescPresenter> ().As<ICreateMobileDescPresenter> ();
            builder.Register<DownLoadItemDetailPresemter> ().As<IDownLoadItemDetailPresemter> ();
            builder.Register<ExportMobileDescPrensenter> ().As<IExportMobileDescPrensenter> ();
            builder.Register<OperateTipsPresenter> ().As<IOperateTipsPresenter> ();
            builder.Register<SelectCreateDescItemPresenter> ().As<ISelectCreateDescItemPresenter> ();
            builder.Register<SelectShopAndItemPresenter> ().As<ISelectShopAndItemPresenter> ();
            builder.Register<StartWirelessDescPresenter> ().As<IStartWirelessDescPresenter> ();
            builder.Register<CreateResultPresenter> ().As<ICreateResultPresenter> ();
            builder.Register<ReCreateDescPresenter> ().As<IReCreateDescPresenter> ();
            builder.Register<UploadItemBarPresenter> ().As<IUploadItemBarPresenter> ();
            // The order of these lines has no effect because each interface appears once here;
            // registering the same interface again would make the later line its default.
            builder.Register<UploadResultPresenter> ().As<IUploadResultPresenter> ();
        }
    }
}
