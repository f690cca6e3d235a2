using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// One test a job of the shell, through the presenters and services resolved from the
    /// program's own container.
    /// </summary>
    public class ShellJobTests : IClassFixture<ShellSite>
    {
        private readonly ShellSite _site;

        public ShellJobTests(ShellSite site)
        {
            _site = site;
        }

        /// <summary>
        /// 系统基础数据更新 (started after login) fills the district table from the vendor's base data as the sign-in stand-in ships
        /// it (provinces, cities and their districts, which the order downloads look up by name); a second update brings only
        /// rows added since.
        /// </summary>
        [Fact]
        public void SysBaseDataUpdate_FillsTheDistrictsFromTheVendor_AndFetchesOnlyNewRowsLater()
        {
            string file = System.IO.Path.Combine(_site.BaseDataDir, "Sys_sysDistrict.txt");
            string[] shipped = System.IO.File.ReadAllLines(System.IO.Path.Combine(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory, "signin-basedata", "Sys_sysDistrict.txt"));
            System.IO.File.WriteAllLines(file, shipped.Take(shipped.Length - 1));
            ObjectGetter.GetPresenter<ISysBaseDataPresenter>().Start();
            System.IO.File.AppendAllText(file, shipped.Last() + "\n");
            ObjectGetter.GetPresenter<ISysBaseDataPresenter>().Start();

            // the downloads look the receiver's district up among its city's rows by name; the slips read its parent (the city)
            Sys_sysDistrict province = ToolServer.BaseData.GetDistrictByParentId(1, 0).Single(d => d.District == "浙江省");
            Sys_sysDistrict city = ToolServer.BaseData.GetDistrictByParentId(1, province.Id).First();
            Sys_sysDistrict district = ToolServer.BaseData.GetDistrictByParentName(1, "杭州市").Single(d => d.District == "西湖区");
            string[] last = shipped.Last().Split('|');
            Assert.Equal(new object[] { "杭州市", "330106", city.Id, 3, 1 }, new object[] { city.District, district.Districtcode, district.Parentid, district.Levels,
                ToolServer.BaseData.GetDistrictByParentName(int.Parse(last[0]), last[3]).Count(d => d.District == last[1]) });
        }

        /// <summary>
        /// The first login of a new install takes the shipped database's user 默认用户, who then owns the shops set up.
        /// </summary>
        [Fact]
        public void Login_FirstTimeWithoutPassword_SignsInThroughStandIn()
        {
            _site.NewDatabase();
            CurrentLoginUser.Sequence = null;
            LoginViewEntity entity = new LoginViewEntity();
            entity.Password = string.Empty;

            Assert.True(ObjectGetter.GetService<ILoginService>().Login(entity));

            // 替身服务器接受了程序的账号，给出会话序号
            Assert.False(string.IsNullOrEmpty(CurrentLoginUser.Sequence));
            Assert.Equal("默认用户", CurrentLoginUser.UserName);

            // 起始页“其他工具”的每个工具都随程序发布：在程序目录的 Tool/<编码>/ 中（双击时从那里加载）
            System.Data.DataTable listed = new Renrafen.DataUtil.Session(Renrafen.CommonUtil.AppConfig.DbType, Renrafen.CommonUtil.AppConfig.SqlServerCe_Conn)
                .GetDataTable("select productCode from tool_productSort where sortCode = {0}", new object[] { "JALRERO_TOOL" }, 1, 1000);
            string shipped = System.IO.Path.Combine(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory, "..", "..", "..", "..", "bin", "Tool");
            Assert.Empty(listed.Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).Where(code => !System.IO.Directory.Exists(System.IO.Path.Combine(shipped, code))));
        }

        [Fact]
        public void ShopSetUp_AddEditThenDeleteShop()
        {
            IShopPresenter presenter = ObjectGetter.GetPresenterByName<IShopPresenter>(ShopPresenterTypeEnum.ShopPresenter_WM.ToString());
            ShopViewEntity added = NewWmShop("wm-account-1", "微盟小店");
            presenter.OnSave(added);

            ShopViewEntity saved = ObjectGetter.GetService<IShopSetService>().GetShops().Single(s => s.Acount == "wm-account-1");
            Assert.Equal("微盟小店", saved.ShopName);

            ShopViewEntity edited = NewWmShop("wm-account-1", "微盟新名字");
            edited.ShopId = saved.ShopId;
            presenter.OnSave(edited);

            IList<ShopViewEntity> shops = ObjectGetter.GetService<IShopSetService>().GetShops().Where(s => s.Acount == "wm-account-1").ToList();
            Assert.Single(shops);
            Assert.Equal(saved.ShopId, shops[0].ShopId);
            Assert.Equal("微盟新名字", shops[0].ShopName);

            ObjectGetter.GetService<IStartPageService>().DelShop(saved.ShopId);
            Assert.DoesNotContain(ObjectGetter.GetService<IShopSetService>().GetShops(), s => s.ShopId == saved.ShopId);
        }

        [Fact]
        public void Messages_FetchedFromServerAfterLogin_AreRaisedAndKept()
        {
            System.IO.File.WriteAllText(_site.MsgsFile, "7||qqdpfz|" + DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss") + "|新功能|订单打印已更新\n", System.Text.Encoding.UTF8);
            Login_FirstTimeWithoutPassword_SignsInThroughStandIn();
            IMsgGetService msgGetService = ObjectGetter.GetService<IMsgGetService>();
            IList<Sys_msg> raised = null;
            msgGetService.HaveGetMsg += delegate (IList<Sys_msg> msgList) { raised = msgList; };

            msgGetService.Start();
            // 消息服务在后台线程取消息，经 ToolServer.InvokeLabel 回到本线程触发事件
            DateTime until = DateTime.Now.AddSeconds(30);
            while (raised == null && DateTime.Now < until)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            msgGetService.Stop();

            Assert.NotNull(raised);
            Assert.Equal("新功能", raised.Single().Title);
            MsgViewEntity kept = ObjectGetter.GetService<IMsgService>().GetLatestMsg().Single(m => m.Msg.Id == 7);
            Assert.Equal("订单打印已更新", kept.Msg.Content);

            // 消息 opened on it (as the reminder does): the list shows its title, the content area the page's text without markup
            string listed = null, content = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                System.Windows.Forms.Form view = System.Windows.Forms.Application.OpenForms.OfType<IMsgView>().OfType<System.Windows.Forms.Form>().FirstOrDefault();
                if (view == null) return;
                timer.Stop();
                listed = ((System.Windows.Forms.ListView)view.Controls.Find("lvMsg", true)[0]).SelectedItems[0].SubItems[1].Text;
                content = view.Controls.Find("txtContent", true)[0].Text;
                view.Close();
            };
            timer.Start();
            ObjectGetter.GetPresenter<IMsgPresenter>().Start("7");
            Assert.Equal("新功能", listed);
            Assert.Equal("新功能\r\n" + kept.Msg.Sendername + "于" + kept.Msg.Crtdate.ToString("yyyy-MM-dd") + "发送\r\n订单打印已更新", content);
        }

        /// <summary>
        /// 日志回传 of a JD login record while the IP lookup page is out of reach (a proxy where nothing answers): the upload fails
        /// quietly, as a failed upload does, and the job goes on.
        /// </summary>
        [Fact]
        public void JdLogUpload_WithTheIpLookupOutOfReach_FailsQuietly()
        {
            System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:1/");
            try
            {
                Assert.Null(Record.Exception(() => Business.Service.JDYCHLogService.UpdateLog(new Sys_sysLog { Method = "login", Userid = "jd-user" }, 0)));
            }
            finally
            {
                System.Net.WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void ToolsProductData_FindsSortsOfAPlatform()
        {
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(Renrafen.CommonUtil.AppConfig.DbType, Renrafen.CommonUtil.AppConfig.SqlServerCe_Conn);
            session.ExecuteNonQuery("insert into sys_sysSort (id, sysId, name, keys, parentId, del) values ({0}, 1, {1}, {2}, 0, 0)", 501, "女装", "16");
            session.ExecuteNonQuery("insert into sys_sysSort (id, sysId, name, keys, parentId, del) values ({0}, 1, {1}, {2}, 501, 0)", 502, "连衣裙", "50010850");

            IProductData productData = ToolServer.ProductData;

            Assert.Equal(502, productData.GetSortBySysIdAndKeys(1, "50010850").Id);
            Assert.Equal("连衣裙", productData.GetSortsByParentId(1, 501).Single().Name);
        }

        [Fact]
        public void Settings_SavedThroughPresenter_AreReadBack()
        {
            ISetService setService = ObjectGetter.GetService<ISetService>();
            SetViewEntity entity = setService.GetSetViewEntity();
            entity.ExitApp.SelectOpe = 1;
            entity.ExitApp.NoRemindNextTime = true;

            ObjectGetter.GetPresenter<ISetPresenter>().OnSave(entity);

            SetViewEntity readBack = setService.GetSetViewEntity();
            Assert.Equal(1, readBack.ExitApp.SelectOpe);
            Assert.True(readBack.ExitApp.NoRemindNextTime);
        }

        [Fact]
        public void OpenTool_NotInstalled_MainWindowSaysSoAndOpensNoPage()
        {
            RecordingMainView view = new RecordingMainView();
            ObjectGetter.Container.AddRegistration(new Autofac.Registrars.ComponentRegistration(
                typeof(RecordingMainView), new List<Type> { typeof(IMainView) }, new List<string>(), false));
            RecordingMainView.Last = null;

            IMainPresenter presenter = ObjectGetter.GetPresenter<IMainPresenter>();
            presenter.OpenTool("NOTINSTALLEDTOOL", "没有的工具");

            RecordingMainView shown = RecordingMainView.Last;
            Assert.NotNull(shown);
            Assert.Empty(shown.Added);
            Assert.Contains("未安装", shown.Errors.Single());

            // 主菜单“批量删除商品”给出的是菜单编码，打开的是同名功能工具 BATCHDEL（测试目录中未安装）
            presenter.OpenTool("TaobaoItemDelForTool", "批量删除商品");
            Assert.Contains("（BATCHDEL）", shown.Errors.Last());
            // 菜单“商品搬家”是复制商品工具 COPYTOOL 的另一名称
            presenter.OpenTool("ItemCopyForTool", "商品搬家");
            Assert.Contains("（COPYTOOL）", shown.Errors.Last());
        }

        internal static ShopViewEntity NewWmShop(string account, string name)
        {
            ShopViewEntity shop = new ShopViewEntity();
            shop.SysId = (int)ShopPresenterTypeEnum.ShopPresenter_WM;
            shop.Acount = account;
            shop.ShopName = name;
            shop.AuthCode = "auth-code";
            // 微盟的公众号（UserId）在同一平台下也不能重复
            shop.UserId = (uint)account.GetHashCode();
            shop.W2_expires_in = DateTime.Now.AddDays(30);
            shop.HasExpiryInfo = true;
            return shop;
        }
    }

    /// <summary>
    /// 记录主窗口收到的调用（不显示窗口）
    /// </summary>
    internal class RecordingMainView : IMainView
    {
        public static RecordingMainView Last;

        public RecordingMainView()
        {
            Last = this;
        }

        public readonly List<string> Errors = new List<string>();
        public readonly List<ToolViewBase> Added = new List<ToolViewBase>();

        public IMainPresenter Presenter { get; set; }

        public void CloseToolView(string toolCode, params string[] args) { }

        public bool CloseToolViews(string toolCode, params string[] args) { return false; }

        public void ShowUseDialog() { }

        public void Initial(int noReadMsgCount, string ver, string mainVer, string backFile, string exparydate, int exparyday) { }

        public void AddToolView(ToolViewBase toolView, bool disposeWhenRemove) { Added.Add(toolView); }

        public ToolViewBase GetToolView(string toolCode, params string[] args) { return Added.FirstOrDefault(t => t.Code == toolCode); }

        public ToolViewBase GetCurrentTool() { return Added.LastOrDefault(); }

        public void DisplayPage(string toolCode, params string[] args) { }

        public void DisplayErrMessage(string message) { Errors.Add(message); }

        public void MsgPollingInitial(IDictionary<string, string> dicMsg) { }
    }
}
