// RenrafenCommonUtil.CommonLogger: the logger types that ManageShortTitlePresenter and ManageDeleveryPresenter name in using aliases and never call (no part holds them).
namespace RenrafenCommonUtil.CommonLogger
{
    /// <summary>日志接口（别名引用，未被调用）</summary>
    public interface ILog
    {
    }

    /// <summary>日志管理（别名引用，未被调用）</summary>
    public static class LogManager
    {
    }
}
