using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using jalrero.MTOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.MTOrderPrint.Tests
{
    public sealed partial class MtJobTests
    {
        /// <summary>
        /// 下载订单 of 全部网店 by 仅增量下载最近更新的订单, where the second shop's download fails (Mengtui refuses its token): the
        /// all-shops resume point is not moved, so the next incremental run of all shops still reaches that shop's orders.
        /// </summary>
        [Fact]
        public void DownloadAllShopsIncrementally_WithAShopThatFails_LeavesTheAllShopsResumePoint()
        {
            new Session().Insert(new Sys_shop { Sysid = 49, Name = "萌推二号", Appkey = "7002", Authcode = RijndaelCrypt.EncryptTo("MT-TOKEN-OLD"), R2_expires_in = DateTime.Now.AddDays(7), OrderDeadLine = DateTime.Now.AddDays(30) });
            IPresenter.IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDownloadOfOrderDetailPresenter>();
            View.DownloadOfOrderDetailView view = presenter.View;
            view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayView, 0);
            view.Show();
            ((ComboBox)view.Controls.Find("cmbShop", true).Single()).SelectedIndex = 0;
            ((RadioButton)view.Controls.Find("rdDownloadbyLatestUpdateTime", true).Single()).Checked = true;
            ((DateTimePicker)view.Controls.Find("comLatestUpdateTime", true).Single()).Value = DateTime.Now.AddDays(-1);
            Control start = view.Controls.Find("btnStart", true).Single();
            AutoResetEvent ended = new AutoResetEvent(false);
            start.EnabledChanged += delegate { if (start.Enabled) ended.Set(); };

            ((Button)start).PerformClick();
            Pump(ended);
            Thread download = (Thread)typeof(View.DownloadOfOrderDetailView).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            for (int i = 0; i < 400 && download.IsAlive; i++)
            {
                Application.DoEvents();
                download.Join(50);
            }
            view.Close();

            Assert.Equal("张三", Saved("MT1001").Receivername);
            Assert.Equal("", ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", "0", ""));
        }
    }
}
