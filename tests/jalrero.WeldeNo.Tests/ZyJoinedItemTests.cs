using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.WeldeNo.Tests
{
    /// <summary>
    /// The list's 系统设置 items and right-click jobs that reach the order modules' windows and e-waybill presenters (as the Mengtui and JD
    /// lists place them), clicked in the started list.
    /// </summary>
    public partial class OrderJobTests
    {
        /// <summary>
        /// Each 系统设置 item served by the order modules opens its window (the title of each window it opens, in turn).
        /// </summary>
        [Fact]
        public void EachModuleSettingsItemOpensItsWindow()
        {
            StartShellWithTool();
            ShareToolDbWithModules();
            Form shell = null;
            Dictionary<string, string> titles = new Dictionary<string, string>();
            try
            {
                OrderListView list = StartList(out shell);

                foreach (string text in new[] { "已拆单面单号查询", "单号使用统计", "安能快递盲区转件设置", "京东超区打印设置", "京东无界电子面单配置", "网点服务设置", "电子面单分享", "打印日志" })
                {
                    ToolStripDropDownButton settings = (ToolStripDropDownButton)Item(list, "tsdSysSetting");
                    titles[text] = string.Join("/", Opened(shell, settings.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text).PerformClick));
                }
            }
            finally
            {
                shell?.Close();
            }

            Assert.Equal(new Dictionary<string, string> {
                { "已拆单面单号查询", "电子面单号查询" }, { "单号使用统计", "电子面单号使用统计" }, { "安能快递盲区转件设置", "安能快递盲区转件设置" },
                { "京东超区打印设置", "京东超区打印设置" }, { "京东无界电子面单配置", "京东电子面单配置" }, { "网点服务设置", "设置网点服务" },
                { "电子面单分享", "电子面单共享/我的共享面单" }, { "打印日志", "打印记录" } }, titles);
        }

        /// <summary>
        /// Right-click 打印多个运单号（拆单） hands the chosen order to the order module's split print, whose window lists it.
        /// </summary>
        [Fact]
        public void TheSplitPrintItemOpensTheSplitPrintOfTheChosenOrder()
        {
            StartShellWithTool();
            string code = EnterOrder("韩一", "茶壶", 2);
            ShareToolDbWithModules();
            Form shell = null;
            string listed = null;
            try
            {
                OrderListView list = StartList(out shell);
                Choose(list, code);

                Opened(shell, Item(list, "tsPrintSplitLogistics").PerformClick, view =>
                {
                    DataGridView rows = Controls(view).OfType<DataGridView>().FirstOrDefault();
                    if (rows != null) listed = string.Join(",", rows.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value as string));
                });
            }
            finally
            {
                shell?.Close();
            }

            Assert.Contains(code, listed);
        }

        /// <summary>
        /// Right-click 获取新的运单号（换货单） asks the source the tool's 快递单模板 window keeps (ZYCaiNiaoPrintType): with 拼多多 the Pinduoduo
        /// e-waybill presenter answers for the order (here: no Pinduoduo shop set to fetch with), and the list tells that no number was got.
        /// </summary>
        [Fact]
        public void TheNewWaybillItemAsksTheKeptPinduoduoSource()
        {
            StartShellWithTool();
            string code = EnterOrder("杨二", "茶盘", 1);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByPDD");
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                Choose(list, code);
                // the order printed on an e-waybill template of 韵达
                new Session(DbTypeEnum.Sqlite, CommonData.ConnString).ExecuteNonQuery("update bill_order set logisticsNo = 'P1001', logisticsCompanyId = 12, logisticsPrintTmpName = '系统-电子面单-中通快递' where orderCode = {0}", code);
                Bill_order row = (Bill_order)list.dgvOrderList.SelectedRows[0].Tag;
                row.Logisticsno = "P1001";
                row.Logisticsprinttmpname = "系统-电子面单-中通快递";
                List<string> asked = new List<string>();

                Opened(shell, Item(list, "tsGetNewWaybillCode").PerformClick, box =>
                {
                    asked.Add(BoxText(box));
                    box.DialogResult = DialogResult.OK;
                });

                Assert.Equal(new[] { "确定要重新获取一个新的电子面单号吗？", "请先在打印设置里设置取拼多多电子面单的店铺！", "订单" + code + "获取电子面单号失败；" }, asked);
            }
            finally
            {
                shell?.Close();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "");
            }
        }

        /// <summary>
        /// Runs the click; each window it opens (modal or not) is given to the user's step, then closed unless the step closed it. Gives the
        /// windows' titles in turn.
        /// </summary>
        private static List<string> Opened(Form shell, Action click, Action<Form> user = null)
        {
            List<string> titles = new List<string>();
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Action take = delegate
            {
                Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !before.Contains(f) && f != shell
                    && f.GetType().DeclaringType != typeof(ExcuteUseProgessBar));
                if (view == null) return;
                before.Add(view);
                titles.Add(view.Text);
                if (user != null) user(view);
                if (view.Visible) view.Close();
            };
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate { timer.Stop(); take(); timer.Start(); };
            timer.Start();
            try
            {
                click();
            }
            finally
            {
                timer.Stop();
            }
            Application.DoEvents();
            take();
            return titles;
        }

        /// <summary>
        /// The tool's database where the order modules open this tool's (sys id 0) orders: ZYORDER/DB beside the modules' folder, which in the
        /// program is the tool's own folder (SessionHelper) and here is the test's output folder.
        /// </summary>
        private static void ShareToolDbWithModules()
        {
            string modules = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')), "ZYORDER", "DB");
            Directory.CreateDirectory(modules);
            string toolDb = System.Text.RegularExpressions.Regex.Match(CommonData.ConnString, "Data source=([^;]+)").Groups[1].Value.Trim();
            File.Copy(toolDb, Path.Combine(modules, "nsdata.sdf"), true);
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }
}
