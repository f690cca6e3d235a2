/*
 * Records printed waybills as bill_printInfo rows and reads them back for the print history.
 * Insert turns each PrintInfoSaveEntity into a Bill_printInfo through
 * GetPrintInfoList(printSaveList), which resolves shop and printing-account ids and packs the
 * order's products into JSON. It then writes the whole batch in one transaction. The queries share
 * GetSqlWhere, so GetPrintInfoListCount and the paged GetPrintInfoList filter the same rows. Every
 * method gets its Session from GetSession(sysId), and errors are logged and turned into empty or
 * default results instead of being thrown.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.PrintInfo.IDao;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Newtonsoft.Json;

namespace Jalrero.OrderCommon.PrintInfo.Dao
{
    /// <summary>
    /// 打印信息Dao处理
    /// </summary>
    public class PrintInfoDao : PrintInfoCommonBaseDao, IPrintInfoDao
    {
        /// <summary>
        /// Static, so one lock is shared by every PrintInfoDao in the process and batch inserts run
        /// one at a time.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// 保存打印信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="printSaveList"></param>
        public void Insert(int sysId, IList<PrintInfoSaveEntity> printSaveList)
        {
            // With no session for sysId the call does nothing.
            Session session = GetSession(sysId);
            if (session != null)
            {
                //保存打印信息处理
                try
                {
                    //拆分打印信息数据
                    IList<Bill_printInfo> printInfoList = GetPrintInfoList(printSaveList);
                    // An empty batch opens no transaction and takes no lock.
                    if (printInfoList != null && printInfoList.Count > 0)
                    {
                        //apollo 3157 开启事务
                        lock (_lock)
                        {
                            // The batch is all-or-nothing: a failure during insert or commit is
                            // logged and rolled back, and the exception does not reach the caller.
                            try
                            {
                                session.BeginTransaction();
                                session.InsertList<Bill_printInfo>(printInfoList);
                                session.Commit();
                            }
                            catch
                            {
                                Log.WriteLog("保存打印信息报错,插入数据库失败!");
                                session.Rollback();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached mainly when building the rows fails, for example on a null
                    // BillOrder. Nothing has been written at that point.
                    Log.WriteLog("保存打印信息报错，原因是：" + ex);
                }
            }
        }
        /// <summary>
        /// 构造打印信息保存数据
        /// </summary>
        /// <param name="printSaveList"></param>
        /// <returns></returns>
        public IList<Bill_printInfo> GetPrintInfoList(IList<PrintInfoSaveEntity> printSaveList)
        {
            // Returns one row per input, in input order. A null or empty input gives an empty
            // list, which Insert treats as nothing to save.
            IList<Bill_printInfo> printInfoList = new List<Bill_printInfo>();
            if (printSaveList != null && printSaveList.Count > 0)
            {
                foreach (PrintInfoSaveEntity printSave in printSaveList)
                {
                    Bill_printInfo printInfo = new Bill_printInfo();
                    printInfo.ShopId = printSave.BillOrder.Shopid;

                    /*06-15 获取店铺mallId  */
                    Sys_shop shop = ToolServer.ShopData.GetShopById(printSave.BillOrder.Shopid);
                    // MallId takes the shop's UserId, falling back to its Appkey when UserId
                    // converts to 0. When no shop is found, MallId is left unset.
                    if (shop != null)
                    {
                        if (DataConvert.ToInt(shop.UserId) == 0)
                        {
                            printInfo.MallId = DataConvert.ToInt(shop.Appkey);
                        }
                        else
                        {
                            printInfo.MallId = DataConvert.ToInt(shop.UserId);
                        }
                    }
                    int sysId = 0;
                    string companyUserId = string.Empty;
                    // The printing account is looked up in stages, starting with PrintedShopId as
                    // a shop id and then as the Appkey of a Sysid 50 shop. Only when no shop
                    // matches is the share record for the waybill number consulted. If that also
                    // finds nothing, PrintSysId stays 0 and UserId stays empty.
                    Sys_shop printedShopInfo = ToolServer.ShopData.GetShopById(printSave.BillOrder.PrintedShopId);
                    if (printedShopInfo == null)
                        printedShopInfo = ToolServer.ShopData.GetShopsBySys(50).FirstOrDefault(p => p.Appkey == DataConvert.ToString(printSave.BillOrder.PrintedShopId));

                    if (printedShopInfo == null)
                    {
                        printedShopInfo = ToolServer.ShopData.GetShops().Select(a => a.Sysid != 50).FirstOrDefault(p => p.UserId == DataConvert.ToLong(printSave.BillOrder.PrintedShopId));
                    }
                    if (printedShopInfo == null)
                    {
                        DZMDShareInfo share = GetResponse.GetShareByWaybillCode(printSave.BillOrder.Logisticsno);
                        if (share != null)
                        {
                            sysId = share.SysId;
                            companyUserId = share.Mallid;
                        }
                    }
                    else
                    {
                        sysId = printedShopInfo.Sysid;
                        // taobao处理 begin
                        if (sysId == 50)
                        {
                            companyUserId = printedShopInfo.Appkey;//mallId
                        }
                        else
                        {
                            companyUserId = DataConvert.ToString(printedShopInfo.UserId);
                        }
                        // taobao处理 end
                    }
                    printInfo.PrintSysId = sysId;
                    printInfo.UserId = companyUserId;

                    // BatchNumber is the batch time text with dashes, colons and spaces removed,
                    // so text shaped like yyyy-MM-dd HH:mm:ss becomes yyyyMMddHHmmss. PrintTime
                    // below parses the same value as a date.
                    printInfo.BatchNumber = DataConvert.ToString(printSave.BillOrder.PrintBatchTime).Replace("-", "").Replace(":", "").Replace(" ", "");
                    printInfo.SerialNumber = DataConvert.ToString(printSave.BillOrder.PrintPageIndex);
                    printInfo.OrderCode = printSave.BillOrder.Ordercode;
                    printInfo.LogisticsNo = printSave.BillOrder.Logisticsno;
                    printInfo.ReceiverName = printSave.BillOrder.Receivername;
                    // The mobile number is preferred, and the landline is used only when the
                    // mobile is null or empty.
                    printInfo.ReceiverPhone = string.IsNullOrEmpty(printSave.BillOrder.Receivermobile) ? printSave.BillOrder.Receiverphone : printSave.BillOrder.Receivermobile;
                    printInfo.ReceiverDistrict = printSave.BillOrder.Receiverdistrict;
                    printInfo.ReceiverStreetAddress = printSave.BillOrder.Receiverstreetaddress;
                    printInfo.ProductName = printSave.BillOrder.Productname;//汇总产品名称 shortTitle +productSellPropertys
                    printInfo.ProductSellPropertys = printSave.BillOrder.ProductSellPropertys;
                    printInfo.EncryptReceiverName = printSave.BillOrder.EncryptReceiverName;//暂未用到
                    printInfo.EncryptReceiverPhone = printSave.BillOrder.EncryptReceiverPhone;//暂未用到
                    printInfo.EncryptReceiverAddress = printSave.BillOrder.EncryptReceiverAddress;//暂未用到
                    printInfo.LogisticsCompanyId = printSave.BillOrder.Logisticscompanyid;
                    printInfo.LogisticsCompany = printSave.BillOrder.Logisticscompany;
                    printInfo.PrintTool = printSave.PrintTool;//暂未用到(用来判断 是网点打印还是电子面单,) 值：网络打印 自动打印  插件打印
                    printInfo.Source = printSave.Source;//暂未用到(用来判断 是从订单发货还是面单管理进行打印,) 值：订单发货 面单管理
                    printInfo.Width = printSave.Width;//暂未用到(用来记录 电子面单的面单尺寸宽度,)
                    printInfo.Height = printSave.Height;//暂未用到(用来记录 电子面单的面单尺寸高度度,)
                    printInfo.PrintTime = DataConvert.ToDateTime(printSave.BillOrder.PrintBatchTime);
                    //商品信息
                    printInfo.PrintData = printSave.PrintData;
                    //APOLLO 2817 订单打印保留商品信息
                    if (printSave.BillProductList != null && printSave.BillProductList.Count > 0)
                    {
                        //选取 订单打印分割页面商品数据展示内容 仿淘宝
                        List<ProductInfo> productList = new List<ProductInfo>();
                        // Only the listed product fields are copied into ProductInfo, and the list
                        // is stored as one JSON array string. With no products, ProductInfo is
                        // left unset.
                        foreach (Bill_product product in printSave.BillProductList)
                        {
                            ProductInfo newProduct = new ProductInfo();
                            newProduct.productSellProperty = product.Productsellproperty;
                            newProduct.nums = product.Nums;
                            newProduct.price = product.Price;
                            newProduct.weight = product.Weight;
                            newProduct.shortTitle = product.Shorttitle;
                            newProduct.outerCode = product.Outercode;
                            newProduct.productOnlineKey = product.Productonlinekey;
                            newProduct.skuOnlineKey = product.Skuonlinekey;
                            newProduct.skuOuterCode = product.Skuoutercode;
                            productList.Add(newProduct);
                        }
                        printInfo.ProductInfo = JsonConvert.SerializeObject(productList);
                    }
                    printInfoList.Add(printInfo);
                }
            }
            return printInfoList;
        }
        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a value like O'Neil inside its quoted literal as
            // O''Neil. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 根据条件获取打印信息的sqlWhere语句
        /// </summary>
        /// <param name="printInfoEntity"></param>
        /// <returns></returns>
        public string GetSqlWhere(PrintInfoEntity printInfoEntity)
        {
            // Builds the condition text without the WHERE keyword. Each clause ends with " and",
            // and the last one is cut off at the end.
            String sqlCondition = string.Empty;
            try
            {
                if (printInfoEntity != null)
                {
                    // A ShopId of -1, or a text field equal to "-1", means no filter. Only the
                    // exact "-1" is skipped, so a null PrintTool, Source or LogisticsCompanyId
                    // still adds a clause that compares the column to an empty string.
                    if (printInfoEntity.ShopId != -1)
                    {
                        sqlCondition += " shopId='" + printInfoEntity.ShopId + "' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.OrderCode))
                    {
                        // Order code, waybill number, receiver name and phone match anywhere in
                        // the column through like '%…%', while the batch number must match
                        // exactly.
                        sqlCondition += " orderCode like '%" + EscapeSql(printInfoEntity.OrderCode) + "%' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.LogisticsNo))
                    {
                        sqlCondition += " logisticsNo like '%" + EscapeSql(printInfoEntity.LogisticsNo) + "%' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.ReceiverName))
                    {
                        sqlCondition += " receiverName like '%" + EscapeSql(printInfoEntity.ReceiverName) + "%' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.ReceiverPhone))
                    {
                        sqlCondition += " receiverPhone like '%" + EscapeSql(printInfoEntity.ReceiverPhone) + "%' and";
                    }
                    if (printInfoEntity.PrintTool != "-1")
                    {
                        sqlCondition += " printTool='" + EscapeSql(printInfoEntity.PrintTool) + "' and";
                    }
                    if (printInfoEntity.Source != "-1")
                    {
                        sqlCondition += " source='" + EscapeSql(printInfoEntity.Source) + "' and";
                    }
                    if (printInfoEntity.LogisticsCompanyId != "-1")
                    {
                        sqlCondition += " logisticsCompanyId='" + EscapeSql(printInfoEntity.LogisticsCompanyId) + "' and";
                    }
                    if (!string.IsNullOrEmpty(printInfoEntity.BatchNumber))
                    {
                        sqlCondition += " batchNumber='" + EscapeSql(printInfoEntity.BatchNumber) + "' and";
                    }
                    // The time range applies only when both ends are non-blank, and between
                    // includes both ends. Both values are trimmed here, so they are expected to be
                    // non-null.
                    if ((!string.IsNullOrEmpty(printInfoEntity.StartPrintTime.Trim())) && (!string.IsNullOrEmpty(printInfoEntity.EndPrintTime.Trim())))
                    {
                        sqlCondition += " printTime between '" + EscapeSql(printInfoEntity.StartPrintTime) + "' and '" + EscapeSql(printInfoEntity.EndPrintTime) + "' and";
                    }
                }
                else
                {
                    // With no entity at all, the query is limited to rows printed after the date
                    // one month before TaobaoTime.
                    sqlCondition += " printTime >'" + ToolServer.Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd") + "'";
                }
                // Example: ShopId 3 and OrderCode "A1" give " shopId='3' and orderCode like '%A1%'
                // and", which is cut at its last "and" to " shopId='3' and orderCode like '%A1%'
                // ". When nothing was added the string stays empty, and callers then omit WHERE.
                if (sqlCondition.LastIndexOf("and") > -1)
                {
                    sqlCondition = sqlCondition.Substring(0, sqlCondition.LastIndexOf("and"));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取查询条件失败，原因：" + ex);
            }
            // If building fails, the exception is logged and the text built up to that point is
            // returned.
            return sqlCondition;
        }
        /// <summary>
        /// 获取打印信息的数量
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public int GetPrintInfoListCount(int sysId, PrintInfoEntity printInfoEntity)
        {
            // Uses the same condition as the paged query, so the total matches the pages. Returns
            // 0 when there is no session or an error occurs.
            int count = 0;
            try
            {
                string sqlCondition = GetSqlWhere(printInfoEntity);
                string countQuerySql = "SELECT COUNT(id) FROM bill_printInfo ";
                if (!string.IsNullOrEmpty(sqlCondition))
                {
                    countQuerySql = countQuerySql + " where " + sqlCondition;
                }
                Session session = GetSession(sysId);
                if (session != null)
                {
                    count = session.ExecuteScalarToInt(countQuerySql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取打印信息的数量报错，原因：" + ex);
            }
            return count;
        }
        /// <summary>
        /// 获取打印信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="printInfoEntity"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<Bill_printInfo> GetPrintInfoList(int sysId, PrintInfoEntity printInfoEntity, int pageNum, int pageSize)
        {
            IList<Bill_printInfo> printInfoList = new List<Bill_printInfo>();
            try
            {
                // Rows are sorted with the newest print first, and paging by pageNum and pageSize
                // is left to Session.GetDataTable. With no session or on an error, an empty list
                // is returned.
                string sql = "select * from bill_printInfo";
                string sqlCondition = GetSqlWhere(printInfoEntity);
                if (!string.IsNullOrEmpty(sqlCondition))
                {
                    sql = sql + " where " + sqlCondition;
                }
                Session session = GetSession(sysId);
                if (session != null)
                {
                    printInfoList = Bill_printInfo.TransDataTableToEntityList(session.GetDataTable(sql + " order by printTime desc", null, pageNum, pageSize));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取打印信息报错，原因是：" + ex);
            }
            return printInfoList;
        }
        /// <summary>
        /// 通过订单编号返回打印信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_printInfo GetPrintInfoByOrderCode(int sysId, string orderCode)
        {
            // Starts as an empty entity, so a missing session or a failed query yields a blank
            // Bill_printInfo instead of null. Otherwise the most recent print for the exact order
            // code is returned.
            Bill_printInfo printInfo = new Bill_printInfo();
            try
            {
                Session session = GetSession(sysId);
                if (session != null)
                {
                    printInfo = session.GetFristEntityByWhere<Bill_printInfo>(" orderCode='" + EscapeSql(orderCode) + "' order by printtime desc ", null, true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("通过订单编号查找最新的一条打印信息报错，原因是：" + ex);
            }
            return printInfo;
        }


        /// <summary>
        /// 判断sqlite运行环境
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public bool CheckSqliteEnvironment(int sysId)
        {
            // Runs a trivial count to see whether SQLite can be used. Only an exception whose
            // message mentions SQLite.Interop.dll gives false, so any other failure, including a
            // missing session, still returns true.
            try
            {
                ((Session)GetSession(sysId)).ExecuteNonQuery("select count(*) from  bill_printInfo ");
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("SQLite.Interop.dll"))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 通过订单编号查询打印数据日志列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderocde">订单编号</param>
        /// <returns></returns>
        public IList<Bill_printInfo> GetListEntityByOrderCode(int sysId, string orderocde)
        {
            try
            {
                // Matches orderCode exactly, with no ordering. A null session or a query error is
                // caught and yields an empty list.
                return GetSession(sysId).GetEntityListByWhere<Bill_printInfo>("orderCode='" + EscapeSql(orderocde) + "'", null);
            }
            catch (Exception ex)
            {
                Log.WriteLog("根据订单号查询打印日志数据失败!" + ex.Message);
            }
            return new List<Bill_printInfo>();
        }
    }
}
