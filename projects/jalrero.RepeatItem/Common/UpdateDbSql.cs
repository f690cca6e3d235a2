namespace jalrero.RepeatItem.Common
{
    /// <summary>
    /// 工具数据库升级脚本：一个root元素，每个版本一个version元素，其中的sql元素按顺序执行
    /// Upgrade script of the tool's database, handed to ToolServer.UpgradeToolDb (written after jalrero.BatchDelete's):
    /// the shell runs the versions newer than the tool's last version.
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 获取升级脚本
        /// </summary>
        public static string GetUpdateSql()
        {
            string strReturn = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            strReturn += GetUpdateSqlOf10001();
            strReturn += "</root>";
            return strReturn;
        }

        /// <summary>
        /// 1.00.01：检测任务、网店商品（刷新商品列表时写入）、重复记录及其商品
        /// </summary>
        private static string GetUpdateSqlOf10001()
        {
            string strReturn = @"<version value=""1.00.01"">
                            <sql allowFail=""true"">
                            create table if not exists sp_task (id integer primary key autoincrement, shopid int null, sysid int null, istmall int null,
                            shopaccount nvarchar(100) null, remark nvarchar(4000) null, datatype int null, num int null default 0,
                            uploadstate int null default 0, createtime datetime null, modifytime datetime null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists shop_item (id integer primary key autoincrement, shopid int null, sysid int null,
                            onlinekey nvarchar(100) null, name nvarchar(200) null, code nvarchar(100) null, state int null,
                            onsell nvarchar(10) null, onselldate datetime null, onsellhour nvarchar(10) null, onsellmin nvarchar(10) null,
                            listtime datetime null, delisttime datetime null, validdate nvarchar(10) null,
                            shopsortids nvarchar(1000) null, shopsortnames nvarchar(2000) null,
                            syssortid int null, syssortkeys nvarchar(100) null, syssortname nvarchar(200) null,
                            photo nvarchar(500) null, isrmd nvarchar(10) null, nums int null, price decimal(18,2) null, showurl nvarchar(500) null,
                            shipway nvarchar(50) null, shipwayname nvarchar(100) null, useshiptpl nvarchar(10) null, shiptplid nvarchar(50) null,
                            shipslow decimal(18,2) null, shipfast decimal(18,2) null, shipems decimal(18,2) null,
                            del int null default 0, crtdate datetime null, modifydate datetime null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists sp_repeatRecord (id integer primary key autoincrement, taskid int null, sysid int null, shopid int null,
                            shopaccount nvarchar(100) null, itemname nvarchar(200) null, itemcode nvarchar(100) null, picurl nvarchar(500) null,
                            repeattype int null, repeatnum int null, modifytime datetime null, createtime datetime null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists sp_repeatItem (id integer primary key autoincrement, repeatrecordid int null,
                            itemname nvarchar(200) null, itemcode nvarchar(100) null, onlinekey nvarchar(100) null, picurl nvarchar(500) null,
                            itemstate int null, salesnum int null, repeattype int null, modifytime datetime null, createtime datetime null)
                            </sql>
                        </version>";

            return strReturn;
        }
    }
}
