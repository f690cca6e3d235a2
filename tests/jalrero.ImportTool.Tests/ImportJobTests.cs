using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.ImportTool.Common;
using jalrero.ImportTool.IPresenter;
using jalrero.ImportTool.IService;
using jalrero.ImportTool.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.ImportTool.Tests
{
    /// <summary>
    /// The tool as the shell runs it (the shell's container, database and ToolServer, the registers of the tool and of its modules,
    /// the tool initialised by its ToolPresenter): a Taobao data package imported as the package view's 下一步 starts it, a task
    /// deleted, and the checks of a chosen package.
    /// </summary>
    public class ImportJobTests
    {
        private const string Header = "version 1.00\r\ntitle,cid,price,num,description,picture,outer_id\r\n宝贝名称,宝贝类目,宝贝价格,宝贝数量,宝贝描述,新图片,商家编码\r\n";

        [Fact]
        public void APackageIsImportedSortedAndConvertedIntoATaskOfTheShopWithItsItemsAndPictures()
        {
            int shopId = StartShellWithTool();
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "items.csv"), Header
                + "纯棉T恤,50000436,39.00,20,<p>纯棉</p>,tshirt1:1:0:|;,IMP-001\r\n"
                // a row whose price is no number and whose last columns are missing: imported with price 0
                + "条纹T恤,50000436,价格待定,15\r\n", new UTF8Encoding(true));
            Directory.CreateDirectory(Path.Combine(dir, "pics"));
            File.WriteAllBytes(Path.Combine(dir, "pics", "tshirt1.tbi"), new byte[] { 1, 2, 3 });
            int lastTask = Tasks().Select(t => t.Id).DefaultIfEmpty(0).Max();

            ObjectGetter.GetPresenter<ISelectImportPackagePresenter>().OnNextStep(Path.Combine(dir, "items.csv"), Path.Combine(dir, "pics"), shopId);
            Pump(() => ImportPackageForm.GetInstance().Controls.OfType<ImportFinishedView>().Any());

            Assert.Contains("共2个商品，成功2个", ImportPackageForm.GetInstance().Controls.OfType<ImportFinishedView>().Single().Controls["lblResult"].Text);
            // The import task is gone; the task of the shop it was converted into is listed for upload, holding the items.
            Sp_task task = ObjectGetter.GetService<ITaskListService>().GetTaskList().Single(t => t.Id > lastTask);
            Assert.Equal(shopId, task.Shopid);
            Assert.Equal(new[] { task.Id }, Tasks().Where(t => t.Id > lastTask).Select(t => t.Id).ToArray());
            IList<Sp_item> items = ObjectGetter.GetService<ITaskListService>().getItemidsByTaskId(task.Id);
            Assert.Equal(new[] { "条纹T恤:0:15", "纯棉T恤:39:20" }, items.Select(i => i.Name + ":" + i.Price.ToString("0.##") + ":" + i.Nums).OrderBy(s => s, StringComparer.Ordinal).ToArray());
            Sp_pictures picture = ToolDb().GetEntityListByWhere<Sp_pictures>("itemId={0}", items.Single(i => i.Name == "纯棉T恤").Id).Single();
            Assert.Equal("tshirt1.jpg", Path.GetFileName(picture.Localpath.Replace('\\', '/')));
            Assert.Equal(picture.Localpath, items.Single(i => i.Name == "纯棉T恤").Photo);
            // the shop's task is of the shop's system (the upload wizard checks by it), and its pictures outlive the
            // import task, kept relative to the program's folder as the item check and the upload read them
            Assert.Equal(1, task.Sysid);
            Assert.True(File.Exists(AppConfig.CurrentDomainDirectory + "\\" + picture.Localpath));
            ImportPackageForm.GetInstance().Dispose();
        }

        /// <summary>
        /// A package item whose category the shop's platform does not know: the sort result is shown for it to be given one, and
        /// 下一步 there, with the item still without a category, shows the tool's message and stays on the result.
        /// </summary>
        [Fact]
        public void AnItemWithoutACategoryKeepsTheImportOnTheSortResultUntilItIsGivenOne()
        {
            List<string> shown = ImportAnItemWithoutACategory(import =>
            {
                import();
                Pump(() => ImportPackageForm.GetInstance().Controls.OfType<TransSortResultView>().Any() || ImportPackageForm.GetInstance().Controls.OfType<TranDetailView>().Any());
                Assert.Empty(ImportPackageForm.GetInstance().Controls.OfType<TranDetailView>());

                // 下一步 (the button's click, the window not being shown here)
                ImportPackageForm.GetInstance().Controls.OfType<TransSortResultView>().Single().Presenter.TransSortResultNext();
                Application.DoEvents();
            });

            Assert.Contains("有商品未匹配到目标类目，这些商品需在上传前设置类目", shown);
            Assert.Single(ImportPackageForm.GetInstance().Controls.OfType<TransSortResultView>());
            Assert.Empty(ImportPackageForm.GetInstance().Controls.OfType<TranDetailView>());
            ImportPackageForm.GetInstance().Dispose();
        }

        /// <summary>
        /// The import window closed on the sort result, then the same package imported again from the same screen: 删除 on the result
        /// shown again removes the item from the sort.
        /// </summary>
        [Fact]
        public void TheSortResultOfAnImportAfterOneClosedOnItStillDeletesTheItemClicked()
        {
            Func<Control, IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
            ImportAnItemWithoutACategory(import =>
            {
                import();
                Pump(() => ImportPackageForm.GetInstance().Controls.OfType<TransSortResultView>().Any());
                ImportPackageForm.GetInstance().Controls.OfType<TransSortResultView>().Single().Presenter.StopTransSortResult();
                import();
                Pump(() => ImportPackageForm.GetInstance().Controls.OfType<TransSortResultView>().Any());

                DataGridView grid = all(ImportPackageForm.GetInstance()).OfType<DataGridView>().Single(g => g.Parent is Renrafen.Tool.ComModule.TransSort.View.TransSortResultView);
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Delete"].Index, 0) });
            });

            Assert.Empty(ToolDb().GetEntityListByWhere<Sp_transferRecord>("1=1"));
            ImportPackageForm.GetInstance().Dispose();
        }

        /// <summary>
        /// A task of a Tmall shop goes to the Tmall upload (as the task list's 继续上传 starts it): its first step converts the task's
        /// items into Tmall products by the category's publishing rules and checks them (uploadState 2); 下一步 matches each product's
        /// key properties on the platform and adds the product it lacks; the picture step queues the items, and the last step
        /// publishes each item by the category's item rules onto that product.
        /// </summary>
        [Fact]
        public void ATmallShopsTaskIsUploadedAsATmallProductAndAnItemOnIt()
        {
            using (Renrafen.Tests.MarketSite market = new Renrafen.Tests.MarketSite())
            {
                Sp_item item;
                Sp_task task = StartTmallTask(market, out item);
                Session db = ToolDb();

                Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter.ITmallProductCompleteCheckPresenter first =
                    ObjectGetter.GetPresenter<Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter.ITmallProductCompleteCheckPresenter>();
                first.ToolCode = CommonData.ToolCode;
                first.Start(task);
                Pump(() => db.GetEntityByKey<Sp_task>(task.Id).Uploadstate == 2);
                Cp_item product = db.GetEntityListByWhere<Cp_item>("taskId={0}", task.Id).Single();
                Assert.Equal(new object[] { item.Id, "纯棉T恤", "20000:3223" }, new object[] { product.ItemId, product.Name, product.Props });

                first.UploadTmallProduct(db.GetEntityByKey<Sp_task>(task.Id), true);
                Pump(() => db.GetEntityByKey<Sp_item>(item.Id).Productid > 0);
                JObject added = JArray.Parse(market.Read("taobao", "products")).OfType<JObject>().Single();
                Assert.Equal("3223", (string)added["props"]["prop_20000"]);
                Assert.Equal((int)added["product_id"], db.GetEntityByKey<Sp_item>(item.Id).Productid);

                Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter.IFourthPicMoveCheckPrensenter pictures =
                    ObjectGetter.GetPresenter<Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter.IFourthPicMoveCheckPrensenter>();
                pictures.ToolCode = CommonData.ToolCode;
                pictures.Start(db.GetEntityByKey<Sp_task>(task.Id));
                // the last step ends with every item uploaded (uploadState 16)
                Pump(() => db.GetEntityByKey<Sp_task>(task.Id).Uploadstate == 16);
                JObject published = JArray.Parse(market.Read("taobao", "items")).OfType<JObject>().Single();
                Assert.Equal(db.GetEntityByKey<Sp_item>(item.Id).Onlinekey, (string)published["num_iid"]);
                Assert.Equal(new[] { "tm-shop", "纯棉T恤", (string)added["product_id"] }, new[] { (string)published["nick"], (string)published["title"], (string)published["product_id"] });
            }
        }

        /// <summary>
        /// 批量编辑 of the Tmall product list (the upload's first step) opens the editor of the chosen products' fields, named by their
        /// category's product rules; a brand changed there is kept on the product, and the product upload sends it.
        /// </summary>
        [Fact]
        public void ABrandChangedByBatchEditInTheTmallProductListIsKeptAndUploaded()
        {
            using (Renrafen.Tests.MarketSite market = new Renrafen.Tests.MarketSite())
            {
                Sp_item item;
                Sp_task task = StartTmallTask(market, out item);
                Session db = ToolDb();
                Renrafen.Tool.ComModule.UploadTmallItemStep.Presenter.TmallProductCompleteCheckPresenter first =
                    (Renrafen.Tool.ComModule.UploadTmallItemStep.Presenter.TmallProductCompleteCheckPresenter)ObjectGetter.GetPresenter<Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter.ITmallProductCompleteCheckPresenter>();
                first.ToolCode = CommonData.ToolCode;
                first.Start(task);
                Pump(() => db.GetEntityByKey<Sp_task>(task.Id).Uploadstate == 2);
                // the step's view, showing the product list, on a window as the shell shows it
                Control list = first.ShowTmallProductListPresenter.DisplayView;
                Form form = new Form { ClientSize = new System.Drawing.Size(900, 500) };
                form.Controls.Add(list.Parent.Parent);
                form.Show();
                Application.DoEvents();
                list.Controls.OfType<DataGridView>().Single().Rows[0].Selected = true;
                string fields = null;
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                user.Tick += delegate
                {
                    Form editor = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "批量修改天猫产品属性" && f.Visible);
                    if (editor == null) return;
                    user.Stop();
                    DataGridView grid = editor.Controls.OfType<DataGridView>().Last();
                    fields = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                    grid.Rows[0].Cells[1].Value = "Adidas";
                    editor.Controls.OfType<Button>().Single(b => b.Text == "保存").PerformClick();
                };
                user.Start();
                list.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "批量编辑").PerformClick();
                user.Stop();
                form.Dispose();

                Assert.Equal("品牌", fields);
                Assert.Equal("20000:3224", db.GetEntityListByWhere<Cp_item>("taskId={0}", task.Id).Single().Props);
                first.UploadTmallProduct(db.GetEntityByKey<Sp_task>(task.Id), true);
                Pump(() => db.GetEntityByKey<Sp_item>(item.Id).Productid > 0);
                Assert.Equal("3224", (string)JArray.Parse(market.Read("taobao", "products")).OfType<JObject>().Single()["props"]["prop_20000"]);
            }
        }

        /// <summary>
        /// A product that the platform already holds for the item's key properties is matched: the upload updates that product
        /// and keeps its id on the item, and adds no second one.
        /// </summary>
        [Fact]
        public void AProductThePlatformAlreadyHoldsIsMatchedAndUpdatedNotAddedAgain()
        {
            using (Renrafen.Tests.MarketSite market = new Renrafen.Tests.MarketSite())
            {
                Sp_item item;
                Sp_task task = StartTmallTask(market, out item);
                market.Put("taobao", "products", "[{\"product_id\":500,\"nick\":\"tm-shop\",\"category_id\":\"50000436\",\"props\":{\"prop_20000\":\"3223\"}}]");
                Session db = ToolDb();

                Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter.ITmallProductCompleteCheckPresenter first =
                    ObjectGetter.GetPresenter<Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter.ITmallProductCompleteCheckPresenter>();
                first.ToolCode = CommonData.ToolCode;
                first.Start(task);
                Pump(() => db.GetEntityByKey<Sp_task>(task.Id).Uploadstate == 2);
                first.UploadTmallProduct(db.GetEntityByKey<Sp_task>(task.Id), true);
                Pump(() => db.GetEntityByKey<Sp_item>(item.Id).Productid > 0);

                Assert.Equal(500, db.GetEntityByKey<Sp_item>(item.Id).Productid);
                Assert.Equal(new[] { "500" }, JArray.Parse(market.Read("taobao", "products")).Select(p => (string)p["product_id"]).ToArray());
            }
        }

        [Fact]
        public void DeletingATaskRemovesItWithItsItemsAndTheirDetails()
        {
            StartShellWithTool();
            Session db = ToolDb();
            Sp_task task = db.Insert(new Sp_task { Shopid = 1, Datatype = 1, Modifytime = DateTime.Now });
            Sp_item item = db.Insert(new Sp_item { Taskid = task.Id, Name = "待删除" });
            db.Insert(new Sp_itemContent { Itemid = item.Id });
            Sp_item other = db.Insert(new Sp_item { Taskid = task.Id + 1000, Name = "别的任务" });

            ObjectGetter.GetPresenter<ITaskListPresenter>().DeleteTask(task.Id);

            Assert.DoesNotContain(Tasks(), t => t.Id == task.Id);
            Assert.Empty(db.GetEntityListByWhere<Sp_item>("taskId={0}", task.Id));
            Assert.Empty(db.GetEntityListByWhere<Sp_itemContent>("itemId={0}", item.Id));
            Assert.NotNull(db.GetEntityByKey<Sp_item>(other.Id));
        }

        [Fact]
        public void APackageIsRefusedWithTheToolsMessageUnlessItIsANonEmptyCsvOfAKnownPlatform()
        {
            StartShellWithTool();
            ISelectImportpackageService service = ObjectGetter.GetService<ISelectImportpackageService>();
            string dir = NewFolder();
            Func<string, string, string> check = (name, text) =>
            {
                string file = Path.Combine(dir, name);
                if (text != null)
                {
                    File.WriteAllText(file, text, new UTF8Encoding(true));
                }
                string msg;
                SysEnum sys;
                bool ok = service.CheckFile(text == null && name == "" ? "" : file, out msg, out sys);
                return ok ? "ok:" + (int)sys : msg;
            };

            Assert.Equal("请选择数据包文件", check("", null));
            Assert.Equal("选择的文件不存在，请重新选择", check("none.csv", null));
            Assert.Equal("数据包必须为CSV格式", check("items.txt", Header + "纯棉T恤,1,2,3,4,5,6\r\n"));
            Assert.Equal("请选择格式正确的淘宝或拍拍数据包", check("other.csv", "name,price,count\r\nT恤,1,2\r\n"));
            Assert.Equal("数据包不能为空，请重新选择", check("empty.csv", "宝贝名称,宝贝价格,宝贝数量\r\n"));
            // Taobao behind its version line, Paipai behind its app lines, JD by its column; the platforms to import into leave out
            // the package's own.
            Assert.Equal("ok:1", check("taobao.csv", Header + "纯棉T恤,1,2,3,4,5,6\r\n"));
            Assert.Equal("ok:2", check("paipai.csv", "appname,x\r\nloginid,y\r\n产品ID,商品名称,价格\r\n1,T恤,2\r\n"));
            Assert.Equal("ok:9", check("jd.csv", "商品名称,价格,库存\r\nT恤,1,2\r\n"));
            Assert.Equal(new[] { 2, 7 }, service.GetAimSysList(SysEnum.淘宝).Select(s => s.Id).ToArray());
        }

        /// <summary>
        /// The tool started with a Taobao shop and a Taobao package of one item whose category the platform does not know; user is given
        /// the package view's 下一步 for it (one presenter, as the tool's start screen keeps it), each message box shown meanwhile closed
        /// as the user closes it. Answers the texts of those messages.
        /// </summary>
        private static List<string> ImportAnItemWithoutACategory(Action<Action> user)
        {
            int shopId = StartShellWithTool();
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "items.csv"), Header + "无类目商品,99999999,39.00,20,<p>纯棉</p>,tshirt9:1:0:|;,IMP-009\r\n", new UTF8Encoding(true));
            Directory.CreateDirectory(Path.Combine(dir, "pics"));
            File.WriteAllBytes(Path.Combine(dir, "pics", "tshirt9.tbi"), new byte[] { 1, 2, 3 });
            ISelectImportPackagePresenter import = ObjectGetter.GetPresenter<ISelectImportPackagePresenter>();
            List<string> shown = new List<string>();
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                closer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null) { shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)); box.Close(); }
                };
                closer.Start();
                user(() => import.OnNextStep(Path.Combine(dir, "items.csv"), Path.Combine(dir, "pics"), shopId));
            }
            return shown;
        }

        /// <summary>
        /// The shell and tool started with a Tmall shop on the stand-in (category 50000436: its product rules ask for the brand, its
        /// item rules for the fields the item check reads) and a task of the shop holding one item of brand Nike; the task.
        /// </summary>
        private static Sp_task StartTmallTask(Renrafen.Tests.MarketSite market, out Sp_item item)
        {
            const string Brand = "<field id=\\\"prop_20000\\\" name=\\\"品牌\\\" type=\\\"singleCheck\\\"><options><option displayName=\\\"Nike\\\" value=\\\"3223\\\"/><option displayName=\\\"Adidas\\\" value=\\\"3224\\\"/></options></field>";
            market.Put("taobao", "shops", "[{\"user_id\":8201,\"nick\":\"tm-shop\",\"type\":\"B\",\"session\":\"TOKEN-8201\"}]");
            market.Put("taobao", "productrules", "[{\"category_id\":\"50000436\",\"add_product_rule\":\"<itemRule>" + Brand + "</itemRule>\",\"match_product_rule\":\"<itemRule>" + Brand + "</itemRule>\"}]");
            // the fields the item check reads, as plain inputs
            string inputs = string.Concat(new[] { "title", "price", "quantity", "short_title", "sell_point", "item_status", "item_type", "stuff_status", "auction_point", "has_warranty", "valid_thru" }
                .Select(id => "<field id=\\\"" + id + "\\\" name=\\\"" + id + "\\\" type=\\\"input\\\"/>"));
            market.Put("taobao", "itemrules", "[{\"category_id\":\"50000436\",\"add_item_rule\":\"<itemRule>" + inputs + Brand + "</itemRule>\"}]");
            StartShellWithTool();
            Session shell = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            Sys_shop shop = shell.Insert(new Sys_shop { Sysid = 1, Name = "tm-shop", Username = "tm-shop", Istmall = 1,
                Authcode = RijndaelCrypt.EncryptTo("TOKEN-8201"), R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30) });
            Sys_sysSort sort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, "50000436");
            Sys_sysProperty brand = shell.Insert(new Sys_sysProperty { Sysid = 1, Sortid = sort.Id, Name = "品牌", Keys = "20000", Valuetype = 0 });
            Session db = ToolDb();
            Sp_task task = db.Insert(new Sp_task { Shopid = shop.Id, Sysid = 1, Istmall = 1, Datatype = 1, Modifytime = DateTime.Now });
            item = db.Insert(new Sp_item { Taskid = task.Id, Del = 0, Sysid = 1, Shopid = shop.Id, Name = "纯棉T恤", Code = "IMP-001", Syssortid = sort.Id,
                Price = 39, Nums = 20, Photo = "http://img.example/t.jpg", Province = "浙江", City = "杭州", Selltype = "b", Shipway = "1", Shipslow = 10, Shipfast = 10, Shipems = 20 });
            db.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>纯棉</p>" });
            db.Insert(new Sp_property { Itemid = item.Id, Propertyid = brand.Id, Name = "Nike", Value = "20000:3223", Issellpro = 0, Shopid = shop.Id, Sysid = 1 });
            db.Insert(new Sp_pictures { Itemid = item.Id, Url = "http://img.example/t.jpg" });
            db.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = sort.Id });
            return task;
        }

        private static IList<Sp_task> Tasks()
        {
            return ToolDb().GetEntityListByWhere<Sp_task>("1=1");
        }

        private static Session ToolDb()
        {
            return new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
        }

        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "importtool-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The shell started in this test's folder with its database and ToolServer, a Taobao shop in it, the registers of the tool
        /// and its modules run into its container and the tool initialised by its ToolPresenter; the shop's id.
        /// </summary>
        private static int StartShellWithTool()
        {
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            // ToolServer's label for cross-thread calls is made on this thread, which pumps its messages below.
            Call(programPresenter, "InitialToolServer");
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.ImportTool.dll") || Path.GetFileName(f).StartsWith("Renrafen.Tool.ComModule.")))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(AssemblyName.GetAssemblyName(file))).Build(ObjectGetter.Container);
            }

            Sys_shop shop = new Sys_shop();
            shop.Sysid = 1;
            shop.Name = "导入测试店";
            shop.Username = "tb-import";
            int shopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;

            IList<ToolBaseDataTypeEnum> baseData;
            ObjectGetter.GetPresenter<IToolPresenter>().OnInitialTool(out baseData, new ToolView { Code = "IMPORTTOOL" });
            return shopId;
        }

        /// <summary>
        /// Runs this thread's messages (the workers' calls through ToolServer.InvokeLabel) until the condition holds.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
