/*
 * Runs database upkeep for the tool: generic insert-or-update, purging of rows flagged as deleted,
 * last-update-time bookkeeping through ToolServer.BaseData, a login domain cached from
 * configuration, and a set of numbered steps that seed or reshape the SMS tables. Most steps first
 * remove the rows they are about to add, or check the schema before altering it, so running a step
 * again leaves the same result. Every UpdateSql step except UpdateSql11006, and also the raw-table
 * purge, catches exceptions and writes them to the log instead of passing them to the caller.
 */
using jalrero.OrderCRM.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System;
using jalrero.OrderCRM.DbEntity;
using Renrafen.DataUtil;
using System.Linq;

namespace jalrero.OrderCRM.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao, IDaoBase
    {
        public static int templateMaxId = 0;
        public static int templateLableMaxId = 0;
        public void updateBaseDate10031()
        {
        }

        public void updateBaseDate10032()
        {
        }

        public void InsertBaseData()
        {
          
        }
        public  void updateBaseDate10033()
        {
           
        }

        #region 更新基础信息
        /// <summary>
        /// A null entity is a no-op; otherwise the session inserts or updates it by key.
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<T>(entity);
        }
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // Deletes every row of T whose delete-flag column equals 1; an empty field name does
            // nothing.
            string where = delFieldName + "=1";
            Session.DeleteByWhere<T>(where);
        }
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                // Table and field names go into the SQL unquoted, so they must be plain
                // identifiers; for example ("sys_x", "isdel") runs delete from sys_x where
                // isdel=1.
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // A failed delete is logged with the table name and not rethrown.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Both last-update-time methods hand the table name straight to ToolServer.BaseData
            // without using the session.
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        #endregion
        /// <summary>
        /// Cache for the login domain; an empty value means it has not been read yet.
        /// </summary>
        private string _loginDomainName = string.Empty;
        public string GetLoginDomainName()
        {
            // Read from configuration on first use and then reused; if the configured value is
            // empty, it is read again on each call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }
        public void UpdateShipTemplateName()
        {
          
        }
        public string GetUpdateSqlOf10020()
        {
            string sql = "";
          
            return sql;
        }
        public string GetUpdateSql()
        {
            // Wraps the step text in an XML root element after an XML declaration, so a step that
            // adds nothing gives <?xml ...?><root></root>.
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            sql += GetUpdateSqlOf10020();
            sql += "</root>";
            return sql;
        }

        public void UpdateBillOrderAndBillOrderProduct10034()
        {
            
        }
        public void UpdateBillGridColumn10035()
        {
          
        }

        public void UpdateBillGridColumn10036()
        {
            
        }

        public void UpdateSql1001()
        {
            try
            {
                // Delete before insert, so running the step again leaves one common SKU row and
                // one template for type 6.
                string sql = "delete from sys_smsTemplateSkuType where templatetype=6 and templateskuid=1 and templateskuname='常用'";
                Session.ExecuteNonQuery(sql);
                sql = "insert into sys_smsTemplateSkuType(templatetype,templateskuid,templateskuname,modifytime)values(6,1,'常用','2016-09-28 11:30:00')";
                // The seed rows carry a fixed modifytime rather than the current time.
                Session.ExecuteNonQuery(sql);
                sql = "delete from  sys_smsTemplate where templateproductid='160711' and templatetype=6 and templateskuid=1 and templateskuname='常用' and templatemessage='亲还在睡觉吗？小二觉得有个重要的消息必须跟亲说，x日（促销品）首发，仅售X盒，包邮，抢到就是赚到，莫失良机~'";
                Session.ExecuteNonQuery(sql);
                sql = "insert into sys_smsTemplate(templateproductid,templatetype,templateskuid,templateskuname,templatemessage,isdefault,templatesignature,issys,modifytime)values('160711',6,1,'常用','亲还在睡觉吗？小二觉得有个重要的消息必须跟亲说，x日（促销品）首发，仅售X盒，包邮，抢到就是赚到，莫失良机~',0,'',1,'2016-09-28 11:30:00')";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the remaining statements of the step are skipped.
                Log.WriteLog(ex);
            }
        }
        public void UpdateSql1002()
        {
            try
            {
                // The sample signature is inserted only when no row with that name exists, stamped
                // with the current time in its default string form.
                bool isExixts=Session.ExistsRecord("select * from sys_smssignature where signaturename='示例商家'");
                if (!isExixts)
                {
                    string sql = "insert into sys_smssignature(signaturename,modifytime)values('示例商家','"+DateTime.Now.ToString()+"')";
                    Session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        public void UpdateSql11003()
        {
            try
            {


                ///新增4个字段
                ///state 状态 -1 代表无状态 0代表待审核 1代表审核通过 2代表审核失败
                ///remark 备注 当状态为审核失败时，返回失败原因
                ///templateId 返回当前有效模板Id
                ///signId 当前有效签名的Id
                string sql = "select count(column_name) from INFORMATION_SCHEMA.COLUMNS where table_name='sys_smsTemplate' and column_name='state'";
                // Each column is added only when INFORMATION_SCHEMA reports a count of 0 for it,
                // so the step can rerun; the new state columns default to -1, the no-status value.
                int rowcount = Session.ExecuteScalarToInt(sql);
               
                if (rowcount <= 0)
                {
                    sql = "alter table sys_smsTemplate add column state int DEFAULT -1";
                    Session.ExecuteNonQuery(sql);
                }
                sql = "select count(column_name) from INFORMATION_SCHEMA.COLUMNS where table_name='sys_smsTemplate' and column_name='remark'";
                rowcount = Session.ExecuteScalarToInt(sql);
                if (rowcount <= 0)
                {
                    sql = "alter table sys_smsTemplate add column remark nvarchar(1000) null";
                    Session.ExecuteNonQuery(sql);
                }
                sql = "select count(column_name) from INFORMATION_SCHEMA.COLUMNS where table_name='sys_smsTemplate' and column_name='templateId'";
                rowcount = Session.ExecuteScalarToInt(sql);
                if (rowcount <= 0)
                {
                    sql = "alter table sys_smsTemplate add column templateId nvarchar(100) null";
                    Session.ExecuteNonQuery(sql);
                }
                // The same check-then-add runs for the signature table's state, remark and signId
                // columns.
                sql = "select count(column_name) from INFORMATION_SCHEMA.COLUMNS where table_name='sys_smssignature' and column_name='state'";
                rowcount = Session.ExecuteScalarToInt(sql);
                if (rowcount <= 0)
                {
                    sql = "alter table sys_smssignature add column state int DEFAULT -1";
                    Session.ExecuteNonQuery(sql);
                }
                sql = "select count(column_name) from INFORMATION_SCHEMA.COLUMNS where table_name='sys_smssignature' and column_name='remark'";
                rowcount = Session.ExecuteScalarToInt(sql);
                if (rowcount <= 0)
                {
                    sql = "alter table sys_smssignature add column remark nvarchar(1000) null";
                    Session.ExecuteNonQuery(sql);
                }
                sql = "select count(column_name) from INFORMATION_SCHEMA.COLUMNS where table_name='sys_smssignature' and column_name='signId'";
                rowcount = Session.ExecuteScalarToInt(sql);
                if (rowcount <= 0)
                {
                    sql = "alter table sys_smssignature add column signId nvarchar(100) null";
                    Session.ExecuteNonQuery(sql);
                }
                // Marks the two named signatures as approved (state 1) and sets their signature
                // ids; this runs on every execution, once all column checks have passed.
                sql = "update sys_smssignature set state=1,signId='YOUR_SIGN_ID_1' where signaturename='样例平台'";
                Session.ExecuteNonQuery(sql);
                sql = "update sys_smssignature set state=1,signId='YOUR_SIGN_ID_2' where signaturename='示例商家'";
                Session.ExecuteNonQuery(sql);
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        public void UpdateSql11004()
        {
            try
            {
                // Overwrites the product id on every template of types 2 and 3, whatever value it
                // held.
                string sql = "update sys_smsTemplate set templateproductId='160711' where (templatetype=2 or templatetype=3)";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        public void UpdateSql11005()
        {
            try
            {
                // Same delete-then-insert pattern as UpdateSql1001, for template type 7 and its
                // common template.
                string sql = "delete from sys_smsTemplateSkuType where templatetype=7 and templateskuid=1 and templateskuname='常用'";
                Session.ExecuteNonQuery(sql);
                sql = "insert into sys_smsTemplateSkuType(templatetype,templateskuid,templateskuname,modifytime)values(7,1,'常用','2017-09-04 11:30:00')";
                Session.ExecuteNonQuery(sql);
                sql = "delete from  sys_smsTemplate where templateproductid='160711' and templatetype=7 and templateskuid=1 and templateskuname='常用' and templatemessage='[收货人姓名]您好，您在拼多多拼团的[销售属性（或者商品名称）]已经付款成功，请确认一下所拍货品套餐是否有误，以免发生错误影响你的购物体验[店铺名称]'";
                Session.ExecuteNonQuery(sql);
                sql = "insert into sys_smsTemplate(templateproductid,templatetype,templateskuid,templateskuname,templatemessage,isdefault,templatesignature,issys,modifytime)values('160711',7,1,'常用','[收货人姓名]您好，您在拼多多拼团的[销售属性（或者商品名称）]已经付款成功，请确认一下所拍货品套餐是否有误，以免发生错误影响你的购物体验[店铺名称]',0,'',1,'2017-09-04 11:30:00')";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        public void UpdateSql11006()
        {
            // Clears all tags of template code 7 first, so reruns yield exactly the five tags
            // inserted below; with no try/catch, a failed statement throws to the caller.
            string sql = "delete from sys_templatetags where templateCode=7";
            Session.ExecuteNonQuery(sql);

            // Each row pairs a tag name with its tag code under template code 7 and the template
            // name 下单通知.
            sql = "insert into sys_templatetags(templateCode,templateName,tagname,tagcode,modifyTime)values(7,'下单通知','订单编号','ordercode','2017-09-04 16:00:00')";
            Session.ExecuteNonQuery(sql);
            sql = "insert into sys_templatetags(templateCode,templateName,tagname,tagcode,modifyTime)values(7,'下单通知','店铺名称','shopName','2017-09-04 16:00:00')";
            Session.ExecuteNonQuery(sql);
            sql = "insert into sys_templatetags(templateCode,templateName,tagname,tagcode,modifyTime)values(7,'下单通知','收货人姓名','receiveryname','2017-09-04 16:00:00')";
            Session.ExecuteNonQuery(sql);
            sql = "insert into sys_templatetags(templateCode,templateName,tagname,tagcode,modifyTime)values(7,'下单通知','商品名称','productName','2017-09-04 16:00:00')";
            Session.ExecuteNonQuery(sql);
            sql = "insert into sys_templatetags(templateCode,templateName,tagname,tagcode,modifyTime)values(7,'下单通知','销售属性','productSellProperty','2017-09-04 16:00:00')";
            Session.ExecuteNonQuery(sql);
        }
    }
}
