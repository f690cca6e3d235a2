using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.View;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    public class ShortTitleLibraryTests
    {
        /// <summary>
        /// 系统设置 → 商品简称库, as the tool's presenter opens it: the window shows, listing the goods of the shop's orders, with the
        /// 商品规格 column that its mode shows or hides (hidden in the by-order mode).
        /// </summary>
        [Fact]
        public void ShortTitleLibraryOpensWithTheOrdersGoods()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Renrafen.ToolBox.DbEntity.Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                int order = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                site.Db.ExecuteNonQuery("update bill_orderProduct set productOnlinekey = 'K1' where bill_order_id = " + order);
                List<string> listed = null;
                bool? specShown = null;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    ManageShortTitleView view = Application.OpenForms.OfType<ManageShortTitleView>().FirstOrDefault(f => f.Visible);
                    if (view == null) return;
                    user.Stop();
                    DataGridView grid = (DataGridView)view.Controls.Find("dgvShortTitle", true)[0];
                    listed = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["productName"].Value).ToList();
                    specShown = grid.Columns["itemSpecName"].Visible;
                    view.Close();
                };
                user.Start();

                ObjectGetter.GetPresenter<IManageShortTitlePresenter>().Start();

                Assert.Equal(new[] { "T恤" }, listed);
                Assert.False(specShown);
            }
        }
    }
}
