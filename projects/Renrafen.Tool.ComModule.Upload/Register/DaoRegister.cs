/*
 * Maps each DAO interface of the upload module to its concrete class in an Autofac container.
 * Upload services such as the Taobao listing, delisting and price services receive these objects
 * through interface-typed constructor parameters.
 */
namespace Renrafen.Tool.ComModule.Upload.Register
{
    using Autofac;
    using Autofac.Builder;
    using Renrafen.Tool.ComModule.Upload.Dao;
    using Renrafen.Tool.ComModule.Upload.IDao;
    using Renrafen.ToolBox.Common;

    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Must run on the builder before the container is built. A service whose constructor asks
        /// for an interface that is mapped neither here nor anywhere else cannot be resolved.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // ISpItemDao and ISpSellPropertyDao, mapped further down, are the DAOs that the Taobao
            // listing, delisting and price services read item rows and variant rows from.
            builder.Register<UploadDao>().As<IUploadDao>();
            builder.Register<DelistingPaipaiDao>().As<IDelistingPaipaiDao>();
            builder.Register<DelistingTaobaoDao>().As<IDelistingTaobaoDao>();
            builder.Register<ListingPaipaiDao>().As<IListingPaipaiDao>();
            builder.Register<ListingTaobaoDao>().As<IListingTaobaoDao>();
            builder.Register<NewItemPaipaiDao>().As<INewItemPaipaiDao>();
            builder.Register<NewItemTaobaoDao>().As<INewItemTaobaoDao>();
            builder.Register<SpItemContentDao>().As<ISpItemContentDao>();
            builder.Register<SpItemDao>().As<ISpItemDao>();
            builder.Register<SpPicturesDao>().As<ISpPicturesDao>();
            builder.Register<SpPropertyDao>().As<ISpPropertyDao>();
            builder.Register<SpSellPropertyDao>().As<ISpSellPropertyDao>();
            builder.Register<SpSysSortDao>().As<ISpSysSortDao>();
            builder.Register<UpdateNamePaipaiDao>().As<IUpdateNamePaipaiDao>();
            builder.Register<UpdateNameTaobaoDao>().As<IUpdateNameTaobaoDao>();
            builder.Register<UpdatePricePaipaiDao>().As<IUpdatePricePaipaiDao>();
            builder.Register<UpdatePriceTaobaoDao>().As<IUpdatePriceTaobaoDao>();
            builder.Register<UploadPictureDao>().As<IUploadPictureDao>();
            builder.Register<SpCustomPropertyValueDao>().As<ISpCustomPropertyValueDao>();
            builder.Register<DelistingTaobaoDao>().As<IDelistingTaobaoDao>();
            builder.Register<DeleteItemTaobaoDao>().As<IDeleteItemTaobaoDao>();
            builder.Register<SpFoodSecurityDao>().As<ISpFoodSecurityDao>();
            builder.Register<GenerateTmallProductDao>().As<IGenerateTmallProductDao>();
            builder.Register<AddTmallInfosDao>().As<IAddTmallInfosDao>();
            builder.Register<ModifyItemPaipaiDao>().As<IModifyItemPaipaiDao>();
            // Ixvonex has only its new-item DAO mapped here, although UploadTypeInfo also names
            // delete, shelf, property and price operations for that platform.
            builder.Register<NewItemIxvonexDao>().As<INewItemIxvonexDao>();
        }
    }
}
