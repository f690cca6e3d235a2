using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    public partial class ListJobTests
    {
        /// <summary>
        /// 系统设置 → 商品简称库, as the tool's presenter opens it: the window shows, listing the goods of the shop's orders (by order, the mode
        /// with no setting), with the 商家编码 column shown and the sku mode's columns (商品id, skuId编码, 商品规格, 货位) hidden.
        /// </summary>
        [Fact]
        public void ShortTitleLibraryOpensWithTheOrdersGoods()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                Bill_order order = db.GetEntityListByWhere<Bill_order>("ordercode={0}", "A1").Single();
                db.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Ordercode = "A1", Productname = "陶瓷杯", Outercode = "TC-1", Productonlinekey = "K1", Nums = 1 });
                List<string> listed = null;
                Dictionary<string, bool> shown = null;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    ManageShortTitleView view = Application.OpenForms.OfType<ManageShortTitleView>().FirstOrDefault(f => f.Visible);
                    if (view == null) return;
                    user.Stop();
                    DataGridView grid = (DataGridView)view.Controls.Find("dgvShortTitle", true)[0];
                    listed = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["productName"].Value).ToList();
                    shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => new[] { "outerCode", "code", "skuid", "itemSpecName", "location" }.Contains(c.Name)).ToDictionary(c => c.Name, c => c.Visible);
                    view.Close();
                };
                user.Start();

                ObjectGetter.GetPresenter<IManageShortTitlePresenter>().Start();

                Assert.Equal(new[] { "陶瓷杯" }, listed);
                Assert.Equal(new Dictionary<string, bool> { { "outerCode", true }, { "code", false }, { "skuid", false }, { "itemSpecName", false }, { "location", false } }, shown);
            }
            finally
            {
                Close(dir);
            }
        }
    }
}
