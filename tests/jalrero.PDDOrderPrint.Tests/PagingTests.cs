using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.View;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    public partial class ListJobTests
    {
        /// <summary>
        /// The list's pager (as the Mengtui tool's list has it): with 2 orders a page, 查询 shows 2 of the 3 orders and page 1 of 2;
        /// 下一页 shows the third.
        /// </summary>
        [Fact]
        public void NextPageShowsTheOrdersPastThePageSize()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                OpenToolDb(dir);
                Shell.Start();
                KeptShell.Start();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDPage", "PDDPageCount", "2");
                Form shell;
                OrderListView list = ShowList(out shell);
                Button[] buttons = Controls(list).OfType<Button>().ToArray();

                buttons.Single(b => b.Text == "查询").PerformClick();
                List<string> first = Rows(list);
                Assert.Equal(2, first.Count);
                Assert.Equal("共2页,当前第1页,每页显示2条订单,总共3条订单", Field<Label>(list, "lblPageMessage").Text);

                buttons.Single(b => b.Text == "下一页").PerformClick();
                Assert.Equal(new[] { "A1", "A2", "A3" }.Except(first), Rows(list));
                Assert.False(buttons.Single(b => b.Text == "下一页").Enabled);
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }
    }
}
