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
        /// Adds every upload handler to the container; call once on the builder before Build, since
        /// the names below are the keys that task dispatch resolves by.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<UploadService>().As<IUploadService>();
            // Each handler is keyed by the enum member's name, so renaming an UploadTypeEnum
            // member changes the key and resolving the old name fails. Two registrations under one
            // name would leave the later one as the default for that name.
            builder.Register<NewItemPaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Paipai_WareAddWareApi.ToString());
            builder.Register<NewItemTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Taobao_ItemAdd.ToString());
            // Every handler shares the IUploadBaseService contract, so an unnamed resolve of it
            // returns only the last registration; resolve by name.
            builder.Register<DelistingPaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Paipai_WareDownWareApi.ToString());
            builder.Register<DelistingTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Taobao_ItemDelisting.ToString());
            builder.Register<ListingPaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Paipai_WareUpWareApi.ToString());
            builder.Register<ListingTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Taobao_ItemListing.ToString());
            builder.Register<UpdateNamePaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Paipai_WareUpdateTitleApi.ToString());
            builder.Register<UpdateNameTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Taobao_ItemUpdate.ToString());
            builder.Register<UpdatePricePaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Paipai_WareUpdatePriceApi.ToString());
            builder.Register<UpdatePriceTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Taobao_ItemPriceUpdate.ToString());
            // Taobao delete is a named upload handler, while IDeleteItemService below is a
            // separate unnamed service.
            builder.Register<DeleteItemTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Taobao_DeleteItem.ToString());
            builder.Register<ModifyItemPaipaiService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Paipai_WareUpdateWareApi.ToString());
            builder.Register<ModifyItemTaobaoService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Taobao_ModifyItem.ToString());
            // Jingdong has add, modify and delete handlers only; a Jingdong task of any other type
            // has no name to resolve.
            builder.Register<NewItemJingdongService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Jingdong_AddItem.ToString());
            builder.Register<ModifyItemJingdongService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Jingdong_ModifyItem.ToString());
            builder.Register<DeleteItemJingdongService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Jingdong_DeleteItem.ToString());
            builder.Register<DeleteItemService>().As<IDeleteItemService>();
            // Tmall and Ixvonex have add and modify handlers only.
            builder.Register<NewItemTmallService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Tmall_ItemAdd.ToString());
            builder.Register<ModifyItemTmallService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Tmall_ModifyItem.ToString());
            builder.Register<NewItemIxvonexService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Ixvonex_AddItem.ToString());
            builder.Register<ModifyItemIxvonexService>().As<IUploadBaseService>().Named(Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.Ixvonex_ModifyItem.ToString());
        }
    }
}
