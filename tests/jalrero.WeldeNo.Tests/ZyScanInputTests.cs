using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.WeldeNo.Tests
{
    public partial class OrderJobTests
    {
        /// <summary>
        /// 扫描录入 (tool bar) → 拉取录入订单: the orders scanned in under the user's sign in the last ten days (the vendor's list, in the
        /// stand-in through the program's proxy setting) become new orders of the tool and are listed; another sign's and an older one are
        /// not, and a second pull adds none.
        /// </summary>
        [Fact]
        public void TheScanInputPullListsTheOrdersScannedUnderTheUsersSign()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (MarketSite market = new MarketSite())
            {
                StartShellWithTool();
                WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYScanInput", "ZYScanInputSign", "zy-sign-71");
                string stamp = DateTime.Now.Ticks.ToString();
                Func<string, string, int, string> scanned = (sign, code, days) => "{\"renrafenName\":\"" + sign + "\",\"orderTime\":\"" + DateTime.Now.AddDays(-days).ToString("yyyy-MM-dd HH:mm:ss")
                    + "\",\"OrderCode\":\"" + code + stamp + "\",\"ReceiverName\":\"扫" + code + "\",\"ReceiverPhone\":\"13900000071\",\"ReceiverAddress\":\"浙江省 杭州市 西湖区 文三路7号\",\"ProductName\":\"扫码杯\",\"ProductId\":\"SM71\"}";
                market.Put("zy", "scanorders", "[" + scanned("zy-sign-71", "S1", 1) + "," + scanned("zy-sign-71", "S2", 2) + "," + scanned("other", "S3", 1) + "," + scanned("zy-sign-71", "S4", 20) + "]");
                Session db = new Session(DbTypeEnum.Sqlite, Common.CommonData.ConnString);
                Form shell = null;
                try
                {
                    OrderListView list = StartList(out shell);

                    for (int pull = 0; pull < 2; pull++)
                    {
                        Use<ScanInputView>(dialog => Click(dialog, "拉取录入订单"), () => Item(list, "tsbScan").PerformClick());
                    }

                    Assert.Equal(new[] { "S1", "S2" }, list.dgvOrderList.Rows.Cast<DataGridViewRow>().Select(r => (r.Tag as Bill_order)?.Tradecode)
                        .Where(c => c != null && c.EndsWith(stamp)).Select(c => c.Substring(0, 2)).OrderBy(c => c));
                    Bill_order order = db.GetFristEntityByWhere<Bill_order>("tradeCode={0}", "S1" + stamp);
                    Assert.Equal("扫S1|浙江省 杭州市 西湖区|文三路7号", order.Receivername + "|" + order.Receiverdistrict + "|" + order.Receiverstreetaddress);
                    Assert.Equal(2, db.GetDataTable("select id from bill_order where tradeCode like '%" + stamp + "'").Rows.Count);
                }
                finally
                {
                    shell?.Close();
                    WebRequest.DefaultWebProxy = proxy;
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYScanInput", "ZYScanInputSign", "");
                }
            }
        }
    }
}
