namespace OBLALIA.Request
{
    /// <summary>
    /// 接口地址，同 OBLALIA.AppInfo（请求类以 OBLALIA.Request.AppInfo 的名称读取）。
    /// </summary>
    public class AppInfo : OBLALIA.AppInfo
    {
    }
}
