using System;
using System.Collections.Generic;
using System.IO;
using jalrero.OrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace Renrafen.DataUtil.Tests
{
    /// <summary>
    /// Session over a SQLite file, through the order printing tool's Sys_ShopDefault entity.
    /// </summary>
    public class SessionTests : IDisposable
    {
        private readonly string _dir;
        private readonly Session _session;

        public SessionTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "datautil-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            // Written as the shell's callers write it: backslashes and a password, which the SQLite file ignores.
            string conn = "Data Source=" + _dir.Replace('/', '\\') + "\\nsdata.db;Version=3;Password=;Pooling=true;FailIfMissing=false";
            _session = new Session(DbTypeEnum.Sqlite, conn);
            _session.ExecuteNonQuery("create table sys_ShopDefault(id integer primary key autoincrement, shopid int null, shopname nvarchar(50) null, deliveryAddressId int null, peopleinfo nvarchar(50) null, remark nvarchar(200) null, modifytime datetime null)");
            _session.ReloadDbSchema();
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try { Directory.Delete(_dir, true); } catch { }
        }

        private Sys_ShopDefault Add(int shopId, string name)
        {
            Sys_ShopDefault e = new Sys_ShopDefault();
            e.Shopid = shopId;
            e.Shopname = name;
            e.Peopleinfo = "张三";
            e.Modifytime = new DateTime(2026, 5, 1, 8, 30, 0);
            return _session.Insert(e);
        }

        [Fact]
        public void InsertThenReadByWhereWithParameters()
        {
            Sys_ShopDefault a = Add(7, "店铺A");
            Add(8, "店铺B");

            Assert.True(a.Id > 0);
            IList<Sys_ShopDefault> list = _session.GetEntityListByWhere<Sys_ShopDefault>("shopid={0} and shopname={1}", 7, "店铺A");
            Assert.Single(list);
            Assert.Equal(a.Id, list[0].Id);
            Assert.Equal("张三", list[0].Peopleinfo);
            Assert.Equal(new DateTime(2026, 5, 1, 8, 30, 0), list[0].Modifytime);

            // '{0}' written inside quotes is still a parameter, and a placeholder may touch the next word.
            Assert.Equal(a.Id, _session.GetFristEntityByWhere<Sys_ShopDefault>("shopname='{0}'order by id", "店铺A").Id);
            Assert.Null(_session.GetFristEntityByWhere<Sys_ShopDefault>("shopid={0}", 9));
            Assert.Equal(2, _session.GetCount<Sys_ShopDefault>("shopid>={0}", 7));
            Assert.Equal("店铺B", _session.ExecuteScalarToString("select shopname from sys_ShopDefault where shopid={0}", new object[] { 8 }));
        }

        [Fact]
        public void ValueWithQuoteReachesDatabaseIntact()
        {
            string name = "O'Neil's \"店\"; drop table sys_ShopDefault; --";
            Sys_ShopDefault e = Add(1, name);

            Assert.Equal(name, _session.GetEntityByKey<Sys_ShopDefault>(e.Id).Shopname);
            Assert.Equal(e.Id, _session.GetFristEntityByWhere<Sys_ShopDefault>("shopname={0}", name).Id);
            Assert.Equal(1, _session.GetCount<Sys_ShopDefault>(null));
        }

        [Fact]
        public void UpdateByKeyChangesOnlyThatRow()
        {
            Sys_ShopDefault a = Add(1, "A");
            Sys_ShopDefault b = Add(2, "B");

            Sys_ShopDefault read = _session.GetEntityByKey<Sys_ShopDefault>(a.Id);
            read.Remark = "已改";
            _session.UpdateByKey(read);

            Assert.Equal("已改", _session.GetEntityByKey<Sys_ShopDefault>(a.Id).Remark);
            Assert.Equal("A", _session.GetEntityByKey<Sys_ShopDefault>(a.Id).Shopname);
            Assert.Equal(string.Empty, _session.GetEntityByKey<Sys_ShopDefault>(b.Id).Remark);

            // Insert or update: an existing key updates, a new one inserts.
            read.Shopname = "A2";
            _session.InsertOrUpdateByKey(read);
            _session.InsertOrUpdateByKey(new Sys_ShopDefault { Shopid = 3, Shopname = "C" });
            Assert.Equal(3, _session.GetAllEntity<Sys_ShopDefault>().Count);
            // Insert numbers an entity copied with another database's id anew (and hands the number back); a key not there yet is inserted as given.
            Assert.Equal(4, _session.GetEntityByKey<Sys_ShopDefault>(_session.Insert(new Sys_ShopDefault { Id = a.Id, Shopid = 4 }).Id).Shopid);
            Assert.Equal("A2", _session.GetEntityByKey<Sys_ShopDefault>(a.Id).Shopname);
            _session.InsertOrUpdateByKey(new Sys_ShopDefault { Id = 90, Shopid = 5 });
            Assert.Equal(5, _session.GetEntityByKey<Sys_ShopDefault>(90).Shopid);
            Assert.Equal("A2", _session.GetEntityByKey<Sys_ShopDefault>(a.Id).Shopname);
        }

        [Fact]
        public void DeleteByKeyAndByWhere()
        {
            Sys_ShopDefault a = Add(1, "A");
            Sys_ShopDefault b = Add(2, "B");
            Add(2, "C");

            Assert.Equal(1, _session.DeleteByKey<Sys_ShopDefault>(a.Id));
            Assert.Null(_session.GetEntityByKey<Sys_ShopDefault>(a.Id));
            Assert.Equal(2, _session.DeleteByWhere<Sys_ShopDefault>("shopid={0}", 2));
            Assert.Empty(_session.GetAllEntity<Sys_ShopDefault>());
            Assert.Equal(0, _session.DeleteByKey(b));
        }

        [Fact]
        public void PagingReturnsTheAskedPage()
        {
            for (int i = 1; i <= 7; i++)
            {
                Add(i, "S" + i);
            }

            IList<Sys_ShopDefault> page2 = _session.GetEntityListByWhere<Sys_ShopDefault>("shopid>{0} order by shopid", new object[] { 0 }, 2, 3);
            Assert.Equal(new[] { 4, 5, 6 }, new[] { page2[0].Shopid, page2[1].Shopid, page2[2].Shopid });
            Assert.Single(_session.GetEntityListByWhere<Sys_ShopDefault>("1=1 order by shopid", new object[0], 3, 3));
            Assert.Equal(2, _session.GetDataTable("select * from sys_ShopDefault where shopid<{0} order by shopid", new object[] { 5 }, 2, 2).Rows.Count);
        }

        [Fact]
        public void RollbackUndoesInsertsOfTheTransaction()
        {
            _session.BeginTransaction();
            Add(1, "A");
            _session.Rollback();
            Assert.Equal(0, _session.GetCount<Sys_ShopDefault>(null));

            _session.InsertList<Sys_ShopDefault>(new List<Sys_ShopDefault> { new Sys_ShopDefault { Shopid = 1 }, new Sys_ShopDefault { Shopid = 2 } });
            Assert.Equal(new[] { 1, 2 }, _session.GetIdListByWhere<Sys_ShopDefault>("shopid>{0}", 0));
        }

        /// <summary>
        /// The order modules' SQL Server CE statements: CommonDao.DeletePrintLog's (print records older than two months go, the oldest hundred
        /// at a time) and an upgrade's nonclustered index.
        /// </summary>
        [Fact]
        public void SqlServerCeDateAddTopAndNonclusteredIndexRunOnSqlite()
        {
            _session.ExecuteNonQuery("create table bill_printInfo (id integer primary key autoincrement, printTime datetime null)");
            _session.ExecuteNonQuery("CREATE NONCLUSTERED INDEX printTime ON bill_printInfo(printTime)");
            for (int i = 0; i < 120; i++)
            {
                _session.ExecuteNonQuery("insert into bill_printInfo (printTime) values ({0})", DateTime.Now.AddMonths(-3).AddMinutes(i).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            _session.ExecuteNonQuery("insert into bill_printInfo (printTime) values ({0})", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"));

            Assert.Equal(120, (Int32)_session.ExecuteScalar("select count(id) from bill_printInfo where printTime<dateadd(m,-2,getdate())"));
            Assert.Equal(100, _session.ExecuteNonQuery("delete from bill_printInfo where id in (select top(100) id from bill_printInfo where printTime<dateadd(m,-2,getdate()) order by printTime ASC)"));
            Assert.Equal(21, _session.ExecuteScalarToInt("select count(*) from bill_printInfo"));
            Assert.Equal(101, _session.ExecuteScalarToInt("select min(id) from bill_printInfo"));
            Assert.Equal(1, _session.ExecuteScalarToInt("SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_printInfo' and index_name='printTime'"));
        }

        [Fact]
        public void SqlServerCeSchemaViewsAskSqlitesCatalogue()
        {
            // the order tools check their upgrades this way before they add a table, column or index
            _session.ExecuteNonQuery("create index ix_shopid on sys_ShopDefault(shopid)");
            Assert.Equal(1, _session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='SYS_SHOPDEFAULT'"));
            Assert.Equal(0, _session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'"));
            Assert.Equal(1, _session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.columns where table_name='sys_ShopDefault' and column_name='peopleInfo'"));
            Assert.Equal(0, _session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.columns where table_name='sys_ShopDefault' and column_name='encryptedData'"));
            Assert.Equal(1, _session.ExecuteScalarToInt("SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='sys_ShopDefault' and index_name='ix_shopid'"));
        }
}
}
