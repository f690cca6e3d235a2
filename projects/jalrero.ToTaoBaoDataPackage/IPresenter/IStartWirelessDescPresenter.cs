namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>
    /// 工具打开时的第一步：有未完成的任务时提示，否则从选择网店开始
    /// </summary>
    public interface IStartWirelessDescPresenter
    {
        void Start();
    }
}
