namespace jalrero.WirelessDesc.Common
{
    /// <summary>
    /// 任务进度(sp_task.uploadstate)：值取自各步骤写入的数字(选择商品2、下载详情3、导出5)
    /// </summary>
    public enum AmebaTypeEnum
    {
        /// <summary>保存宝贝后(店铺商品已刷新，待勾选商品)</summary>
        AFTERSAVEITEM = 1,
        /// <summary>选择创建宝贝后(待下载详情)</summary>
        AFTERSELECTCREATE = 2,
        /// <summary>生成宝贝后</summary>
        AFTERSAVEDESC = 3,
        /// <summary>上传宝贝后</summary>
        AFTERUPLOAD = 4,
        /// <summary>导出CSV后(任务完成)</summary>
        EXPORTCSV = 5
    }
}
