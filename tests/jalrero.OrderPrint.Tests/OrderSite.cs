using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Autofac;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

// The tool's CommonData and ToolServer's connection strings are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.OrderPrint.Tests
{
    /// <summary>
    /// The tool's order database as the tool opens it (CommonData.Initial with its tool view and a
    /// connection string), its tables and first rows made by the tool's upgrade script the way the
    /// shell runs it: every sql of every version, in order; and the container that the registers of
    /// the tool and of the modules it ships fill, as the shell's tool loading fills it.
    /// </summary>
    public sealed class OrderSite : IDisposable
    {
        private readonly string _dir;
        public readonly Session Db;

        /// <param name="container">the shell's container, when the job calls the marketplace through ToolServer; a new one otherwise</param>
        public OrderSite(IContainer container = null)
        {
            ObjectGetter.Container = container ?? new Container();
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("Jalrero.OrderCommon.") || Path.GetFileName(f) == "jalrero.OrderPrint.dll"))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(AssemblyName.GetAssemblyName(file))).Build(ObjectGetter.Container);
            }
            _dir = Path.Combine(Path.GetTempPath(), "orderprint-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new ToolView { Code = "ORDERPRINT" }, "Data source=" + Path.Combine(_dir, "nsdata.sdf"));
            Db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(UpdateDbSql.GetUpdateSql());
            foreach (XmlNode sql in xDoc.SelectNodes("root/version/sql"))
            {
                try { Db.ExecuteNonQuery(sql.InnerText.Trim()); }
                catch (Exception) when (sql.Attributes["allowFail"]?.Value == "true") { } // as UpgradeToolDb: a later version's table or column that is there already
            }
            Db.ReloadDbSchema();
        }

        /// <summary>
        /// An order of shop 1 with its products (name, price, count), as the download stores it.
        /// </summary>
        public int AddOrder(string ordercode, string receiver, decimal payment, params object[] products)
        {
            Bill_order order = new Bill_order();
            order.Shopid = 1;
            order.Ordercode = ordercode;
            order.Tradecode = "T" + ordercode;
            order.Receivername = receiver;
            order.State = (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS;
            order.Payment = payment;
            order.Postfee = 10;
            order.Isdelete = 0;
            Db.Insert(order);
            int id = Db.GetFristEntityByWhere<Bill_order>("ordercode={0}", ordercode).Id;
            for (int i = 0; i < products.Length; i += 3)
            {
                Bill_orderProduct product = new Bill_orderProduct();
                product.Bill_order_id = id;
                product.Productname = (string)products[i];
                product.Price = (decimal)products[i + 1];
                product.Nums = (int)products[i + 2];
                product.Refundstate = -1;
                Db.Insert(product);
            }
            return id;
        }

        public Bill_order Order(int id)
        {
            return Db.GetEntityByKey<Bill_order>(id);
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
