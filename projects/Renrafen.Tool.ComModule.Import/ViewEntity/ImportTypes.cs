// Renrafen.Tool.ComModule.Import.ViewEntity: the import's platform enum, item states and run arguments, written from ImportPackageService and ProductStateGetter.
namespace Renrafen.Tool.ComModule.Import.ViewEntity
{
    /// <summary>
    /// 数据包所属平台（数值为平台sysId）
    /// </summary>
    public enum SysEnum
    {
        none = 0,
        Taobao = 1,
        Paipai = 2,
        WholeSale1688 = 7,
        // the import tool's names (SelectImportpackageService.GetFileSysEnum): the same platforms, JD as 9 as in the other modules; Baobaowang is only a start value there, numbered by no part
        未知格式文件 = none, 淘宝 = Taobao, 拍拍 = Paipai, 京东 = 9, Baobaowang = -1
    }

    /// <summary>
    /// 商品状态（与商品表state一致：1在售 0库存，-10表示全部）
    /// </summary>
    public enum ProductStateEnum
    {
        All = -10,
        InStore = 0,
        OnSell = 1,
        HasSell = 2,
        HasQuestion = 3,
        History = 4,
        NewPub = 5
    }

    /// <summary>
    /// 一次导入的参数
    /// </summary>
    public class ImportFileInfo
    {
        public int taskId;
        public SysEnum sysEnum;
        public string sourcefileName;
        public string sourcePhotoFolder;
        public string tempPhotoFolder;
    }
}
