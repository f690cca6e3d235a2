// Renrafen.Tool.ComModule.UploadTmallItemStep's CommonBaseService / CommonBaseDao / CommonBasePresenter, IThirdItemDetailCheckService and TaskDao: what its files name in their own namespaces and no part holds there; the same classes as those of the Taobao steps (UploadItemStep) and ItemCheck, joined here.
namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Service
{
    /// <summary>
    /// 通用Service（工具编码传给注册的Dao）
    /// </summary>
    public class CommonBaseService : Renrafen.Tool.ComModule.UploadItemStep.Service.CommonBaseService
    {
    }
}

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Dao
{
    /// <summary>
    /// 通用Dao（按工具编码连接工具数据库）
    /// </summary>
    public class CommonBaseDao : Renrafen.Tool.ComModule.UploadItemStep.Dao.CommonBaseDao
    {
    }
}

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter
{
    /// <summary>
    /// 通用Presenter（工具编码传给注册的Service）
    /// </summary>
    public class CommonBasePresenter : Renrafen.Tool.ComModule.UploadItemStep.Prensenter.CommonBasePresenter
    {
    }
}

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Presenter
{
    /// <summary>
    /// 通用Presenter（工具编码传给注册的Service）
    /// </summary>
    public class CommonBasePresenter : Renrafen.Tool.ComModule.UploadItemStep.Prensenter.CommonBasePresenter
    {
    }
}

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IService
{
    /// <summary>
    /// 商品详情检测服务（同淘宝步骤的接口）。
    /// </summary>
    public interface IThirdItemDetailCheckService : Renrafen.Tool.ComModule.UploadItemStep.IService.IThirdItemDetailCheckService
    {
    }
}

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Dao
{
    /// <summary>
    /// 上传任务Dao（同淘宝步骤的TaskDao）
    /// </summary>
    public class TaskDao : Renrafen.Tool.ComModule.UploadItemStep.Dao.TaskDao, Renrafen.Tool.ComModule.UploadTmallItemStep.IDao.ITaskDao
    {
    }
}
