/*
 * Maps each data-access interface of this module to its concrete class in an Autofac
 * ContainerBuilder, so resolving the interface yields that class.
 */
using Renrafen.Tool.ComModule.ItemCheck.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Autofac.Builder;
using Renrafen.Tool.ComModule.ItemCheck.Dao;
using Renrafen.Tool.ComModule.ItemCheck.IDao;

namespace Renrafen.Tool.ComModule.ItemCheck.Register
{
    public class DaoRegister : IRegisterBase
    {

        #region IRegisterBase 成员

        /// <summary>
        /// Four interface-to-class registrations are made here, each interface getting exactly one
        /// class.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //dao层注册
            builder.Register<ItemValidCheckDao>().As<IItemValidCheckDao>();
            builder.Register<TmallProductValidCheckDao>().As<ITmallProductValidCheckDao>();
            builder.Register<TmallProductConvertDao>().As<ITmallProductConvertDao>();
            builder.Register<UploadTmallProductBarDao>().As<IUploadTmallProductBarDao>();
        }

        #endregion
    }
}
