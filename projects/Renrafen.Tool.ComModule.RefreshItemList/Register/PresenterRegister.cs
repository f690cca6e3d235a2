/*
 * Registers the presenter with an Autofac container builder, so that resolving
 * IRefreshItemListPresenter yields a RefreshItemListPresenter. AddRegister must run before the
 * builder builds the container.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.RefreshItemList.Presenter;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;

namespace Renrafen.Tool.ComModule.RefreshItemList.Register
{
    /// <summary>
    /// 前端控制类的注册类
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        #region IRegisterBase 成员
        /// <summary>
        /// 前端控制类的注册方法
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<RefreshItemListPresenter>().As<IRefreshItemListPresenter>();
        }
        #endregion
    }
}
