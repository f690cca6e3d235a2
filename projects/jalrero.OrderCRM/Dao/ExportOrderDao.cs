/*
 * Turns a list of SMS send-log records into a DataTable for export to a spreadsheet, one row per
 * record. The caller's sendState picks the layout: zero gives a single mobile-number column, and
 * any other value gives six columns for type, mobile, content, charged message count, time and
 * status. Each row is filled by matching the column's header text. Two private helpers work out
 * the charged count from the message length and turn the stored status code into display text. An
 * empty input list returns null instead of an empty table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
    /// <summary>
    /// 订单导出到excel的Dao层
    /// </summary>
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        #region 属性
        /// <summary>
        /// 需要授权的工具Code
        /// </summary>
        public string ToolCode { get; set; }
        #endregion

        /// <summary>
        /// 获取导出数据表数据
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="sendState"></param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<SMSSendLog> orderIdList, int sendState)
        {
            // An empty list returns null rather than an empty table, so callers must check for
            // null before using the result.
            if (orderIdList.Count == 0)
            {
                return null;
            }
            //1.获取表头
            IList<string> headName = new List<string>();
            // Zero selects the mobile-only layout. Every other value, including negatives, selects
            // the full six-column layout.
            if (sendState == 0)
            {
                headName.Add("手机号");
            }
            else
            {
                headName.Add("短信发送类型");
                headName.Add("手机号");
                headName.Add("发送内容");
                headName.Add("短信扣除数量");
                headName.Add("发送时间");
                headName.Add("发送状态");
            }
            if (headName.Count <= 0)
            {
                return null;
            }
            //2.获取待导出的数据集合            
            IList<SMSSendLog> orderList = orderIdList as IList<SMSSendLog>;
            if (orderList.Count <= 0)
            {
                return null;
            }
            //3.添加表头           
            DataTable table = new DataTable();
            foreach (string item in headName)
            {
                table.Columns.Add(item);
            }
            //4.添加每一行
            foreach (SMSSendLog item in orderList)
            {
                DataRow row = table.NewRow();
                // Each cell is filled by switching on its column's header text, so the header
                // strings added above and the case labels here must stay identical. A header with
                // no matching case falls to the default branch and its cell stays empty.
                foreach (DataColumn column in table.Columns)
                {
                    switch (column.ColumnName)
                    {
                        case "短信发送类型":
                            {
                                row["短信发送类型"] = item.TemplateType;
                                break;
                            }
                        case "手机号":
                            {
                                row["手机号"] = item.SendMobile;
                                break;
                            }
                        case "发送内容":
                            {
                                row["发送内容"] = item.SendMessage;
                                break;
                            }
                        case "短信扣除数量":
                            {
                                // The charged count comes from the message length. For example, a
                                // 150-character message is billed as 3.
                                row["短信扣除数量"] = GetMessageCount(item.SendMessage);
                                break;
                            }
                        case "发送时间":
                            {
                                row["发送时间"] = item.SendTime;
                                break;
                            }
                        case "发送状态":
                            {
                                // The stored status code is a string. GetSendState maps it to
                                // display text.
                                row["发送状态"] = GetSendState(item.SendState);
                                break;
                            }
                        default:
                            {
                                break;
                            }

                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// 根据短信内容获取短信字数
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private int GetMessageCount(string message)
        {
            // Messages are billed in 70-character parts. Non-empty text under 70 characters counts
            // as 1; otherwise the length is divided by 70 and rounded up. For example, 70 gives 1,
            // 140 gives 2 and 141 gives 3. Null or empty text gives 0.
            int count = 0;
            if (!string.IsNullOrEmpty(message))
            {
                int length = message.Length;
                if (length < 70)
                {
                    count = 1;
                }
                else
                {
                    count = length / 70;
                    if (length % 70 > 0)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 根据发送状态返回发送状态描述
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetSendState(string state)
        {
            // "1" maps to the success text and "0" to the failure text. Any other code, including
            // null, falls to the default branch and returns an empty string, so the cell stays
            // blank.
            switch (state)
            {
                case "1":
                    {
                        return "发送成功";
                    }
                case "0":
                    {
                        return "发送失败";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

    }
}
