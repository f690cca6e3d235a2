/*
 * Registers this module's three presenter classes on an Autofac container builder, each under its
 * matching interface.
 */
#region

using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.Presenter;
using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.Tool.ComModule.TransDetail.Register {
    /// <summary>
    /// 本程序集相应presenter类型注册类
    /// </summary>
    public class PresenterRegister : IRegisterBase {
        /// <summary>
        /// This method only adds mappings to the builder, so the container must be built afterwards
        /// before these presenter interfaces can be resolved.
        /// </summary>
        public void AddRegister(ContainerBuilder builder) {
            builder.Register<ProgressBarPresenter>().As<IProgressBarPresenter>();
            builder.Register<TransDetailPresenter>().As<ITransDetailPresenter>();
            builder.Register<TransTaobaoToTmallPresenter>().As<ITransTaobaoToTmallPresenter>();
        }
    }
}
