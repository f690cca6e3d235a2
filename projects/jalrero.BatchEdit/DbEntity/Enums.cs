namespace jalrero.BatchEdit.DbEntity.Enum
{
    /// <summary>
    /// 网店所属平台（sys_shop.sysid）；成员名是该平台商品详情下载服务注册的名称
    /// </summary>
    public enum SysInfoEnum
    {
        JalreRo = 1,
        GuanjiaCn = 2
    }

    /// <summary>
    /// 商品修改的上传类型（sp_uploadTaskDetail.uploadType，与公共上传类型的“修改商品”同码）和执行它的修改服务的注册名
    /// </summary>
    public enum UploadTypeEnum
    {
        Taobao = 0,
        Paipai = 1,
        PaipaiItemUploader = 12,
        TaobaoItemUloader = 13
    }

    /// <summary>
    /// 批量修改任务进行到的步骤（sp_task.uploadstate）
    /// </summary>
    public enum UploadStateEnum
    {
        Saved = 0,
        DownLoaded = 1,
        Checked = 2,
        Uploading = 3
    }
}
