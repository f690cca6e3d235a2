/*
 * Builds the export side of the sales statistics. It reads and saves which export fields are
 * chosen and in what order. It also turns a list of statistics rows into a DataTable whose columns
 * come from the grid column settings stored for each report. GetExportOrderTable picks a report's
 * grid code from searchType and loads that report's columns ordered by sortIndex. It then casts
 * the untyped data to the matching row type and passes it to one of the GetExportTable overloads.
 * Each overload creates one column per configured name and fills only the cells whose header it
 * recognises, so other columns stay empty.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
namespace jalrero.OrderSaleCount.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        /// <summary>
        /// ToolCode工具码
        /// </summary>
        public string ToolCode { get; set; }
        /// <summary>
        /// 获取所有导出的字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // "1=1" is a condition that always holds, so the order by clause can follow it in the
            // where fragment; fields come back sorted by sortIndex.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex", new object[0]);
        }

        /// <summary>
        /// 保存导出字段
        /// </summary>
        /// <param name="hiddenFieldList">未选择字段集合</param>
        /// <param name="choosedFieldList">选择字段集合</param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField field = null;
            // Both lists are read without a null check, so callers must pass empty lists rather
            // than null.
            if (hiddenFieldList.Count > 0)
            {
                foreach (var hiddenField in hiddenFieldList)
                {
                    // Each field is reloaded by its Id and only its sort index and export flag are
                    // changed, so other stored values are kept instead of those on the passed
                    // objects.
                    field = Session.GetEntityByKey<Bill_exportField>(hiddenField.Id);
                    // Hidden fields get sort index 0 and are marked as not exportable.
                    field.Sortindex = 0;
                    field.Canexport = false;
                    Session.UpdateByKey<Bill_exportField>(field);
                }
            }
            if (choosedFieldList.Count > 0)
            {
                foreach (var choosedField in choosedFieldList)
                {
                    field = Session.GetEntityByKey<Bill_exportField>(choosedField.Id);
                    // The sort index is the field's one-based position in the chosen list, so the
                    // third entry gets 3. IndexOf returns the first match, so an object listed
                    // twice gets its first position both times.
                    field.Sortindex = choosedFieldList.IndexOf(choosedField) + 1;
                    field.Canexport = true;
                    Session.UpdateByKey<Bill_exportField>(field);
                }
            }
        }

        /// <summary>
        /// 获取要导出数据的表
        /// </summary>
        /// <param name="searchType">检索条件</param>
        /// <param name="data">具体检索对象</param>
        /// <returns>返回DataTable</returns>
        public DataTable GetExportOrderTable(int searchType, object data)
        {
            var gridCode = string.Empty;
            // searchType 0 to 5 each select a fixed report's grid code; any other value, including
            // a negative one, falls to the default code XSPH.
            switch (searchType)
            {
                case 0:
                    gridCode = "gridCode = 'XSETJ'";
                    break;
                case 1:
                    gridCode = "gridCode = 'YFTJ'";
                    break;
                case 2:
                    gridCode = "gridCode = 'KDTJ'";
                    break;
                case 3:
                    gridCode = "gridCode = 'FFTJ'";
                    break;
                case 4:
                    gridCode = "gridCode = 'QYTJ'";
                    break;
                case 5:
                    gridCode = "gridCode = 'LRTJ'";
                    break;
                default:
                    gridCode = "gridCode = 'XSPH'";
                    break;
            }
            // Appending the order by clause makes the exported columns follow sortIndex.
            gridCode += " order by sortIndex";
            var billGridColummnList = Session.GetEntityListByWhere<Bill_gridColumn>(gridCode, new object[0]);
            // With no configured columns the method returns null, not an empty table.
            if (billGridColummnList.Count <= 0)
            {
                return null;
            }
            // This switch must stay paired with the first. Each searchType selects one row type.
            // If data is not a list of that type, the as cast yields null, and the foreach in the
            // chosen overload then throws NullReferenceException.
            switch (searchType)
            {
                case 0:
                    return GetExportTable(billGridColummnList, data as IList<ScalesStatisticsData>);
                case 1:
                    return GetExportTable(billGridColummnList, data as IList<ExpressStatisticsData>);
                case 2:
                    return GetExportTable(billGridColummnList, data as IList<ExpressCountData>);
                case 3:
                    return GetExportTable(billGridColummnList, data as IList<orderPayData>);
                case 4:
                    return GetExportTable(billGridColummnList, data as IList<DistrictStatisticsData>);
                case 5:
                    return GetExportTable(billGridColummnList, data as IList<ProductProfitData>);
                default:
                    return GetExportTable(billGridColummnList, data as IList<ProductScalesSortData>);
            }

        }

        /// <summary>
        /// 销售额统计导出表
        /// </summary>
        /// <param name="billGridColummnList"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataTable GetExportTable(IList<Bill_gridColumn> billGridColummnList, IList<ScalesStatisticsData> data)
        {
            // Each stored column name becomes a header verbatim. Columns.Add with only a name
            // creates a string column, and a repeated name throws DuplicateNameException.
            var resultDataTabe = new DataTable();
            foreach (var temp in billGridColummnList)
            {
                resultDataTabe.Columns.Add(temp.Columnname);
            }
            foreach (var statDate in data)
            {
                var newRow = resultDataTabe.NewRow();
                // The loop walks the table's columns, not the row's fields, so a configured column
                // with an unrecognised name stays DBNull in every row.
                foreach (DataColumn temp in resultDataTabe.Columns)
                {
                    switch (temp.ColumnName)
                    {
                        // Matching is by exact header text, so a stored name that differs even in
                        // spacing from 下单时间, 订单数 or 销售额 leaves that column empty.
                        case "下单时间":
                            newRow["下单时间"] = statDate.SearchTime;
                            break;
                        case "订单数":
                            newRow["订单数"] = statDate.OrderCount;
                            break;
                        case "销售额":
                            newRow["销售额"] = statDate.OrderAmount;
                            break;
                        default:
                            break;
                    }
                }
                // Each data entry yields one table row; an empty list gives a table with headers
                // only.
                resultDataTabe.Rows.Add(newRow);
            }
            return resultDataTabe;
        }

        /// <summary>
        /// 快递统计导出表
        /// </summary>
        /// <param name="billGridColummnList"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataTable GetExportTable(IList<Bill_gridColumn> billGridColummnList, IList<ExpressStatisticsData> data)
        {
            // Builds the table in the same way as the sales table, adding the freight cost,
            // freight total and freight profit columns.
            var resultDataTabe = new DataTable();
            foreach (var temp in billGridColummnList)
            {
                resultDataTabe.Columns.Add(temp.Columnname);
            }
            foreach (var statDate in data)
            {
                var newRow = resultDataTabe.NewRow();
                // Only headers named in the switch are filled; any other configured header stays
                // DBNull.
                foreach (DataColumn temp in resultDataTabe.Columns)
                {
                    switch (temp.ColumnName)
                    {
                        case "下单时间":
                            newRow["下单时间"] = statDate.SearchTime;
                            break;
                        case "订单数":
                            newRow["订单数"] = statDate.OrderCount;
                            break;
                        case "运费成本":
                            newRow["运费成本"] = statDate.ExpressFee;
                            break;
                        case "运费总额":
                            newRow["运费总额"] = statDate.ExpressAmount;
                            break;
                        case "运费利润":
                            newRow["运费利润"] = statDate.ExpressProfit;
                            break;
                        default:
                            break;
                    }
                }
                resultDataTabe.Rows.Add(newRow);
            }
            return resultDataTabe;
        }

        /// <summary>
        /// 快递单数统计导出表
        /// </summary>
        /// <param name="billGridColummnList"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataTable GetExportTable(IList<Bill_gridColumn> billGridColummnList, IList<ExpressCountData> data)
        {
            // Builds the table in the same way for courier companies, filling the order count and
            // waybill count per company.
            var resultDataTabe = new DataTable();
            foreach (var temp in billGridColummnList)
            {
                resultDataTabe.Columns.Add(temp.Columnname);
            }
            foreach (var statDate in data)
            {
                var newRow = resultDataTabe.NewRow();
                foreach (DataColumn temp in resultDataTabe.Columns)
                {
                    switch (temp.ColumnName)
                    {
                        case "快递公司":
                            newRow["快递公司"] = statDate.ExpressCompany;
                            break;
                        case "订单数":
                            newRow["订单数"] = statDate.OrderCount;
                            break;
                        case "快递单数":
                            newRow["快递单数"] = statDate.ExpressCount;
                            break;
                        default:
                            break;
                    }
                }
                resultDataTabe.Rows.Add(newRow);
            }
            return resultDataTabe;
        }

        /// <summary>
        /// 付款状态统计导出表
        /// </summary>
        /// <param name="billGridColummnList"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataTable GetExportTable(IList<Bill_gridColumn> billGridColummnList, IList<orderPayData> data)
        {
            var resultDataTabe = new DataTable();
            foreach (var temp in billGridColummnList)
            {
                resultDataTabe.Columns.Add(temp.Columnname);
            }
            // One row is produced per pay status entry, in the order the list supplies them.
            foreach (var statDate in data)
            {
                var newRow = resultDataTabe.NewRow();
                foreach (DataColumn temp in resultDataTabe.Columns)
                {
                    switch (temp.ColumnName)
                    {
                        case "付款状态":
                            // The numeric pay status is turned into display text by
                            // GetorderPayStatus before it is stored, so this column holds words
                            // rather than the code.
                            newRow["付款状态"] =
                                 GetorderPayStatus.GetorderpayStatus(statDate.PayStatus);
                            break;
                        case "订单数":
                            newRow["订单数"] = statDate.orderCount;
                            break;
                        case "比例":
                            // The proportion is stored exactly as supplied; no percentage is
                            // computed here.
                            newRow["比例"] = statDate.OrderProportion;
                            break;
                        default:
                            break;
                    }
                }
                resultDataTabe.Rows.Add(newRow);
            }
            return resultDataTabe;
        }

        /// <summary>
        /// 拍单客户分布信息统计导出表
        /// </summary>
        /// <param name="billGridColummnList"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataTable GetExportTable(IList<Bill_gridColumn> billGridColummnList, IList<DistrictStatisticsData> data)
        {
            // Builds the customer distribution table in the same header-matching way, filling the
            // region name and proportion.
            var resultDataTabe = new DataTable();
            foreach (var temp in billGridColummnList)
            {
                resultDataTabe.Columns.Add(temp.Columnname);
            }
            foreach (var statDate in data)
            {
                var newRow = resultDataTabe.NewRow();
                foreach (DataColumn temp in resultDataTabe.Columns)
                {
                    switch (temp.ColumnName)
                    {
                        case "区域名称":
                            newRow["区域名称"] = statDate.DistrictName;
                            break;
                        case "订单数":
                            // The 订单数 column in this report is filled from BuyerCount, not from an
                            // order count.
                            newRow["订单数"] = statDate.BuyerCount;
                            break;
                        case "比例":
                            newRow["比例"] = statDate.DistrictProportion;
                            break;
                        default:
                            break;
                    }
                }
                resultDataTabe.Rows.Add(newRow);
            }
            return resultDataTabe;
        }

        /// <summary>
        /// 商品成本毛利统计导出表
        /// </summary>
        /// <param name="billGridColummnList"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataTable GetExportTable(IList<Bill_gridColumn> billGridColummnList, IList<ProductProfitData> data)
        {
            // Unlike the other overloads, this one cleans the header names before creating
            // columns.
            var resultDataTabe = new DataTable();
            foreach (var temp in billGridColummnList)
            {
                // Headers carrying the editable hint are cut at their first "(" so that, for
                // example, "成本(双击可编辑)" becomes "成本" and matches the switch below. The cut also
                // rewrites Columnname on the loaded entity itself.
                if (temp.Columnname.Contains("(双击可编辑)"))
                {
                    temp.Columnname = temp.Columnname.Substring(0, temp.Columnname.IndexOf("("));
                }
                // Any column whose name contains 图片 is left out of the table, so no cell is
                // written for it.
                if (temp.Columnname.Contains("图片"))
                {
                    continue;
                }
                resultDataTabe.Columns.Add(temp.Columnname);
            }
            foreach (var statDate in data)
            {
                var newRow = resultDataTabe.NewRow();
                // Nine headers are recognised here, from product name through total cost; cost and
                // profit figures are copied, not recalculated.
                foreach (DataColumn temp in resultDataTabe.Columns)
                {
                    switch (temp.ColumnName)
                    {
                        case "商品名称":
                            newRow["商品名称"] = statDate.ProductName;
                            break;
                        case "网店":
                            newRow["网店"] = statDate.ShopName;
                            break;
                        case "商家编码":
                            newRow["商家编码"] = statDate.ProductOuter;
                            break;
                        case "数量":
                            newRow["数量"] = statDate.ProductCount;
                            break;
                        case "价格":
                            newRow["价格"] = statDate.ProductPrice;
                            break;
                        case "成本":
                            newRow["成本"] = statDate.ProductCost;
                            break;
                        case "总额":
                            newRow["总额"] = statDate.ProductAmount;
                            break;
                        case "利润":
                            newRow["利润"] = statDate.ProductProfit;
                            break;
                        case "成本总额":
                            newRow["成本总额"] = statDate.ProductCostAmount;
                            break;
                        default:
                            break;
                    }
                }
                resultDataTabe.Rows.Add(newRow);
            }
            return resultDataTabe;
        }

        /// <summary>
        /// 商品销售占比排行榜导出表
        /// </summary>
        /// <param name="billGridColummnList"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataTable GetExportTable(IList<Bill_gridColumn> billGridColummnList, IList<ProductScalesSortData> data)
        {
            // Builds the ranking table in the same header-matching way, filling rank, product
            // name, quantity and proportion.
            var resultDataTabe = new DataTable();
            foreach (var temp in billGridColummnList)
            {
                resultDataTabe.Columns.Add(temp.Columnname);
            }
            foreach (var statDate in data)
            {
                var newRow = resultDataTabe.NewRow();
                foreach (DataColumn temp in resultDataTabe.Columns)
                {
                    switch (temp.ColumnName)
                    {
                        case "排名":
                            // ProductRank is copied as supplied; rows keep the order of the input
                            // list and are not re-sorted here.
                            newRow["排名"] = statDate.ProductRank;
                            break;
                        case "商品名称":
                            newRow["商品名称"] = statDate.ProductName;
                            break;
                        case "商品数量":
                            newRow["商品数量"] = statDate.ProductCount;
                            break;
                        case "比例":
                            newRow["比例"] = statDate.ProductProportion;
                            break;
                        default:
                            break;
                    }
                }
                resultDataTabe.Rows.Add(newRow);
            }
            return resultDataTabe;
        }
        /// <summary>
        /// 获取物流类型
        /// </summary>
        /// <param name="typeCode">物流类型标识</param>
        /// <returns></returns>
        private string GetShipingTypeByCode(int typeCode)
        {
            // Shipping type codes 0 to 4 map to fixed display text, and any other code gives an
            // empty string.
            switch (typeCode)
            {
                case 0:
                    return "无需物流";
                case 1:
                    return "卖家包邮";
                case 2:
                    return "平邮";
                case 3:
                    return "快递";
                case 4:
                    return "EMS";
                default:
                    return "";
            }
        }
    }
}
