// Renrafen.Tool.ComModule.Batch.Service.CommonBaseService / Dao.CommonBaseDao / Presenter.CommonBasePresenter: this module's base service, dao and presenter, which its files name in its own namespaces; they are the same classes as those of ItemCheck and Item (which this module uses), joined here.
namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 通用Service（工具编码传给注册的Dao）
    /// </summary>
    public class CommonBaseService : Renrafen.Tool.ComModule.ItemCheck.Service.CommonBaseService
    {
    }
}

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 通用Dao（按工具编码连接工具数据库）
    /// </summary>
    public class CommonBaseDao : Renrafen.Tool.ComModule.ItemCheck.Dao.CommonBaseDao
    {
    }
}

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 通用Presenter（工具编码传给注册的Service）
    /// </summary>
    public class CommonBasePresenter : Renrafen.Tool.ComModule.Item.Presenter.CommonBasePresenter
    {
    }
}
