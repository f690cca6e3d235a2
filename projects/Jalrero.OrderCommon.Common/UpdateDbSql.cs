/*
 * Keeps the order database schema up to date in two ways. GetUpdateSql returns a single XML
 * document in which each version element lists SQL statements, in version order, that add columns
 * or create tables. UpdataDBStructure applies the same kinds of changes directly through a
 * Session. It looks up INFORMATION_SCHEMA first, so tables and columns that already exist are left
 * alone. Each step there catches and logs its own exception, so one failed change does not stop
 * the ones after it.
 */
using Jalrero.OrderCommon.Common.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System;

namespace Jalrero.OrderCommon.Common
{
    /// <summary>
    /// Has only static members and keeps no state, so every call rebuilds the XML or queries the
    /// schema again.
    /// </summary>
    internal static class UpdateDbSql
    {
        /// <summary>
        /// 获取更新语句
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateSql()
        {
            // The order of concatenation is the order of version elements inside root; 1.01.58 is
            // placed before 1.01.59 even though they are declared the other way round. Later steps
            // rely on earlier ones: 1.00.10 widens the PrdInfo column that 1.00.04 adds, and
            // 1.01.53 alters the bill_Express table that 1.01.40 creates.
            string str = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>" + GetUpdateSqlOf10004() + GetUpdateSqlOf10010() + GetUpdateSqlOf10018() +
                           GetUpdateSqlOf10030() + GetUpdateSqlOf10053() + GetUpdateSqlOf10118() + GetUpdateSqlOf10133() + GetUpdateSqlOf10140() + GetUpdateSqlOf10153() + GetUpdateSqlOf10158() + GetUpdateSqlOf10159() + "</root>";
            return str;
        }

        /// <summary>
        /// 10.30需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10030()
        {
            // Adds three columns to sys_shipTemplate; like every sql element built in this class,
            // each statement is marked allowFail="true".
            string str = @"<version value=""1.00.30"">
                            <sql allowFail=""true"">
                           alter table sys_shipTemplate add column CNPrintEncryptionString ntext
                            </sql>
                             <sql allowFail=""true"">
                           alter table sys_shipTemplate add column CNPrintPrdInfo nvarchar(1000)
                            </sql>
                            <sql allowFail=""true"">
                           alter table sys_shipTemplate add column OldCNPrintPrdInfo nvarchar(1000)
                            </sql>
                        </version>";
            return str;
        }

        /// <summary>
        /// 10.18需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10018()
        {
            // Adds Provinces as nvarchar(500), the same column and type that
            // UpdateSqlToshipTemplate adds directly.
            string str = @"<version value=""1.00.18"">
                            <sql allowFail=""true"">
                           alter table sys_shipTemplate add column Provinces nvarchar(500)
                            </sql>
                        </version>";
            return str;
        }


        /// <summary>
        /// 10.04需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10004()
        {
            // Adds isDzmd, plus PrdInfo at nvarchar(250); the 1.00.10 step that follows in
            // GetUpdateSql widens PrdInfo to nvarchar(1000).
            string str = @"<version value=""1.00.04"">
                            <sql allowFail=""true"">
                           alter table sys_shipTemplate add column isDzmd bit
                            </sql>
                            <sql allowFail=""true"">
                           alter table sys_shipTemplate add column PrdInfo nvarchar(250)
                            </sql>
                        </version>";
            return str;
        }
        /// <summary>
        /// 10.10需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10010()
        {
            // Uses alter column rather than add column, so PrdInfo has to exist already; this is
            // why 1.00.04 must come earlier in the document.
            string str = @"<version value=""1.00.10"">
                            <sql allowFail=""true"">
                            alter table sys_shipTemplate alter column PrdInfo nvarchar(1000)
                            </sql>
                        </version>";
            return str;
        }

        /// <summary>
        /// 10.54需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10053()
        {
            // Creates sys_smsDefaultTemplate with an identity key; the column list is the same one
            // Createsys_smsDefaultTemplate uses, so both paths produce the same table.
            string str = @"<version value=""1.00.54"">
                            <sql allowFail=""true"">
                            create table sys_smsDefaultTemplate
                            (
                             id int identity(1,1) primary key,
                             shopid nvarchar(1000),
                             templatetype int,
                             templateid int,
                             templateproductid int,
                             templateskuid int,
                             templateskuname nvarchar(100),
                             templatemessage nvarchar(4000),
                             iswork nvarchar(100),
                             modifytime datetime
                             )
                            </sql>
                        </version>";
            return str;
        }

        
        /// <summary>
        /// 10.83需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10083()
        {
            // Widens shopid to nvarchar(1000), the width that both create statements for this
            // table in this class already use.
            string str = @"<version value=""1.00.83"">
                            <sql allowFail=""true"">
                           alter table sys_smsDefaultTemplate alter column shopid nvarchar(1000)
                            </sql>
                        </version>";
            return str;
        }

        /// <summary>
        /// 1.01.18需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10118()
        {
            // Creates bill_waybillCount; its time columns are nvarchar(100) rather than datetime,
            // so sorting or comparing on them in SQL works on the text.
            string str = @"<version value=""1.01.18"">
                            <sql allowFail=""true"">
                            create table bill_waybillCount
                            (
                             id int identity(1,1) primary key,
                             orderCode nvarchar(255),
                             logiscticsNo nvarchar(255),
                             shipCompanyId int,
                             shipCompanyName nvarchar(100),
                             sysId int,
                             operationType int,
                             operationTime nvarchar(100),
                             sourceFrom nvarchar(100),
                             createTime nvarchar(100),
                             modifyTime nvarchar(100)
                             )
                            </sql>
                        </version>";
            return str;
        }

        /// <summary>
        /// 1.01.33需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10133()
        {
            // Creates bill_shipSorting; the same column list is repeated in CreateshipSorting, so
            // the two must be edited together to stay alike.
            string str = @"<version value=""1.01.33"">
                            <sql allowFail=""true"">
                            create table bill_shipSorting
                            (
                             id int identity(1,1) primary key,
                             province nvarchar(100),
                             city nvarchar(100),
                             area nvarchar(100),
                             shipCompany nvarchar(100),
                             districtid  int,
                             level int,
                             shipCompanyId int,
                             sysId int
                             )
                            </sql>
                        </version>";
            return str;
        }


        /// <summary>
        /// 1.01.40需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10140()
        {
            string str =string.Empty ;
            // Creates bill_Express and then a unique index on logisticCode; once the index exists,
            // inserting a second row with the same logisticCode fails.
            str = @"<version value=""1.01.40"">
                            <sql allowFail=""true"">
                            create table bill_Express
                            (
                             id int identity(1,1) primary key,
                             logisticscompanyid int,
                             logisticCode nvarchar(100),
                             sendName nvarchar(50),
                             sendPhone nvarchar(30),
                             sendProvince nvarchar(30),
                             sendCity nvarchar(30),
                             sendArea nvarchar(30),
                             sendAddress nvarchar(1000),
                             receiveName nvarchar(50),
                             receivePhone nvarchar(30),
                             receiveProvince nvarchar(30),
                             receiveCity nvarchar(30),
                             receiveArea nvarchar(30),
                             receiveAddress nvarchar(1000)
                             )
                            </sql>
                            <sql allowFail=""true"">
                            CREATE UNIQUE INDEX LogisticCode ON bill_Express(logisticCode)
                            </sql>
                        </version>";
            return str;
        }


        /// <summary>
        /// 1.01.53需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10153()
        {
            string str = string.Empty;
            // Adds isNew to bill_Express; CreateExpress already includes isNew in its create
            // statement, so only a table built from the 1.01.40 text lacks it.
            str = @"<version value=""1.01.53"">
                            <sql allowFail=""true"">
                           alter table bill_Express add column isNew bit
                            </sql>
                        </version>";
            return str;
        }


        /// <summary>
        /// 1.01.59需要更新内容：电子面单号记录的订单号、店铺、运费（PrintCommonPresenter.SaveLogisticsNos 写入）
        /// </summary>
        private static string GetUpdateSqlOf10159()
        {
            // Adds orderCode, shopId and postFee to bill_Express; postFee is stored as text,
            // nvarchar(30), not as a number.
            return @"<version value=""1.01.59"">
                            <sql allowFail=""true"">alter table bill_Express add column orderCode nvarchar(100)</sql>
                            <sql allowFail=""true"">alter table bill_Express add column shopId int</sql>
                            <sql allowFail=""true"">alter table bill_Express add column postFee nvarchar(30)</sql>
                        </version>";
        }

        /// <summary>
        /// 1.01.58需要更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10158()
        {
            string str = string.Empty;
            // Creates bill_SplitRecord; its column list is repeated in CreateSplitRecord.
            str = @"<version value=""1.01.58"">
                            <sql allowFail=""true""> 
                            create table bill_SplitRecord
                            (
	                            id int identity(1,1) primary key,
	                            orderCode nvarchar(100),
	                            printIndex int,
	                            printType nvarchar(20),
	                            isSplitPrinted int,
	                            isSinglePrinted int,
	                            createTime datetime
                            )
                            </sql>
                        </version>";
            return str;
        }

        /// <summary>
        /// 更新数据结构
        /// </summary>
        public static void UpdataDBStructure(Session session)
        {
            // The steps run in this order but do not depend on each other, since each has its own
            // try/catch that logs a failure and lets the next step run. The session is used as
            // given and is not disposed here.
            UpdateSqlToshipTemplate(session);
            Createsys_smsDefaultTemplate(session);
            CreatewaybillCount(session);
            CreateshipSorting(session);
            CreateExpress(session);
            CreateSplitRecord(session);
            CreateTempDZMDShareUseLog(session);
        }

        private static void UpdateSqlToshipTemplate(Session session)
        {
            try
            {
                // InsertTableColumnName logs its own errors and does not rethrow them, so a failed
                // column add never reaches the catch below.
                InsertTableColumnName(session, "sys_shipTemplate", "isDzmd", "bit");
                InsertTableColumnName(session, "sys_shipTemplate", "PrdInfo", "nvarchar(250)");
                // Repeats the previous call; if that call added PrdInfo, this one finds the column
                // present and does nothing.
                InsertTableColumnName(session, "sys_shipTemplate", "PrdInfo", "nvarchar(250)");
                // Runs on every call with no existence check and outside InsertTableColumnName; if
                // it throws, control jumps to the catch and the four column additions after it are
                // skipped for this run.
                session.ExecuteNonQuery(@" alter table sys_shipTemplate alter column PrdInfo nvarchar(1000) ");

                InsertTableColumnName(session, "sys_shipTemplate", "Provinces", "nvarchar(500)");
                InsertTableColumnName(session, "sys_shipTemplate", "CNPrintEncryptionString", "ntext");
                // The leading space in the type is harmless and only doubles the blank in the
                // generated alter statement.
                InsertTableColumnName(session, "sys_shipTemplate", "CNPrintPrdInfo", " nvarchar(1000)");
                InsertTableColumnName(session, "sys_shipTemplate", "OldCNPrintPrdInfo", " nvarchar(1000)");
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改表 sys_shipTemplate 结构失败!" + ex.Message);
            }


        }
        /// <summary>
        /// 创建短信默认模板表
        /// </summary>
        /// <param name="session"></param>
        private static void Createsys_smsDefaultTemplate(Session session)
        {
            try
            {
                // Looks the table up by name in INFORMATION_SCHEMA.TABLES; a count of zero means
                // it is missing and gets created, while an existing table is left as it is even if
                // its columns differ from the statement below.
                int iCount = session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='sys_smsDefaultTemplate'");
                if (iCount <= 0)
                {
                    string sql = @" create table sys_smsDefaultTemplate
                            (
                             id int identity(1,1) primary key,
                             shopid nvarchar(1000),
                             templatetype int,
                             templateid int,
                             templateproductid int,
                             templateskuid int,
                             templateskuname nvarchar(100),
                             templatemessage nvarchar(4000),
                             iswork nvarchar(100),
                             modifytime datetime
                             )";
                    session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建表 sys_smsDefaultTemplate 失败!" + ex.Message);
            }

        }

        /// <summary>
        /// Creates bill_waybillCount only when it is missing, using the same lookup as
        /// Createsys_smsDefaultTemplate; an existing table is not altered.
        /// </summary>
        private static void CreatewaybillCount(Session session)
        {
            try
            {
                int iCount = session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_waybillCount'");
                if (iCount <= 0)
                {
                    string sql = @"create table bill_waybillCount
                            (
                             id int identity(1,1) primary key,
                             orderCode nvarchar(255),
                             logiscticsNo nvarchar(255),
                             shipCompanyId int,
                             shipCompanyName nvarchar(100),
                             sysId int,
                             operationType int,
                             operationTime nvarchar(100),
                             sourceFrom nvarchar(100),
                             createTime nvarchar(100),
                             modifyTime nvarchar(100)
                             )";
                    session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建表 bill_waybillCount 失败!" + ex.Message);
            }
        }
        /// <summary>
        /// Creates bill_shipSorting only when it is missing; failures are logged and not rethrown.
        /// </summary>
        private static void CreateshipSorting(Session session)
        {
            try
            {
                int iCount = session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_shipSorting'");
                if (iCount <= 0)
                {
                    string sql = @"  create table bill_shipSorting
                            (
                             id int identity(1,1) primary key,
                             province nvarchar(100),
                             city nvarchar(100),
                             area nvarchar(100),
                             shipCompany nvarchar(100),
                             districtid  int,
                             level int,
                             shipCompanyId int,
                             sysId int
                             )";
                    session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建表 bill_shipSorting 失败!" + ex.Message);
            }
        }

        /// <summary>
        /// Creates bill_Express with isNew already included, then adds its unique index on
        /// logisticCode.
        /// </summary>
        private static void CreateExpress(Session session)
        {
            try
            {
                int iCount = session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_Express'");
                if (iCount <= 0)
                {
                    string sql = @"  create table bill_Express
                            (
                             id int identity(1,1) primary key,
                             logisticscompanyid int,
                             logisticCode nvarchar(100),
                             sendName nvarchar(50),
                             sendPhone nvarchar(30),
                             sendProvince nvarchar(30),
                             sendCity nvarchar(30),
                             sendArea nvarchar(30),
                             sendAddress nvarchar(1000),
                             receiveName nvarchar(50),
                             receivePhone nvarchar(30),
                             receiveProvince nvarchar(30),
                             receiveCity nvarchar(30),
                             receiveArea nvarchar(30),
                             receiveAddress nvarchar(1000),
                             isNew bit
                             )";
                    session.ExecuteNonQuery(sql);
                    // The index is created only in the same run that creates the table; if the
                    // create statement throws, the index is skipped as well, and for an existing
                    // table this line is never reached.
                    session.ExecuteNonQuery("CREATE UNIQUE INDEX LogisticCode ON bill_Express(logisticCode)");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建表 bill_Express 失败!" + ex.Message);
            }

        }

        /// <summary>
        /// 拆分列表的记录表
        /// </summary>
        /// <param name="session"></param>
        private static void CreateSplitRecord(Session session)
        {
            try
            {
                int iCount = session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_SplitRecord'");
                if (iCount <= 0)
                {
                    string sql = @"   create table bill_SplitRecord
                            (
	                            id int identity(1,1) primary key,
	                            orderCode nvarchar(100),
	                            printIndex int,
	                            printType nvarchar(20),
	                            isSplitPrinted int,
	                            isSinglePrinted int,
	                            createTime datetime
                            )";
                    session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建表 bill_SplitRecord 失败!" + ex.Message);
            }

        }
         

        /// <summary>
        /// 定制面单条码日志记录
        /// </summary>
        /// <param name="session"></param>
        private static void CreateTempDZMDShareUseLog(Session session)
        {
            try
            {
                // Creates bill_tempDZMDShareUseLog, which holds an identity key and one text
                // column, when it is missing; GetUpdateSql has no version element for this table.
                int iCount = session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_tempDZMDShareUseLog'");
                if (iCount <= 0)
                {
                    string sql = @"CREATE TABLE bill_tempDZMDShareUseLog
                                    (
                                      id INT IDENTITY(1, 1)
                                             PRIMARY KEY ,
                                      shareInfo NVARCHAR(2000)
                                    );";
                    session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建表 bill_tempDZMDShareUseLog 失败!" + ex.Message);
            }

        }
        
        /// <summary>
        /// 为指定表插入列
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="columnname"></param>
        /// <param name="datatype"></param>
        private static void InsertTableColumnName(Session session, string tablename, string columnname, string datatype)
        {
            try
            {
                // Builds the lookup by pasting the names into the SQL text, and in this class
                // every caller passes fixed literals; a count of zero means the column is missing.
                // For example, (sys_shipTemplate, Provinces, nvarchar(500)) produces alter table
                // sys_shipTemplate add column Provinces nvarchar(500).
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                if (session.ExecuteScalarToInt(sql) <= 0)
                {
                    string sqlInsert = "alter table " + tablename + " add column " + columnname + " " + datatype;
                    session.ExecuteNonQuery(sqlInsert);
                    Log.WriteLog("添加" + columnname + "字段成功");
                }
            }
            catch (Exception ex)
            {
                // Logs the error with the table and column names and does not rethrow it, so the
                // caller moves on to its next column.
                Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + ex.Message);
            }

        }

    }
}
