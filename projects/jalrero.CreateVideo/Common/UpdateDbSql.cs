namespace jalrero.CreateVideo.Common
{
    /// <summary>
    /// 工具数据库升级脚本：一个root元素，每个版本一个version元素（商品表由items.sql建立，本工具的任务参数表在此）
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 获取升级脚本
        /// </summary>
        public static string GetUpdateSql()
        {
            return @"<?xml version=""1.0"" encoding=""utf-8""?><root><version value=""1.00.01"">
                            <sql allowFail=""true"">
                            create table if not exists sp_taskparms (id integer primary key autoincrement, taskid int null, itemstate int null, genaratewhenhas int null)
                            </sql></version></root>";
        }
    }
}
