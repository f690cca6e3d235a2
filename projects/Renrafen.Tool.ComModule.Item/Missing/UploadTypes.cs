// Renrafen.Tool.ComModule.Item.IService.ItemCheckServiceEnum: the names the item checks are registered under (ItemCheck's ServiceRegister names each check by its platform's system id), written from its caller in the upload module.
namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 商品检查服务的注册名
    /// </summary>
    public static class ItemCheckServiceEnum
    {
        /// <summary>拍拍</summary>
        public const string PAIPAI = "2";
    }
}
