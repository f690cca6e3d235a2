/*
 * Binds each item-module data-access interface to its class on the Autofac container builder: a
 * form DAO, one DAO per platform, and a Tmall product DAO.
 */
namespace Renrafen.Tool.ComModule.Item.Register
{
    using Autofac.Builder;
    using Renrafen.Tool.ComModule.Item.Dao;
    using Renrafen.Tool.ComModule.Item.IDao;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 数据库访问层注册
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each interface here is bound once, so the order of these lines does not change which
            // class is resolved.
            builder.Register<ItemFormDao>().As<IItemFormDao>();
            //拍拍网
            builder.Register<ItemPaipaiDao>().As<IItemPaipaiDao>();
            //淘宝
            builder.Register<ItemTaobaoDao>().As<IItemTaobaoDao>();
            //阿里巴巴
            builder.Register<ItemIxvonexDao>().As<IItemIxvonexDao>();
            //京东商城
            builder.Register<ItemJingDongDao>().As<IItemJingDongDao>();
            //天猫
            builder.Register<ItemTmallDao>().As<IItemTmallDao>();

            builder.Register<ProductTmallDao>().As<IProductTmallDao>(); //天猫产品对接流程
        }
    }
}
