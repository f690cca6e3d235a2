/*
 * Provides small helpers for the print screens: a per-user task counter kept in the user config, a
 * filter that strips control characters from text, a list of usable printer names, and the list of
 * logistics companies offered as a filter. The first three are static and need no database.
 * GetShowShipCompnay is an instance method that queries through the Session inherited from
 * CommonBaseDao. Its leading "-1"/"全部" entry matches the "-1 means all" convention that
 * PrintInfoEntity.LogisticsCompanyId follows when print info is filtered.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Data.OleDb;
using System.Data;
using System.Drawing.Printing;
using Jalrero.OrderCommon.Common.Dao;

namespace Jalrero.OrderCommon.PrintInfo.Common
{
    /// <summary>
    /// 获取打印任务id
    /// </summary>
    public class PrintCommonMethods : CommonBaseDao
    {
        /// <summary>
        /// 取得任务ID 
        /// </summary>
        /// <returns></returns>
        public static int GetTaskID()
        {
            // The counter lives under AppConfig/TaskID/TaskIDValue, and a value read as 0 is
            // treated as "no counter yet".
            int taskID = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "TaskID", "TaskIDValue", ""));

            // Both branches come to the stored value plus one: a stored 0 yields 1 and a stored 5
            // yields 6. The new value is written back before it is returned, so the next call
            // continues from it.
            if (taskID == 0)
            {
                taskID = 1;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TaskID", "TaskIDValue", taskID.ToString());
            }
            else
            {
                taskID = taskID + 1;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TaskID", "TaskIDValue", taskID.ToString());
            }
            return taskID;
        }

        /// <summary>
        /// 去掉不可视字符串
        /// </summary>
        /// <param name="sourceString">原始字符串</param>
        /// <returns>去掉不可视字符串后的字符串</returns>
        public static string DeleteControlChar(string sourceString)
        {
            StringBuilder StringBuilder = new StringBuilder();
            // Keeps only characters above code 31 other than 127 (DEL), so tab, CR and LF are
            // dropped too: "A\tB\r\n" becomes "AB". Characters above 127, such as Chinese text,
            // pass through unchanged. A null sourceString throws on Length.
            for (int i = 0; i < sourceString.Length; i++)
            {
                int ascNum = sourceString[i];
                if (ascNum > 31 && ascNum != 127)
                {
                    StringBuilder.Append(sourceString[i].ToString());
                }
            }
            return StringBuilder.ToString();
        }

        #region 当前计算机已安装的所有打印机名称
        /// <summary>
        /// 当前计算机已安装的所有打印机名称
        /// </summary>
        /// <returns></returns>
        public static List<string> GetCurrentPrinters()
        {
            List<string> printers = new List<string>();
            try
            {
                // The default printer is added first so it heads the list. A name containing the
                // 未设置默认打印机 marker is not added.
                PrintDocument defaultPrintDoc = new PrintDocument();
                string defaultPrinter = defaultPrintDoc.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(defaultPrinter) && defaultPrinter.IndexOf(@"未设置默认打印机") <= -1)
                {
                    printers.Add(defaultPrinter);
                }

                // Installed printers already in the list (the default one) are skipped, as are
                // names containing fax, Fax, FAX or 传真机, so fax devices are not offered.
                foreach (string printerName in PrinterSettings.InstalledPrinters)
                {
                    if (printers.IndexOf(printerName) <= -1 && 
                        !printerName.Contains("fax")
                        && !printerName.Contains("Fax")
                        && !printerName.Contains("传真机")
                        && !printerName.Contains("FAX"))
                    {
                        printers.Add(printerName);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any error the exception is logged and the printers gathered so far are
                // returned, which may be an empty list.
                Log.WriteLog(ex);
            }
            return printers;
        }
        #endregion

        /// <summary>
        /// 获取展示的物流公司
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetShowShipCompnay()
        {
            // Picks companies whose template has show=1 and whose id is not the prototypeId of any
            // template, sorted by name. Distinct collapses a company that is listed by several
            // templates.
            string sql = "select distinct Shipcompanyid,Shipcompanyname from sys_shipTemplate where show=1 and id not in" +
                "(select prototypeId from sys_shipTemplate) order by Shipcompanyname";
            DataTable dt = this.Session.GetDataTable(sql, null);
            IList<Bean> shipCompanyList = new List<Bean>();
            Bean bean;

            // The "all" entry goes first, so the result always holds at least this one item, even
            // when the query returns no rows or null.
            bean = new Bean();
            bean.Value = "-1";
            bean.Name = "全部";
            shipCompanyList.Add(bean);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    bean = new Bean();
                    bean.Value = DataConvert.ToString(dt.Rows[i]["Shipcompanyid"]);
                    bean.Name = DataConvert.ToString(dt.Rows[i]["Shipcompanyname"]);
                    shipCompanyList.Add(bean);
                }
            }
            return shipCompanyList;
        }


    }
}
