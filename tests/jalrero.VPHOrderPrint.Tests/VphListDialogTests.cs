using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.VPHOrderPrint.Tests
{
    /// <summary>
    /// The list's dialogs as a user runs them in the tool opened as the shell opens it: 发货人管理 → 从网店下载 and 高级查询.
    /// </summary>
    public sealed partial class VphJobTests
    {
        /// <summary>
        /// The tool opened as the shell opens it, its list hosted and shown; the list's handler <paramref name="item"/> run while
        /// <paramref name="user"/> answers the dialogs it opens (each answer is posted, so that a nested dialog does not block the next).
        /// </summary>
        private View.OrderListView RunListItem(string item, Func<Form, Action> user)
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(CommonData).Assembly.Location), "DB", "nsdata.sdf"));
            View.ToolView toolView = new View.ToolView { Code = "VIPORDER", Caption = "唯品会订单" };
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();
            View.OrderListView list = (View.OrderListView)toolView.GetCurrentDisplayView();
            Assert.True(Download("10;22;").IsOk);
            Form host = new Form();
            using (Timer timer = new Timer { Interval = 100 })
            {
                host.Controls.Add(list);
                host.Show();
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        Action answer = user(form);
                        if (answer != null)
                        {
                            form.BeginInvoke(answer);
                        }
                    }
                };
                timer.Start();
                list.GetType().GetMethod(item, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty });
            }
            return list;
        }

        private static Button Button(Form form, string text)
        {
            return All(form).OfType<Button>().First(b => b.Text == text);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// 系统设置 → 发货人管理 → 从网店下载 opens 下载发货人 on the tool's Vipshop shops, and 确定 runs the download for the chosen one
        /// (the Vipshop client has no sender-address call, so none is added) and closes it with OK.
        /// </summary>
        [Fact]
        public void TheSenderManagersShopDownload_OpensOnTheToolsShops()
        {
            string[] shops = null;
            DialogResult result = DialogResult.None;
            string error = null;

            RunListItem("tsManagerSender_Click", form =>
            {
                if (form.Name == "DownloadDeleveryByShopView" && shops == null)
                {
                    shops = ((ComboBox)form.Controls.Find("cmbShop", true)[0]).Items.Cast<BeanWithImg>().Select(b => b.Name).ToArray();
                    return delegate { Button(form, "确定").PerformClick(); result = form.DialogResult; };
                }
                if (form is View.ManageDeleveryView && form.Tag == null)
                {
                    form.Tag = "answered";
                    return delegate
                    {
                        try
                        {
                            Button(form, "从网店下载").PerformClick();
                        }
                        catch (Exception e)
                        {
                            error = e.Message;
                        }
                        form.DialogResult = DialogResult.Cancel;
                    };
                }
                return null;
            });

            Assert.Null(error);
            Assert.Equal(new[] { "唯品会一号" }, shops);
            Assert.Equal(DialogResult.OK, result);
        }

        /// <summary>
        /// 高级查询 with the dialog's defaults and one order number lists that order alone.
        /// </summary>
        [Fact]
        public void HighSearchByOneOrderNumber_WithTheDialogsDefaults_ListsThatOrder()
        {
            View.OrderListView list = RunListItem("btnHighSearch_Click", form =>
            {
                if (form.Name != "HighSearchView" || form.Tag != null)
                {
                    return null;
                }
                form.Tag = "answered";
                return delegate
                {
                    form.Controls.Find("txtOrderCode", true)[0].Text = "V1002";
                    ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                };
            });

            DataGridView grid = (DataGridView)list.GetType().GetField("dgvOrderList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            int[] ids = grid.Rows.Cast<DataGridViewRow>().Select(r => DataConvert.ToInt(r.Cells["colOrderId"].Value)).ToArray();
            Renrafen.DataUtil.Session toolDb = new Renrafen.DataUtil.Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Assert.Equal(new[] { "V1002" }, ids.Select(id => toolDb.GetEntityByKey<Bill_order>(id).Ordercode).ToArray());
        }

        /// <summary>
        /// The list's keyword search (no 查询条件 chosen) also finds an order by its sale properties (bill_order.productSellPropertys),
        /// which the download fills from its goods' sizes.
        /// </summary>
        [Fact]
        public void KeywordSearch_FindsADownloadedOrderByItsSaleProperties()
        {
            _market.Put("vip", "orders", "[" + Order("V1001", 10, 60) + "," + Order("V1005", 10, 70).Replace("\"size\":\"L\"", "\"size\":\"藏青色\"") + "]");
            Assert.True(Download("10;").IsOk);
            OrderListSearchConditionEntity condition = Condition(0);
            condition.keyWord = "藏青色";

            Assert.Equal(new[] { "V1005" }, Listed(condition));
        }
    }
}
