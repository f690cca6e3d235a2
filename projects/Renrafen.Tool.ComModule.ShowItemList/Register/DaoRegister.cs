/*
 * Registers five data-access classes in an Autofac container builder, each exposed under its own
 * interface so that resolving the interface yields that class.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.ShowItemList.Dao;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.Register
{
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// This runs against the caller's builder and must run before that builder builds the
        /// container.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Because of As<>, each class is exposed only as its interface, so resolving the
            // concrete class itself fails unless it is registered elsewhere.
            builder.Register<NameRestoreDao>().As<INameRestoreDao>();//名字还原
            builder.Register<ShowItemListDao>().As<IShowItemListDao>();//宝贝橱窗
            builder.Register<PictureWaterMarkDao>().As<IPictureWaterMarkDao>();//图片水印
            builder.Register<BatchRemoveDao>().As<IBatchRemoveDao>();//批量下架
            builder.Register<ShowTmallProductListDao>().As<IShowTmallProductListDao>(); //天猫橱窗
        }
    }
}
