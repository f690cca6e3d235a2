/*
 * Wires the upload module's services into an Autofac container builder when the host calls
 * AddRegister. IUploadService and IDeleteItemService each get a single unnamed implementation.
 * Each platform-and-operation handler is registered as IUploadBaseService under a name taken from
 * an UploadTypeEnum member. Code holding an upload type can then get its handler by converting the
 * enum value to the same string and resolving IUploadBaseService by that name.
 */
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.Service;
using Autofac.Builder;
using Autofac;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.Register
{
    /// <summary>
    /// 向IOC容器注册上传服务
    /// </summary>

    public class ServiceRegister : ToolBox.Common.IRegisterBase
    {
        /// <summary>
        /// Only adds registrations and resolves nothing, so the builder must still be built before
        /// any of these services can be obtained.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Unnamed registration, so IUploadService resolves directly without a key.
            builder.Register<UploadService>().As<IUploadService>();
            // The key is the enum member's name: UploadTypeEnum.NEW_ITEM_PAIPAI.ToString() yields
            // "NEW_ITEM_PAIPAI". A lookup string must match it exactly, case included, or no
            // handler is found.
            builder.Register<NewItemPaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.NEW_ITEM_PAIPAI.ToString());
            builder.Register<NewItemTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.NEW_ITEM_TAOBAO.ToString());
            builder.Register<DelistingPaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.DELISTING_PAIPAI.ToString());
            builder.Register<DelistingTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.DELISTING_TAOBAO.ToString());
            builder.Register<ListingPaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.LISTING_PAIPAI.ToString());
            builder.Register<ListingTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.LISTING_TAOBAO.ToString());
            builder.Register<UpdateNamePaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.UPDATE_NAME_PAIPAI.ToString());
            builder.Register<UpdateNameTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.UPDATE_NAME_TAOBAO.ToString());
            builder.Register<UpdatePricePaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.UPDATE_PRICE_PAIPAI.ToString());
            builder.Register<UpdatePriceTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.UPDATE_PRICE_TAOBAO.ToString());
            builder.Register<DeleteItemTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.DELETE_ITEM_TAOBAO.ToString());
            builder.Register<ModifyItemPaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.MODIFY_ITEM_PAIPAI.ToString());
            builder.Register<ModifyItemTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.MODIFY_ITEM_TAOBAO.ToString());
            // Jingdong keys come from mixed-case member names, so the strings are like
            // "Jingdong_AddItem" rather than upper case like the Paipai and Taobao keys.
            builder.Register<NewItemJingdongService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Jingdong_AddItem.ToString());
            builder.Register<ModifyItemJingdongService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Jingdong_ModifyItem.ToString());
            builder.Register<DeleteItemJingdongService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Jingdong_DeleteItem.ToString());
            // Registered unnamed like IUploadService and kept apart from the named
            // IUploadBaseService handlers.
            builder.Register<DeleteItemService>().As<IDeleteItemService>();
            // Tmall and Ixvonex have add and modify handlers only.
            builder.Register<NewItemTmallService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.NEW_ITEM_TMALL.ToString());
            // Tmall_ModifyItem follows the Jingdong naming style while NEW_ITEM_TMALL above does
            // not, so the two Tmall keys differ in form.
            builder.Register<ModifyItemTmallService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Tmall_ModifyItem.ToString());
            builder.Register<NewItemIxvonexService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.NEW_ITEM_IXVONEX.ToString());
            // Each name here is used once. A second IUploadBaseService registered under an
            // existing name would become the one Autofac resolves for that name.
            builder.Register<ModifyItemIxvonexService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.MODIFY_ITEM_IXVONEX.ToString());
        }
    }
}
