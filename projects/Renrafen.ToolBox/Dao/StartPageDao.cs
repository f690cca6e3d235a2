/*
 * Builds the start page's data: the list of tools, reminder tips, shop records, and a check that
 * widens two sys_shop columns. GetOtherTools first collects the ids of published, non-deleted
 * tools filed under the ToolServer.MainCode category or its child categories. It then reloads
 * those tools through GetToolByIds, which sorts them, drops any that CanUse rejects and pages the
 * rest. GetToolTips combines shop tips from sys_shop with task tips read from each tool's own
 * local database. That database's connection string comes from ToolServer or from a file beside
 * the executing assembly, while main-database access uses the Session inherited from BaseDao.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using user.Analysis.SDK.Response;

using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Dao
{
    class StartPageDao : BaseDao, IStartPageDao
    {
        #region IStartPageDao 成员

        /// <summary>
        /// 获取其他工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_productsInfo> GetOtherTools()
        {
            // The top category code: a tool qualifies if one of its sorts is this category or has
            // it as parentCode; DISTINCT removes ids reached through several sorts.
            string dirId = Renrafen.ToolBox.Tool.ToolServer.MainCode;

            string sqlStr = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND (s.parentCode = {0} or s.code = {0})
                        WHERE     (p.del = 0) AND (p.isPub = 1)";

            var pars = new object[] { dirId };
            // Reads page 1 with a page size of 1000000, so in one call every matching id up to
            // that many is returned.
            DataTable table = Session.GetDataTable(sqlStr, pars, 1, 1000000);
            IList<Tool_productsInfo> resultTools = Tool_productsInfo.TransDataTableToEntityList(table);
            // With no matching tools, the empty list is returned without running a second query.
            if (resultTools.Count == 0) {
                return resultTools;
            }

            // Joins the id column into a comma list with no wrapping characters, ready for an IN
            // clause. The call below then passes sortType 5, which falls to the default order, and
            // page 1 of size 20, so at most the first 20 usable tools come back.
            string ids = Tool_productsInfo.ConnectValuesWithChar(resultTools, "id", WrapCharType.None,true);

            //重新计算工具列表
            return GetToolByIds(ids, 5, 1, 20);
            
        }

        /// <summary>
        /// 升级DB结构
        /// </summary>
        public void UpdateDBStructure()
        {
            SetSys_ShopStructure();
        }

        private void SetSys_ShopStructure()
        {
            try
            {
                // The column count in INFORMATION_SCHEMA decides whether the ALTER runs, so a
                // database without authCode is left unchanged instead of failing.
                string sqlStr = "select  count(*)  from  INFORMATION_SCHEMA.columns where table_name='sys_shop' and column_name='authCode'";
                int old = Session.ExecuteScalarToInt(sqlStr, null);
                if (old > 0)
                {
                    // Widens the column to nvarchar(1000); RefrshToken in ShopSetDao writes
                    // encrypted auth codes into it. The ALTER runs again on every call while the
                    // column exists.
                    string sql = "alter table sys_shop alter column authCode nvarchar(1000)";
                    Session.ExecuteNonQuery(sql);
                }
                sqlStr = "select  count(*)  from  INFORMATION_SCHEMA.columns where table_name='sys_shop' and column_name='appSecret'";
                old = Session.ExecuteScalarToInt(sqlStr, null);
                if (old > 0)
                {
                    string sql = "alter table sys_shop alter column appSecret nvarchar(1000)";
                    Session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so the caller continues; if the first ALTER
                // succeeded and a later step failed, only authCode has been widened.
                Log.WriteLog(string.Format("升级主DB sys_shop表结构失败! 原因:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 按指定id加载工具
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="sortType">1 按工具名称排序 sortType=2 按使用次数排序 3按发布时间 4 综合排序 -1 推荐列表</param>
        /// <returns></returns>
        private IList<Tool_productsInfo> GetToolByIds(string ids, int sortType, int pageIndex, int pageSize)
        {
            // Null or empty ids give an empty list without a query.
            if (string.IsNullOrEmpty(ids))
            {
                return new List<Tool_productsInfo>();
            }

            // ids goes into the clause as given, so it must be a comma-separated list of numeric
            // ids; the ORDER BY is then appended to the same where text.
            string where = "id in(" + ids + ")";
            // Values outside 1 to 4, such as the 5 GetOtherTools passes or -1, use the default
            // order: recommended first, then by use count.
            if (sortType==1)
            {
                where += " order by name asc";
            }
            else if (sortType==2)
            {
                where += " order by useCount desc";
            }
            else if (sortType == 3)
            {
                where += " order by pubTime desc";
            } 
            else if (sortType==4)
            {
                where += " order by name asc,summary asc,description asc";
            }
            else 
            {
                where += " order by Isrecommend desc,useCount desc";
            }
            
            DataTable table = Session.GetDataTable<Tool_productsInfo>( where, null); 
            if (table == null || table.Rows.Count == 0)
            {
                return new List<Tool_productsInfo>();
            }

            IList<Tool_productsInfo> resultTools = new List<Tool_productsInfo>();
            IList<Tool_productsInfo> entityTools = Tool_productsInfo.TransDataTableToEntityList(table);

            // A negative pageIndex turns paging off, and every usable tool is returned in sorted
            // order.
            if (pageIndex < 0) {
                for (int k = 0; k < entityTools.Count; k++)
                {
                    if (CanUse(entityTools[k]))
                    {
                        resultTools.Add(entityTools[k]);
                    }
                }
                return resultTools;
            }

            // pageIndex 0 is treated as page 1.
            if (pageIndex == 0) {
                pageIndex = 1;
            }
            // The window is a half-open range over usable tools only; e.g. page 2 with size 20
            // gives startCount 20 and endCount 40, which keeps the 21st through 40th tools that
            // pass CanUse.
            int startCount = (pageIndex - 1) * pageSize;
            int endCount = pageIndex * pageSize;

            // toolIndex only advances for tools that pass CanUse, so rejected tools never shift
            // the page boundaries.
            int toolIndex = 0;
            for (int k = 0; k < entityTools.Count; k++)
            {
                if (CanUse(entityTools[k]))
                {
                    if (toolIndex >= startCount && toolIndex < endCount)
                    {
                        resultTools.Add(entityTools[k]);
                    }
                    toolIndex++;
                }
            }

            return resultTools;
        }

        private bool CanUse(Tool_productsInfo tool)
        {
            if (tool == null) return false;

            // The code is trimmed and upper-cased before it is checked against the fixed list, so
            // those tools are hidden for every user whatever the case or spacing of the stored
            // code.
            string code = DataConvert.ToString(tool.Code).Trim().ToUpper();
            if (code == "COPYTOOL" || code == "IMPORTTOOL" || code == "ECOMMODULE"
                || code == "ORDERPRINT" || code == "MOBILEDESC"
                || code == "DUPLICATE" || code == "BATCHEDIT" || code == "BATCHDEL"
                || code == "CAIGOUDAN"
                || code == "MAKEPACKAGE"
                || code == "JDORDER") {
                return false;
            }

            //进行工具权限控制
            var dic=Renrafen.ToolBox.Dao.SysBaseDataDao.AllowUserDic;
            if (dic == null || dic.Count == 0)
            {
                return true;
            }
            if (!dic.ContainsKey(tool.Code))
            {
                return true;
            }
            IList<string> users = dic[tool.Code];
            // A tool that is listed but has no users is hidden from everyone.
            if (users == null || users.Count == 0) {
                return false;
            }
            // The match ignores case and surrounding spaces in the stored names; e.g. a stored '
            // Shop01 ' matches the login name 'shop01'.
            string userName = CurrentLoginUser.UserName.ToLower();
            for (int k = 0; k < users.Count; k++)

            {
                if (users[k] != null && users[k].Trim().ToLower() == userName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 工具系统
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public IList<Tool_SysInfo> GetToolSysInfo(string toolCode)
        {
            // Returns every row for the tool code, not only the first one.
            string where = "toolCode={0}";
            var pars = new object[] { toolCode };
            return Session.GetEntityListByWhere<Tool_SysInfo>(where, pars);
        }

        /// <summary>
        /// 工具版本
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public Tool_version GetToolVer(string toolCode)
        {
            // Returns only the first matching version row.
            string where = "toolCode={0}";
            var pars = new object[] { toolCode };
            return Session.GetFristEntityByWhere<Tool_version>(where,pars);
        }

        #endregion

        /// <summary>
        /// 更新工具
        /// </summary>
        /// <param name="tool"></param>
        public void UpdateTool(Tool_productsInfo tool)
        {
            // A null tool is ignored without touching the database.
            if (tool==null)
            {
                return; 
            }

            Session.UpdateByKey<Tool_productsInfo>(tool);
        }

        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="shopId"></param>
        public void DeleteShop(int shopId)
        {
            // Soft delete like ShopSetDao.DeleteShop: only the key, the flag and the modification
            // time are set.
            var syst = new Sys_shop();
            syst.Isdelete = 1;
            syst.Modifydate = System.DateTime.Now;
            syst.Id = shopId;

            Session.UpdateByKey<Sys_shop>(syst);
        }

        /// <summary>
        /// 查询店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return Session.GetEntityByKey<Sys_shop>(shopId, true);
        }

        private int GetShopCount()
        {
            string where = "isDelete=0";
            // Counts shops that are not deleted; GetToolTips uses the count to choose between the
            // setup tip and the per-shop tips.
            return Session.GetCount<Sys_shop>(where, null, true);
        }

        /// <summary>
        /// 获取所有授权的网店
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops()
        {
            string where = "isDelete=0";
            return Session.GetEntityListByWhere<Sys_shop>(where, null, true);
        }

        /// <summary>
        /// An id that SysData does not know gives the unknown-platform label. Ids 1 and 2 choose
        /// one of two labels by isMall, and every other known id uses the name stored in SysData.
        /// </summary>
        private string GetSysName(int sysId, bool isMall)
        {
            var sys = Renrafen.ToolBox.Tool.ToolServer.SysData.GetSysInfoById(sysId);
            if (sys == null)
            {
                return "未知平台";
            }

            if (sysId == 1)
            {
                if (isMall)
                {
                    return "天猫";
                }
                else
                {
                    return "淘宝";
                }
            }
            else if (sysId == 2)
            {
                if (isMall)
                {
                    return "QQ网购";
                }
                else
                {
                    return "拍拍";
                }
            }


            return sys.Name;
        }

        private DateTime GetTaobaoTime()
        {
            DateTime nowDate = System.DateTime.Now;
            try
            {
                // Shifts local time by the client's TIME_SPAN; if reading it throws, the error is
                // logged and plain local time is used, so callers always get a time.
                nowDate = System.DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                nowDate = System.DateTime.Now;
            }
            return nowDate;
        }

        

        /// <summary>
        /// 工具提示
        /// </summary>
        /// <returns></returns>
        public IList<ToolTipViewEntity> GetToolTips()
        {
            IList<ToolTipViewEntity> tips = new List<ToolTipViewEntity>();
           
            ToolTipViewEntity tip = null;
            //店铺提示
            //判断是否有店铺
            int count = GetShopCount();
            // With no active shop, a single level 5 ADDSHOP tip stands in for all the shop tips.
            if (count == 0)
            {
                tip = new ToolTipViewEntity();
                tip.Level = 5;
                tip.Parms = null;
                tip.Tips = "请先配置网店！";
                tip.ToolCode = "ADDSHOP";
                tips.Add(tip);
            }
            else
            {
                DateTime nowDate = GetTaobaoTime();
                IList<Sys_shop> shops = GetShops();
                //防止重复行的问题 
                Dictionary<string, string> filterKeys = new Dictionary<string, string>();
                for (int k = 0; k < shops.Count; k++)
                {
                    // Any nonzero Istmall counts as a mall shop here.
                    bool isMall = shops[k].Istmall == 0 ? false : true;
                    string sysName = GetSysName(shops[k].Sysid, isMall);

                    // Platforms 31 and 12 are skipped by all three checks. A deadline at or before
                    // the fixed cutoff means the shop was never authorized (level 4 EDITSHOP), a
                    // deadline at or before nowDate means it has expired (level 4 ORDERSHOP), and
                    // the branch order puts each shop into at most one case.
                    if (shops[k].Sysid != 31 && shops[k].Sysid!=12 && shops[k].OrderDeadLine <= new DateTime(2000, 1, 1))
                    {
                        tip = new ToolTipViewEntity();
                        tip.ToolCode = "EDITSHOP";
                        tip.Parms = new string[] { shops[k].Id.ToString() };
                        tip.Level = 4;
                        tip.Tips = sysName + "店待授权";
                        // Collapses the doubled suffix character when sysName already ends with
                        // it.
                        tip.Tips = tip.Tips.Replace("店店", "店");

                        if (!filterKeys.ContainsKey(tip.Tips)) {
                            filterKeys[tip.Tips] = tip.Tips;
                            tips.Add(tip);
                        }
                       
                    }
                    else if (shops[k].Sysid != 31 && shops[k].Sysid != 12 && shops[k].OrderDeadLine <= nowDate)
                    {
                        tip = new ToolTipViewEntity();
                        tip.ToolCode = "ORDERSHOP";
                        tip.Parms = new string[] { shops[k].Id.ToString() };
                        tip.Level = 4;
                        tip.Tips = sysName + "店待续订";
                        tip.Tips = tip.Tips.Replace("店店", "店");

                        if (!filterKeys.ContainsKey(tip.Tips))
                        {
                            filterKeys[tip.Tips] = tip.Tips;
                            tips.Add(tip);
                        }
                    }
                    else if (shops[k].Sysid != 31 && shops[k].Sysid != 12 && (shops[k].OrderDeadLine - nowDate).TotalDays <= 3)
                    {
                        tip = new ToolTipViewEntity();
                        tip.ToolCode = "ORDERSHOP";
                        tip.Parms = new string[] { shops[k].Id.ToString() };
                        tip.Level = 3;
                        tip.Tips = sysName + "店待续订";
                        tip.Tips = tip.Tips.Replace("店店", "店");

                        if (!filterKeys.ContainsKey(tip.Tips))
                        {
                            filterKeys[tip.Tips] = tip.Tips;
                            tips.Add(tip);
                        }
                    }
                }            
            }

            
            // Every FunToolEnum value is tried; only ImportTool and CopyTool can yield tips, and
            // these come after the shop tips.
            var enums= Enum.GetValues(typeof(FunToolEnum));
            foreach (FunToolEnum toolEnum in enums)
            {
                tip = GetTooTip(toolEnum);
                if (tip != null) {
                    tips.Add(tip);
                }
            }
            return tips;
        }

        private ToolTipViewEntity GetTooTip(FunToolEnum toolEnum)
        {
            try
            {
                // Only ImportTool and CopyTool have a tip source; every other value gives null.
                switch (toolEnum)
                {
                    case FunToolEnum.ImportTool:
                    case FunToolEnum.CopyTool:
                        return GetToolTipForImportOrCopyTool(toolEnum);
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                // A failure reading a tool's database is logged and gives no tip, so GetToolTips
                // still returns the other tips.
                Log.WriteLog("获取工具提示信息时出现异常", ex);
            }
            return null;
        }

        private ToolTipViewEntity GetToolTipForImportOrCopyTool(FunToolEnum toolEnum)
        {
            //获取数据库连接字符串
            string connStr = GetDbConnString(toolEnum);
            if (string.IsNullOrEmpty(connStr))
            {
                return null;
            }

            // Counts tasks with dataType 1 and uploadState at most 10 in the tool's own database;
            // any count above zero gives one level 1 tip, whatever the count.
            string sqlStr = @"select count(*) from sp_task where dataType=1 and uploadState<=10";
            Session session = new Session(DbTypeEnum.SqlServerCe, connStr);
            int count = session.ExecuteScalarToInt(sqlStr);
            if (count > 0)
            {
                ToolTipViewEntity tip = new ToolTipViewEntity();
                tip.Level = 1;
                // The upper-cased enum name, e.g. IMPORTTOOL, is the same form of code that CanUse
                // checks.
                tip.ToolCode = toolEnum.ToString().ToUpper();
                tip.Parms = null;

                if (toolEnum == FunToolEnum.ImportTool)
                {
                    tip.Tips = "您有导入任务待完成";
                }
                else if (toolEnum == FunToolEnum.CopyTool)
                {
                    tip.Tips = "您有搬家任务待完成";
                }
                else {
                    // Only reached for enum values other than the two above, which GetTooTip never
                    // passes.
                    tip.Tips = "您有" + count + "条任务待处理";
                }
                return tip;
            }

            return null;
        }

        
        private string GetDbConnString(FunToolEnum toolEnum)
        {
            string toolCode = toolEnum.ToString();

            //优先读取注册表对应的保持
            string str = Renrafen.ToolBox.Tool.ToolServer.GetDbConnString(toolCode);
            // A connection string from ToolServer takes precedence. Otherwise the method tries
            // DB\nsdata.sdf beside the assembly, then the same path with sdf replaced by db. If
            // neither file exists, the value from ToolServer is returned, and the caller then
            // shows no tip.
            if (!string.IsNullOrEmpty(str))
            {
                return str;
            }
            string fileName = string.Empty;
            fileName = this.CurrentDomainDirectory + "DB\\nsdata.sdf";

            if (System.IO.File.Exists(fileName))
            {
                // Builds a string with 2048 size limits; the password is decoded at run time from
                // a Base64 literal.
                str = "Temp File Max Size = 2048;Data source=" + fileName + ";Password = " + System.Text.ASCIIEncoding.UTF8.GetString(Convert.FromBase64String("Y2RzZnBhc3M="))+ ";Max Database Size = 2048; Max Buffer Size = 2048";
            }

            else if (System.IO.File.Exists(fileName.Replace("sdf", "db")))
            {
                // Connection string for the .db file, with Version=3, pooling turned on and
                // FailIfMissing=false.
                str = @"Data Source=" + fileName.Replace("sdf", "db") + ";Version=3;Password=" + System.Text.ASCIIEncoding.UTF8.GetString(Convert.FromBase64String("Y2RzZnBhc3M=")) + ";Pooling=true;FailIfMissing=false";
            }
            

            return str;
        }

        private string CurrentDomainDirectory
        {
            get
            {

                // The directory of the executing assembly's first module, given a trailing
                // backslash so file names such as DB\nsdata.sdf can be appended directly.
                string currentDomainDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!currentDomainDirectory.EndsWith("\\")) currentDomainDirectory += "\\";
                return currentDomainDirectory;
            }
        }
    }
}
