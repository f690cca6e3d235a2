namespace jalrero.ToTaoBaoDataPackage.IService
{
    /// <summary>
    /// 图片审核服务（PicMoveCheckService）：DownLoadResultPresenter holds a field of it and calls none of its members,
    /// so it has none here; the service itself is left out of the build with its picture-check types.
    /// </summary>
    public interface IPicMoveCheckService
    {
    }
}
