// Renrafen.Tool.ComModule.Item.Service.CommonBaseService / Dao.CommonBaseDao: this module's base service and dao, which its files name in its own namespaces; the module's service and dao base of ItemCheck (which this module uses) is the same class, joined here.
namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// 通用Service（工具编码传给注册的Dao）
    /// </summary>
    public class CommonBaseService : Renrafen.Tool.ComModule.ItemCheck.Service.CommonBaseService
    {
    }
}

namespace Renrafen.Tool.ComModule.Item.Dao
{
    /// <summary>
    /// 通用Dao（按工具编码连接工具数据库）
    /// </summary>
    public class CommonBaseDao : Renrafen.Tool.ComModule.ItemCheck.Dao.CommonBaseDao
    {
    }
}
