/*
 * Registers transfer-detail services with the dependency-injection container. Most go in under
 * ICommonTransDetailService, each with a name taken from one Sp_transferRecord.TransDetailTypeEnum
 * member, so one interface serves every source-to-target store pairing and the name picks the
 * class.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // The name is the enum member's text from ToString, so renaming a member changes the
            // key, and any lookup must build its key the same way.
            builder.Register<TransTaobaoToTaobaoService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.淘宝店铺到淘宝店铺.ToString());
            builder.Register<TransTaobaoToPaipaiService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.淘宝店铺到拍拍店铺.ToString());
            
            builder.Register<TransPaipaiToPaipaiService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.拍拍店铺到拍拍店铺.ToString());
            builder.Register<TransPaipaiToTaobaoService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.拍拍店铺到淘宝店铺.ToString());
            // No name here: this service is reached by its interface alone, not by a transfer
            // type.
            builder.Register<TransDetailService>().As<IService.ITransDetailService>();

            builder.Register<TransJingdongToPaipaiService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.京东店铺到拍拍店铺.ToString());
            builder.Register<TransJingdongToTaobaoService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.京东店铺到淘宝店铺.ToString());

            builder.Register<TransTaobaoToJingdongService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.淘宝店铺到京东店铺.ToString());
            builder.Register<TransPaipaiToJingdongService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.拍拍店铺到京东店铺.ToString());

            builder.Register<TransIxvonexToIxvonexService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.阿里国际站到阿里国际站.ToString());
            // Also unnamed and under its own interface, so this pairing is outside the named
            // ICommonTransDetailService set.
            builder.Register<TransTaobaoToTmallService>().As<IService.ITransTaobaoToTmallService>();
            builder.Register<TransTaobaoToIxvonexService>().As<IService.ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.淘宝店铺到阿里国际站.ToString());

        }
    }
}
