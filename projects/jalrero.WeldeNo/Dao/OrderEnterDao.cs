/*
 * Stores and reads order-import data: orders and their product lines, a product catalog, and a
 * table that maps canonical import fields to lists of accepted column headers. Imported orders
 * arrive as two dictionaries that share the same keys. InsertBillOrderAndProduct replaces any
 * stored order with the same order code, inserts the new order, then stamps its generated id onto
 * the product lines before inserting them. Catalog products are searched, loaded by id, saved as a
 * mix of inserts and updates, and edited one field at a time; price and quantity edits recompute
 * the stored payment. ResetFieldUpOn empties and rebuilds the header-mapping table, and every
 * database call goes through Session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;
using jalrero.WeldeNo.DbEntity;
using System.Data;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using jalrero.Tool;

namespace jalrero.WeldeNo.Dao
{
    /// <summary>
    /// Methods with a catch log the error and return an empty or default result, except
    /// InsertBillOrderAndProduct, which logs and rethrows; methods without a catch let errors reach
    /// the caller.
    /// </summary>
    public class OrderEnterDao : CommonBaseDao, IOrderEnterDao
    {
        /// <summary>
        /// Inserts the order rows exactly as given, with no check for an existing order code; the
        /// replace-by-code logic lives only in InsertBillOrderAndProduct.
        /// </summary>
        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            Session.InsertList<Bill_order>(orderList);
        }

        /// <summary>
        /// Inserts product lines as given; in the import path each line's Bill_order_id has already
        /// been set to its new order's id before this call.
        /// </summary>
        public void InsertBillOrderProduct(IList<Bill_orderProduct> orderproductList)
        {
            Session.InsertList<Bill_orderProduct>(orderproductList);
        }

        /// <summary>
        /// 根据条件获取已有商品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public System.Data.DataTable getDataTableFromProduct(string code)
        {
            DataTable dtPro = new DataTable();
            try
            {
                if (!string.IsNullOrEmpty(code))
                {
                    // The same argument fills both {0} slots and is wrapped in %, so it matches
                    // anywhere in the name or the outer code; for code "ab" the pattern is "%ab%",
                    // which matches both "cab" and "abc".
                    dtPro = Session.GetDataTable<Bill_product>("productname like {0} or outercode like {0} order by productname", "%" + code + "%");
                }
                else {
                    // A null or empty search text lists every product, sorted by name like the
                    // filtered case.
                    dtPro = Session.GetDataTable<Bill_product>("1=1 order by productname");
                }
            }
            catch (Exception e)
            {
                // On failure the caller still gets a DataTable, but it is the empty one created
                // above with no columns, never null.
                Log.WriteLog("获取已有商品报错，原因:" + e.ToString());
            }
            return dtPro;
        }
        /// <summary>
        /// 根据ID加载已选商品数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public System.Data.DataTable getDataTableFromProductById(IList<int> id)
        {
            DataTable dtPro = new DataTable();
            try
            {
                string strId = "";
                // For ids 3 and 7 the loop builds "'3','7',"; TrimEnd then drops the final comma,
                // so the filter reads ID in ('3','7') with each id quoted as a text literal.
                for (int i = 0; i < id.Count; i++)
                {
                    strId += "\'" + id[i].ToString() + "\',";
                }
                dtPro = Session.GetDataTable<Bill_product>(" ID in (" + strId.TrimEnd(',') + ")");
            }
            catch (Exception e)
            {
                Log.WriteLog("获取已选择商品报错，原因:" + e.ToString());
            }
            return dtPro;
        }
        public IList<Bill_product> getListFromProduct()
        {
            // Loads the whole product table as entities, with no filter or ordering.
            return Session.GetAllEntity<Bill_product>();
        }

        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
            // Collects only the new products for one batch insert; existing products are updated
            // one by one inside the loop.
            IList<Bill_product> list = new List<Bill_product>();
            try
            {
                for (int i = 0; i < productList.Count; i++)
                {
                    // An Id of 0 marks a product not yet stored; any other value is treated as an
                    // existing row and overwritten by ID.
                    if (productList[i].Id == 0)
                    {
                        list.Add(productList[i]);
                    }
                    else
                    {
                        Session.UpdateByWhere<Bill_product>(productList[i], " ID={0}", productList[i].Id);
                    }
                }
                // The result is what Session.InsertList returns for the new products, so updated
                // products are not in it; when every input already has an id, the result is empty.
                list = Session.InsertList<Bill_product>(list);
            }
            catch (Exception e)
            {
                // Errors are logged, not thrown, and the caller then receives the list variable as
                // it stood when the failure happened.
                Log.WriteLog("编辑商品信息失败，原因:" + e.ToString());
            }
            return list;
        }

        public Bill_product getBillProductById(int id)
        {
            // Returns the first product whose id matches; the id is passed as an argument rather
            // than spliced into the filter text.
            return Session.GetFristEntityByWhere<Bill_product>("id={0}", id);
        }

        public void delBillOrderByOrderCode(string orderCode)
        {
            // Removes every order row with this order code; the import removes that order's
            // product lines first, through the int overload.
            Session.DeleteByWhere<Bill_order>("orderCode = {0}", orderCode);

            Log.WriteLog("删除订单(orderEnterDao):" + orderCode);
        }

        /// <summary>
        /// Despite the shared name, this overload deletes product lines in bill_orderProduct by
        /// their order id and leaves the order row in place.
        /// </summary>
        public void delBillOrderByOrderCode(int orderid)
        {
            Session.DeleteByWhere<Bill_orderProduct>("bill_order_id = {0}", orderid);
        }

        public Bill_order getOrderByOrderCode(string orderCode)
        {
            try {
                return Session.GetFristEntityByWhere<Bill_order>("orderCode = {0}", orderCode);
            }
            catch (Exception e)
            {
                // A lookup error is logged with the code and message, and the method returns null,
                // which the import treats the same as having no existing order.
                Log.WriteLog("查询失败" + orderCode + ";" + e.Message);
            }
            return null;
        }

        public void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            try {
                // Each key ties an order in billOrderDic to its product lines under the same key
                // in billProductDic; a key missing from the second dictionary yields an order with
                // no lines.
                foreach (string tid in billOrderDic.Keys)
                {
                    // Orders with a null or empty order code are skipped, together with their
                    // product lines.
                    if (!string.IsNullOrEmpty(billOrderDic[tid].Ordercode))
                    {
                        //删除重复订单订单
                        Bill_order oldOrder = getOrderByOrderCode(billOrderDic[tid].Ordercode);
                        // Example: importing code "A100" while an order "A100" with Id 5 is stored
                        // deletes the lines with bill_order_id 5, then the old order row, then
                        // inserts the new order.
                        if (oldOrder != null)
                        {
                            // Product lines go first, using the old order's id, and the order row
                            // follows by code, so the replaced order leaves no lines behind under
                            // its old id.
                            delBillOrderByOrderCode(oldOrder.Id);
                            delBillOrderByOrderCode(billOrderDic[tid].Ordercode);
                        }
                        // The new order's database id is needed next, because product lines refer
                        // to their order only through Bill_order_id.
                        int orderId = InsertSingleBillOrder(billOrderDic[tid]);

                        if (billProductDic.ContainsKey(tid))
                        {
                            foreach (var bp in billProductDic[tid])
                            {
                                // Continuing the example, if the new order is stored with Id 9,
                                // every line under this key gets Bill_order_id 9 before the batch
                                // insert.
                                bp.Bill_order_id = orderId;
                            }
                            //插入宝贝
                            InsertBillOrderProduct(billProductDic[tid]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception; the bare throw then rethrows the same exception with
                // its stack, and orders already written for earlier keys are not undone here.
                Log.WriteLog("导入失败!原因:" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// 插入单个订单
        /// </summary>
        /// <param name="order"></param>
        public int InsertSingleBillOrder(Bill_order order)
        {
           // Relies on Session.Insert returning the stored entity with its generated Id filled in;
           // that Id becomes the Bill_order_id of the order's product lines.
           return Session.Insert<Bill_order>(order).Id;
        }
        /// <summary>
        /// 删除已选择商品
        /// </summary>
        /// <param name="productName"></param>
        public void DeleteBillProduct(string productName)
        {
            // Matches the exact product name, so all catalog rows that share the name are removed
            // at once.
            Session.DeleteByWhere<Bill_product>("productname={0}", productName);
        }

        /// <summary>
        /// Rebuilds bill_fieldUpOn, where each row pairs a canonical field name in isvfield with a
        /// comma-separated list of header texts in cusfield that are accepted for it.
        /// </summary>
        public bool ResetFieldUpOn()
        {
            try
            {
                //先清空原有字段
                string isvFieldexceptStr = "delete from bill_fieldUpOn";
                // The delete runs through ExecuteScalarToInt and its result is ignored; because
                // the table is emptied first, each count check below finds zero and every insert
                // runs, leaving one row per canonical name.
                Session.ExecuteScalarToInt(isvFieldexceptStr);

                //添加订单编号字段
                string isvFieldNameCount1 = "select count(*) from bill_fieldUpOn where isvfield='订单编号'";
                // The count check keeps a canonical name from getting a second row, so each name
                // has at most one row even if its block runs against a filled table.
                if (Session.ExecuteScalarToInt(isvFieldNameCount1) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('订单编号','订单编号,订单号,订单编码,订单编号(文本格式),订单编号(可不填),用户订单号')";
                    Session.ExecuteNonQuery(commsql);
                }

                ///添加运费字段
                string isvFieldNameCount2 = "select count(*) from bill_fieldUpOn where isvfield='运费'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount2) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('运费','运费,邮费,快递费')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加运单号字段
                string isvFieldNameCount3 = "select count(*) from bill_fieldUpOn where isvfield='运单号'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount3) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('运单号','运单号,运单编号,快递号,快递单号,运单号(文本格式)')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加交易号字段
                string isvFieldNameCount4 = "select count(*) from bill_fieldUpOn where isvfield='交易号'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount4) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('交易号','交易号')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加卖家备注字段
                string isvFieldNameCount5 = "select count(*) from bill_fieldUpOn where isvfield='卖家备注'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount5) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('卖家备注','卖家发货留言,卖家留言,卖家备注')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加收货人字段
                string isvFieldNameCount6 = "select count(*) from bill_fieldUpOn where isvfield='收件人'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount6) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人','收货人姓名,收件人姓名,买家姓名,收件人,收货人,收货人名称,收件人名称,买家名称,联系人,姓名')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加发票备注字段
                string isvFieldNameCount7 = "select count(*) from bill_fieldUpOn where isvfield='发票备注'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount7) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('发票备注','发票要求,发票备注')";
                    Session.ExecuteNonQuery(commsql);
                }
                //添加买家昵称字段
                string isvFieldNameCount8 = "select count(*) from bill_fieldUpOn where isvfield='买家昵称'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount8) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('买家昵称','买家昵称,买家网名,旺旺昵称,购买人昵称')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加详细地址字段
                string isvFieldNameCount9 = "select count(*) from bill_fieldUpOn where isvfield='收件人详细地址'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount9) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人详细地址','收货人详细地址,收件人详细地址,邮寄地址,地址,收货地址,街道')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加邮编字段
                string isvFieldNameCount10 = "select count(*) from bill_fieldUpOn where isvfield='收件人邮编'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount10) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人邮编','收货人邮政编码,收货人邮编,收件人邮政编码,收件人邮编')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加发票抬头字段
                string isvFieldNameCount11 = "select count(*) from bill_fieldUpOn where isvfield='发票抬头'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount11) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('发票抬头','发票抬头')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加电话字段
                string isvFieldNameCount12 = "select count(*) from bill_fieldUpOn where isvfield='收件人电话'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount12) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人电话','收件人电话,买家电话,收货人电话,联系电话,电话,联系方式')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加手机字段
                string isvFieldNameCount13 = "select count(*) from bill_fieldUpOn where isvfield='收件人手机'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount13) <= 0)
                {
                    // The mobile row and the phone row above both list the same last alias, so one
                    // header text appears under two canonical fields.
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人手机','收件人手机,买家手机,收货人手机,联系手机,手机,联系方式')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加订单金额字段
                string isvFieldNameCount14 = "select count(*) from bill_fieldUpOn where isvfield='实收金额'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount14) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('实收金额','实收款,实收金额,支付金额,订单实收金额')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加买家留言字段
                string isvFieldNameCount15 = "select count(*) from bill_fieldUpOn where isvfield='买家留言'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount15) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('买家留言','买家备注,买家留言')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加商品编码字段
                string isvFieldNameCount16 = "select count(*) from bill_fieldUpOn where isvfield='商家编码'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount16) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商家编码','商家编码,编号,货号,商品编号')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加商品名称字段
                string isvFieldNameCount17 = "select count(*) from bill_fieldUpOn where isvfield='商品名称'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount17) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商品名称','商品名称,货品名称,品名,产品名,物品名称,宝贝名称,宝贝标题,名称')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加商品简称字段
                string isvFieldNameCount18 = "select count(*) from bill_fieldUpOn where isvfield='商品简称'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount18) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商品简称','商品简称,商品短名称')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加商品数量字段
                string isvFieldNameCount19 = "select count(*) from bill_fieldUpOn where isvfield='商品数量'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount19) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商品数量','商品数量,数量')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加商品价格字段
                string isvFieldNameCount20 = "select count(*) from bill_fieldUpOn where isvfield='商品价格'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount20) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商品价格','单价,单品价格,商品价格,商品原价')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加优惠字段
                string isvFieldNameCount21 = "select count(*) from bill_fieldUpOn where isvfield='优惠'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount21) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('优惠','调价,优惠')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加下单时间字段
                string isvFieldNameCount22 = "select count(*) from bill_fieldUpOn where isvfield='下单时间'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount22) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('下单时间','下单时间')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加付款时间字段
                string isvFieldNameCount23 = "select count(*) from bill_fieldUpOn where isvfield='付款时间'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount23) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('付款时间','付款时间')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加发货时间字段
                string isvFieldNameCount25 = "select count(*) from bill_fieldUpOn where isvfield='发货时间'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount25) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('发货时间','发货时间')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加省字段
                string isvFieldNameCount31 = "select count(*) from bill_fieldUpOn where isvfield='省'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount31) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('省','省')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加市字段
                string isvFieldNameCount32 = "select count(*) from bill_fieldUpOn where isvfield='市'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount32) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('市','市')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加区字段
                string isvFieldNameCount33 = "select count(*) from bill_fieldUpOn where isvfield='区'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount33) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('区','区')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加收货人所在地区字段
                string isvFieldNameCount10000 = "select count(*) from bill_fieldUpOn where isvfield='收货人所在地区'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount10000) <= 0)
                {
                    // This combined region field is stored alongside the separate province, city
                    // and district rows above, each as its own canonical name.
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收货人所在地区','收货人所在地区,收货人所在地,收货人所在城市,省区')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////添加销售属性
                string isvFieldNameCount34 = "select count(*) from bill_fieldUpOn where isvfield='销售属性'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount34) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('销售属性','商品属性,销售属性,商品sku信息,商品规格,规格属性,规格')";
                    Session.ExecuteNonQuery(commsql);
                }

                ////物流公司
                string isvFieldNameCount35 = "select count(*) from bill_fieldUpOn where isvfield='物流公司'";
                if (Session.ExecuteScalarToInt(isvFieldNameCount35) <= 0)
                {
                    string commsql = "insert into bill_fieldUpOn(isvfield,cusfield)values('物流公司','物流公司,快递公司,物流公司名称')";
                    Session.ExecuteNonQuery(commsql);
                }

                // True means the delete and every count and insert ran without an exception.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, whether from the delete or from any insert, makes the method
                // return false without logging; statements that already succeeded are not reversed
                // here.
                return false;
            }
        }

        /// <summary>
        /// 获取所有商品
        /// </summary>
        /// <returns>System.Collections.Generic.IList<CommonUtil.Bean></returns>
        public IList<Bean> GetProduct()
        {
            // Names come from bill_orderProduct, the products on imported orders, not from the
            // bill_product catalog, and DISTINCT gives each name once, in name order.
            IList<Bean> list = new List<Bean>();
            try
            {
                Bean bean = null;
                DataTable dt = Session.GetDataTable("SELECT DISTINCT productName FROM bill_orderProduct ORDER BY productName");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        bean = new Bean();
                        // A NULL productName becomes an empty string, because DBNull.ToString
                        // returns one.
                        bean.Name = dt.Rows[i]["productName"].ToString();
                        // Every call generates new random GUIDs, so Value differs between calls
                        // and does not identify a product; only Name carries data.
                        bean.Value = Guid.NewGuid().ToString();
                        list.Add(bean);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the error is logged and the list gathered so far is returned.
                Log.WriteLog(string.Concat("获取商品名称（用于下拉框数据源）报错，原因是：", e.ToString()));
            }
            return list;
        }
        /// <summary>
        /// 更新商品
        /// </summary>
        public void UpdateBillProduct(string id,string fieldName,string editValue)
        {
            try
            {
                /*字段名只允许字母、数字、下划线*/
                if (!Regex.IsMatch(fieldName ?? "", @"^\w+$"))
                {
                    return;
                }
                // Doubling single quotes lets the value sit inside the '...' literals below; for
                // editValue "O'Neil" the SQL receives 'O''Neil'.
                string safeValue = (editValue ?? "").Replace("'", "''");
                string safeId = (id ?? "").Replace("'", "''");
                /*价格、数量是数字类型，需做正则校验*/
                if(fieldName=="price"||fieldName=="nums")
                {
                    // Allows digits with at most one dot: "12.5" and ".5" pass, while "-3" and
                    // "1,000" fail and are dropped without logging. An empty string also matches.
                    // A null editValue makes Regex.IsMatch throw ArgumentNullException, which the
                    // catch logs.
                    if(Regex.IsMatch(editValue, @"^\d*[.]?\d*$"))
                    {
                        Session.ExecuteNonQuery(string.Format("update bill_product set {0}='{1}' where ID='{2}'", fieldName, safeValue, safeId));
                        /*price、nums变更时触发重算金额*/
                        Session.ExecuteNonQuery(string.Format("update bill_product  set payment=(cast(price as float)*cast(nums as int)-cast(adjustfee as float)) where id='{0}'", safeId));
                    }
                }
                else
                {
                    // Other fields, adjustfee included, are written as text without recomputing
                    // payment.
                    Session.ExecuteNonQuery(string.Format("update bill_product set {0}='{1}' where ID='{2}'", fieldName, safeValue, safeId));
                }
            }
            catch (Exception ex)
            {
                // Update errors are logged and not rethrown, so the caller cannot tell a failed
                // update from a skipped one.
                Log.WriteLog("更新商品信息失败，原因:" + ex.ToString());
            }
        }
    }
}
