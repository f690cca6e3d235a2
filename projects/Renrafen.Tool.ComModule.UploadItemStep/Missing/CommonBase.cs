// Renrafen.Tool.ComModule.UploadItemStep.Dao.CommonBaseDao: this module's base dao, which its daos name in their own namespace; the same class as ItemCheck's (which this module uses), joined here.
namespace Renrafen.Tool.ComModule.UploadItemStep.Dao
{
    /// <summary>
    /// 通用Dao（按工具编码连接工具数据库）
    /// </summary>
    public class CommonBaseDao : Renrafen.Tool.ComModule.ItemCheck.Dao.CommonBaseDao
    {
    }
}
