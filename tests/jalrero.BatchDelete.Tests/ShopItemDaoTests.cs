using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using jalrero.BatchDelete.Common;
using jalrero.BatchDelete.Dao;
using jalrero.BatchDelete.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Xunit;

namespace jalrero.BatchDelete.Tests
{
    public class ShopItemDaoTests : IDisposable
    {
        private readonly string _dir;

        /// <summary>
        /// The tool's database as the tool opens it (CommonData.Initial with its tool view and a
        /// connection string), its tables made by the tool's upgrade script the way the shell
        /// runs it: every sql of every version, in order.
        /// </summary>
        public ShopItemDaoTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "batchdel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            string connString = "Data source=" + Path.Combine(_dir, "nsdata.sdf");
            CommonData.Initial(new ToolView { Code = "BATCHDEL" }, connString);

            Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(UpdateDbSql.GetUpdateSql());
            foreach (XmlNode sql in xDoc.SelectNodes("root/version/sql"))
            {
                session.ExecuteNonQuery(sql.InnerText.Trim());
            }
            Add(session, 1, "101", "红色T恤", "A1", 1, 0);
            Add(session, 1, "102", "蓝色裤子", "B2", 0, 0);
            Add(session, 1, "103", "红色帽子", "C3", 1, 1);
            Add(session, 2, "201", "红色围巾", "D4", 1, 0);
        }

        private static void Add(Session session, int shopId, string onlinekey, string name, string code, int state, int del)
        {
            Shop_item item = new Shop_item();
            item.Shopid = shopId;
            item.Onlinekey = onlinekey;
            item.Name = name;
            item.Code = code;
            item.State = state;
            item.Del = del;
            session.Insert(item);
        }

        private static string[] Keys(IList<Shop_item> items)
        {
            return items.Select(i => i.Onlinekey).OrderBy(k => k).ToArray();
        }

        [Fact]
        public void QueryKeepsTheShopsUndeletedItemsByStateAndKeywordsAndDeleteHidesTheItem()
        {
            ShopItemDao dao = new ShopItemDao();

            Assert.Equal(new[] { "101", "102" }, Keys(dao.GetShopItem(1, -10, "", "")));
            Assert.Equal(new[] { "101" }, Keys(dao.GetShopItem(1, 1, "", "")));
            // Comma-separated keywords match a name or a code containing any one of them.
            Assert.Equal(new[] { "101", "102" }, Keys(dao.GetShopItem(1, -10, "", "红色,B2")));
            Assert.Equal(new[] { "102" }, Keys(dao.GetShopItem(1, -10, "", "裤")));

            dao.DeleteItem("101");

            Assert.Equal(new[] { "102" }, Keys(dao.GetShopItem(1, -10, "", "")));
            Assert.Equal(1, dao.GetShopItemByOnlinekey("101").Del);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
