namespace jalrero.CreateVideo.Common
{
    /// <summary>
    /// 任务执行到的步骤（sp_task.uploadstate；值与SPTaskService.GetLastOperateInfo的提示一一对应）
    /// </summary>
    public enum TaskStateEnum
    {
        /// <summary>
        /// 选择待制作主图视频
        /// </summary>
        SelectShopItem = 1,

        /// <summary>
        /// 设置视频图片及添加背景音乐
        /// </summary>
        DonwcreateShow = 3,

        /// <summary>
        /// 视频设置
        /// </summary>
        EditPicAndAddAudio = 4,

        /// <summary>
        /// 主图视频详情
        /// </summary>
        CreateVideo = 5
    }
}
