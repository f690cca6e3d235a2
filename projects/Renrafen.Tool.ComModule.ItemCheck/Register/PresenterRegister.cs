/*
 * Registers the item-check presenters with an Autofac container so callers can resolve them
 * through their interfaces.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.ItemCheck;
using Renrafen.Tool.ComModule.ItemCheck.Dao;
using Renrafen.Tool.ComModule.ItemCheck.Service;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemCheck.Presenter;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;

 
namespace Renrafen.Tool.ComModule.ItemCheck.Register
{
    #region Presenter Register
    /// <summary>
    /// Presenter Register
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Each line maps one concrete presenter to the interface callers resolve. A new presenter
        /// needs its own line here, or resolving its interface fails.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ItemCheckPresenter>().As<IItemCheckPresenter>();
            builder.Register<TmallProductCheckPresenter>().As<ITmallProductCheckPresenter>();
            builder.Register<TmallProductConvertPresenter>().As<ITmallProductConvertPresenter>();
            builder.Register<UploadTmallProductBarPresenter>().As<IUploadTmallProductBarPresenter>();
        }
    }
    #endregion
}
