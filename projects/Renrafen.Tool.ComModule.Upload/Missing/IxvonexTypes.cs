// The names by which the 1688 upload services look up their item check (YXPlatform, BatchType), written from their callers: ItemCheck registers its 1688 check under the name "7".
namespace Renrafen.Tool.ComModule.Upload
{
    /// <summary>
    /// 平台：检查服务以平台编号注册（阿里巴巴为7）
    /// </summary>
    public static class YXPlatform
    {
        public const int Ixvonex = 7;
    }

    /// <summary>
    /// 批量操作类型：修改1688商品时以它的编号取检查服务
    /// </summary>
    public enum BatchType
    {
        ModifyItem = 7
    }
}
