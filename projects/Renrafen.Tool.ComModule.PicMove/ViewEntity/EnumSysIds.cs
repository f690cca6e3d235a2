// Renrafen.Tool.ComModule.PicMove.ViewEntity.EnumSysIds: the shops' platform ids (Sys_shop.Sysid) that the picture move offers spaces for, written from PicMoveService (values as the shell's ShopSysEnum).
namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    public static class EnumSysIds
    {
        /// <summary>
        /// 网店平台
        /// </summary>
        public enum ShopTypeEnum
        {
            淘宝 = 1,
            拍拍 = 2,
            阿里巴巴 = 7,
            京东 = 9
        }
    }
}
