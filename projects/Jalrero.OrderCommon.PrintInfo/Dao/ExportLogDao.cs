/*
 * Builds DataTables for exporting print log records stored in the bill_printInfo table, and counts
 * the records that match a filter. Rows come either from an explicit list of record ids or from a
 * filter that GetSqlWhere turns into a SQL where clause. The filtered path fetches one export part
 * of up to 65533 rows, chosen by a 1-based index, reading it in pages. Both paths drop the
 * excluded column names, load entities through the session from GetSession, and hand each entity
 * to GetData, which appends one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.PrintInfo.IDao;
using Jalrero.OrderCommon.PrintInfo.Service;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;


namespace Jalrero.OrderCommon.PrintInfo.Dao
{
    public class ExportLogDao : PrintInfoCommonBaseDao, IExportLogDao
    {

        public string ToolCode { get; set; }

        /// <summary>
        /// Exports the records whose ids are listed, newest print first. An empty id list returns
        /// null rather than an empty table. If no session is found, the table comes back with its
        /// columns but no rows.
        /// </summary>
        public DataTable GetExportLogTable(int sysId, IList<int> orderIdList, IList<string> colNameList)
        {
            if (orderIdList.Count == 0) return null;
            IList<Bill_printInfo> resultList = new List<Bill_printInfo>() { };
            string idStr = string.Empty;
            foreach (int id in orderIdList)
            {
                // Ids 5 and 7 give "5,7,", which is trimmed to "5,7" below, so the query reads id
                // in (5,7); the ids are ints, so the text holds only digits, minus signs and
                // commas.
                idStr =idStr+ id.ToString()+",";
            }

            string strSql = "select * from bill_printInfo where id in ("+idStr.TrimEnd(',')+")";


            Session session = GetSession(sysId);
            if (session != null)
            {
                resultList = Bill_printInfo.TransDataTableToEntityList(session.GetDataTable(strSql+" order by printTime desc", null));
            }

            DataTable resultDt = new DataTable();
            // Only non-empty names outside the excluded set become columns, and a repeated name
            // makes Columns.Add throw because DataTable column names must be unique.
            foreach (var name in colNameList)
            {
                if(!string.IsNullOrEmpty(name)&&name!="Column1"&&name!="id"&&name!="快递公司Id"
                    &&name!="打印组件"&&name!="打印数据"&&name!="宽"&&name!="高")
                    resultDt.Columns.Add(name);
            }
            // Each entity becomes one row, in query order; passing -1 and an empty shop name makes
            // GetData look up each record's own shop.
            foreach (Bill_printInfo printInfo in resultList)
            {
                GetData(printInfo, -1, "",ref resultDt);
            }
            return resultDt;
        }

        /// <summary>
        /// Exports one part of the filtered records, newest print first: index 1 is the first 65533
        /// rows, index 2 the next 65533, and so on. Rows are requested in pages of num rows and
        /// appended to the table page by page.
        /// </summary>
        public DataTable GetExportLogTable(int sysId, PrintInfoEntity printInfoEntity, int index, IList<string> colNameList)
        {
            Assembly assembly = Assembly.GetCallingAssembly();

            List<Bill_printInfo> resultList = new List<Bill_printInfo>() { };
          
            LogSession session = GetSession(sysId);
            string strSql = "select * from bill_printInfo ";
            if (session != null)
            {
                if(session._dbType==DbTypeEnum.SQLSERVER)
                {
                    // SQL Server caps the inner query with Top(65533); other database types cap it
                    // with a limit clause further down instead.
                    strSql = "select Top(65533) * from bill_printInfo ";
                }
            }
            int num = 2000;                  //用于查询得sql每次取出的数量
            int TotalDerivedRecordCount = 65533;   //要生成的总记录数
            int pageNum = 1;
            int id = 0;

            // This is the number of rows to skip before this part: index 1 gives 0, and index 3
            // gives 131066.
            id = (index - 1) * 65533;
            string strWhere = GetSqlWhere(printInfoEntity);
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql = strSql + " where " + strWhere;
            }

            DataTable resultDt = new DataTable();
            foreach (var name in colNameList)
            {
                if (!string.IsNullOrEmpty(name) && name != "Column1" && name != "id" && name != "快递公司Id"
                    && name != "打印组件" && name != "打印数据" && name != "宽" && name != "高")
                    resultDt.Columns.Add(name);
            }
            if (session != null)
            {
                // The counter drops by 2000 per pass, so the loop runs 33 times, asking for pages
                // 1 to 33; after 32 passes, 65533 - 64000 = 1533 is still positive.
                while (TotalDerivedRecordCount > 0)
                {
                    DataTable dt = new DataTable();
                    if (session._dbType == DbTypeEnum.SQLSERVER)
                    {
                        // With no filter, the skip condition must open its own where. Otherwise
                        // strSql already holds one, so the condition is joined with and, and the
                        // subquery repeats the same filter so that both count the same rows.
                        if (string.IsNullOrEmpty(strWhere))
                        {
                            dt = session.GetDataTable(" select * from (" + strSql + " where id not in(select top(" + id.ToString() + ") id from bill_printInfo order by printTime desc )  order by printTime desc) as A", null, pageNum, num);
                        }
                        else
                        {
                            dt = session.GetDataTable(" select * from (" + strSql + " and id not in(select top(" + id.ToString() + ") id from bill_printInfo where " + strWhere + " order by printTime desc )  order by printTime desc) as A", null, pageNum, num);
                        }
                    }
                    else
                    {
                        // For other database types the skip and the cap form one limit
                        // offset,count clause; index 2 gives limit 65533,65533.
                        dt = session.GetDataTable(" select * from (" + strSql + " order by printTime desc limit " + id.ToString() + ",65533) as A", null, pageNum, num);
                    }
                    resultList.AddRange(Bill_printInfo.TransDataTableToEntityList(dt));

                    pageNum = pageNum + 1;
                    TotalDerivedRecordCount = TotalDerivedRecordCount - num;

                    // The shop name is looked up only when a shop filter is set. With -1 it stays
                    // empty and GetData resolves each record's own shop.
                    string shopName = "";
                    if (printInfoEntity.ShopId != -1)
                    {
                        Sys_shop shop= ToolServer.ShopData.GetShopById(printInfoEntity.ShopId);
                        if (shop != null) shopName = shop.Name;
                    }
                    foreach (Bill_printInfo printInfo in resultList)
                    {
                        GetData(printInfo, printInfoEntity.ShopId,shopName, ref resultDt);
                    }
                    // The list is cleared after each page so the next pass adds only its own rows
                    // to the table.
                    resultList = new List<Bill_printInfo>() { };
                }
            }
            GC.Collect();
            GC.SuppressFinalize(this);

            return resultDt;
        }

        /// <summary>
        /// Counts records that match the same where clause as the filtered export. With no session
        /// the count is 0.
        /// </summary>
        public int GetExportLogTotal(int sysId, PrintInfoEntity printInfoEntity)
        {
            string strSql = "select count(*) from bill_printInfo ";
            string strWhere = GetSqlWhere(printInfoEntity);
            int totalCount = 0;
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql = strSql + " where " + strWhere;
            }
            Session session = GetSession(sysId);
            if (session != null)
            {
                totalCount = Convert.ToInt32(session.ExecuteScalar(strSql));
            }

            return totalCount;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal, so O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the body of the where clause without the where keyword. Each set filter appends a
        /// condition followed by " and", and the last "and" is cut off at the end. ShopId -1, a
        /// PrintTool, Source or LogisticsCompanyId equal to "-1", and empty text fields each mean
        /// no filter. A null entity instead gives a default of prints from the last month. Any
        /// exception is logged, and the text built so far is returned.
        /// </summary>
        public string GetSqlWhere(PrintInfoEntity printInfoEntity)
        {
            string strSql = string.Empty;
            try
            {
                if (printInfoEntity != null)
                {
                    if (printInfoEntity.ShopId != -1)
                    {
                        // With ShopId 3 and OrderCode A1, the text becomes " shopId='3' and
                        // orderCode like '%A1%' and", which the trim below turns into " shopId='3'
                        // and orderCode like '%A1%' ".
                        strSql = strSql + " shopId='" + printInfoEntity.ShopId.ToString() + "' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.OrderCode))
                    {
                        strSql = strSql + " orderCode like '%" + EscapeSql(printInfoEntity.OrderCode) + "%' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.LogisticsNo))
                    {
                        strSql = strSql + " logisticsNo like '%" + EscapeSql(printInfoEntity.LogisticsNo) + "%' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.ReceiverName))
                    {
                        strSql = strSql + " receiverName like '%" + EscapeSql(printInfoEntity.ReceiverName) + "%' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.ReceiverPhone))
                    {
                        strSql = strSql + " receiverPhone like '%" + EscapeSql(printInfoEntity.ReceiverPhone) + "%' and";
                    }
                    if (printInfoEntity.PrintTool != "-1")
                    {
                        strSql = strSql + " printTool='" + EscapeSql(printInfoEntity.PrintTool) + "' and";
                    }
                    if (printInfoEntity.Source != "-1")
                    {
                        strSql = strSql + " source='" + EscapeSql(printInfoEntity.Source) + "' and";
                    }
                    if (printInfoEntity.LogisticsCompanyId != "-1")
                    {
                        strSql = strSql + " logisticsCompanyId='" + EscapeSql(printInfoEntity.LogisticsCompanyId) + "' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.BatchNumber))
                    {
                        strSql = strSql + " batchNumber='" + EscapeSql(printInfoEntity.BatchNumber) + "' and";
                    }
                    // The time range is added only when both ends are non-blank after trimming;
                    // calling Trim on a null value throws into the catch below.
                    if (!string.IsNullOrEmpty(printInfoEntity.StartPrintTime.Trim()) && !string.IsNullOrEmpty(printInfoEntity.EndPrintTime.Trim()))
                    {
                        strSql = strSql + " printTime between '" + EscapeSql(printInfoEntity.StartPrintTime) + "' and '" + EscapeSql(printInfoEntity.EndPrintTime) + "' and";
                    }
                }
                else
                {
                    // Keeps prints after the date one month before the time from
                    // ToolServer.Taobao.TaobaoTime, formatted as yyyy-MM-dd.
                    strSql = " printTime >'" + ToolServer.Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd") + "'";
                }
                //去除sql中最后一个and
                if (strSql.LastIndexOf("and") > -1)
                {
                    // The cut starts at the last "and", which is the one appended after the final
                    // condition. The default month clause contains no "and", so it stays whole.
                    strSql = strSql.Substring(0, strSql.LastIndexOf("and"));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("打印日志导出获取查询条件失败，原因：" + ex);
            }

            return strSql;
        }

        /// <summary>
        /// Appends one row to resultDt and fills only the columns the table has, so a column name
        /// with no case stays DBNull. A non-empty shopName is used for every row. Otherwise a
        /// shopId of -1 means the record's own shop is looked up, and any other shopId leaves the
        /// cell empty.
        /// </summary>
        public void GetData(Bill_printInfo printInfo, int shopId, string shopName, ref DataTable resultDt)
        {
            DataRow row = resultDt.NewRow();
            foreach (DataColumn column in resultDt.Columns)
            {
                string columnName = column.ColumnName;
                switch (columnName)
                {
                    case "店铺名称":
                        if (!string.IsNullOrEmpty(shopName))
                        {
                            row["店铺名称"] = shopName;
                        }
                        else if (shopId == -1)
                        {
                            Sys_shop shop = ToolServer.ShopData.GetShopById(printInfo.ShopId);
                            if (shop != null)
                            {
                                row["店铺名称"] = shop.Name;
                            }
                            else
                            {
                                row["店铺名称"] = "";
                            }
                        }
                        else
                        {
                            row["店铺名称"] = "";
                        }
                        break;
                    case "批次号":
                        row["批次号"] = printInfo.BatchNumber;
                        break;
                    case "页码":
                        row["页码"] = printInfo.SerialNumber;
                        break;
                    case "订单号":
                        row["订单号"] = printInfo.OrderCode;
                        break;
                    case "运单号":
                        row["运单号"] = printInfo.LogisticsNo;
                        break;
                    case "收件人":
                        row["收件人"] = printInfo.ReceiverName;
                        break;
                    case "手机号":
                        row["手机号"] = printInfo.ReceiverPhone;
                        break;
                    case "地址信息":
                        // The address is the district followed by the street address, with no
                        // separator between them.
                        row["地址信息"] = printInfo.ReceiverDistrict + printInfo.ReceiverStreetAddress;
                        break;
                    case "商品名称":
                        row["商品名称"] = printInfo.ProductName;
                        break;
                    case "商品信息":
                        if (!string.IsNullOrEmpty(printInfo.ProductInfo))
                        {
                            // ProductInfo holds a JSON array whose items become "property*count件"
                            // joined by semicolons: Red with 2 and Blue with 1 give
                            // Red*2件;Blue*1件. Malformed JSON makes DeserializeObject throw out of
                            // this method.
                            IList<ProductInfo> productInfos = JsonConvert.DeserializeObject<IList<ProductInfo>>(printInfo.ProductInfo);
                            if (productInfos != null && productInfos.Count > 0)
                            {
                                string productInfoStr = string.Empty;
                                foreach (ProductInfo productInfo in productInfos)
                                {
                                    productInfoStr = productInfoStr + productInfo.productSellProperty + "*" + productInfo.nums + "件;";
                                }
                                row["商品信息"] = productInfoStr.Trim(';');
                            }

                        }
                        break;
                    case "快递公司":
                        row["快递公司"] = printInfo.LogisticsCompany;
                        break;
                    case "纸张大小":
                        // The paper size is written as width*height, for example 100*150.
                        row["纸张大小"] = printInfo.Width + "*" + printInfo.Height;
                        break;
                    case "面单来源":
                        // The stored source value is shown as the type name that DZMDGetter
                        // returns for it.
                        row["面单来源"] = DZMDGetter.GetDZMDTypeName(printInfo.Source);
                        break;
                    case "打印日期":
                        row["打印日期"] = printInfo.PrintTime;
                        break;
                }
            }
            resultDt.Rows.Add(row);
        }
    }
}
