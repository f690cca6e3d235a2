// The order-service part of Renrafen.CommonUtil: the platform ids kept in Sys_shop.Sysid, written from their callers.
namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 网店所属平台的系统ID（即网店表 Sys_shop.Sysid 中的值，与外壳程序各平台网店设置写入的 SysId 一致）
    /// </summary>
    public enum SysId
    {
        /// <summary>淘宝</summary>
        TaoBao = 1,
        /// <summary>有赞</summary>
        YOUZ = 22,
        /// <summary>拼多多</summary>
        PDD = 26,
    }
}
