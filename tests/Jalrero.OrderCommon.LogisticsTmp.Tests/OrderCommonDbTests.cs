using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Xunit;

namespace Jalrero.OrderCommon.LogisticsTmp.Tests
{
    [Collection("order-common db")]
    public class OrderCommonDbTests : ModuleSite
    {
        /// <summary>
        /// The order modules' start (CommonData.Initial) brings an older database up to date: bill_SplitRecord gets its waybillCode
        /// though another table has one, and bill_Express its shopId though it has its orderCode already.
        /// </summary>
        [Fact]
        public void AnOlderDatabaseGetsTheSplitRecordsWaybillCodeAndTheExpressShopId()
        {
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.CommonConnString);
            db.ExecuteNonQuery("create table bill_JDWaybill (id integer primary key autoincrement, waybillCode nvarchar(100))");
            db.ExecuteNonQuery("create table bill_SplitRecord (id integer primary key autoincrement, orderCode nvarchar(100))");
            db.ExecuteNonQuery("create table bill_Express (id integer primary key autoincrement, orderCode nvarchar(100))");

            CommonDao.CreateSplitRecordTable();
            foreach (string sql in CommonDao.InsertExpressFiled())
            {
                db.ExecuteNonQuery(sql);
            }

            db.ExecuteNonQuery("insert into bill_SplitRecord (orderCode, waybillCode) values ({0}, {1})", "S1", "W1");
            db.ExecuteNonQuery("insert into bill_Express (orderCode, shopId) values ({0}, {1})", "S1", 7);
            Assert.Equal("W1", db.ExecuteScalarToString("select waybillCode from bill_SplitRecord where orderCode={0}", "S1"));
            Assert.Equal(7, db.ExecuteScalarToInt("select shopId from bill_Express where orderCode={0}", "S1"));
        }
    }
}
