// The download kinds, the download service's name and the shops' platform that this tool's download services read (DownloadTypeEnum.Create,
// DownloadOrderSysTypeEnum.DangDia, SysEnum.DangDia); no part of this tool holds them. SysEnum.DangDia is the Dangdang shops' system id
// (Sys_shop.Sysid 13, as the shell's tool list gives it).
namespace jalrero.DDOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }

    public enum DownloadOrderSysTypeEnum
    {
        DangDia = 0
    }

    public enum SysEnum
    {
        DangDia = 13
    }
}
