using System;
using System.Linq;
using System.Windows.Forms;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace jalrero.WeldeNo.Tests
{
    /// <summary>
    /// 系统设置 → 发货人管理 → 从网店下载 as a user clicks it in the started list: the download dialog opens through the presenter the sender
    /// manager resolves from the tool's registers.
    /// </summary>
    public partial class OrderJobTests
    {
        /// <summary>
        /// 从网店下载 opens 下载发货人 on the shops the sender manager offers (the shell's Meilishuo shops, platform 15), and 确定 runs the download
        /// for the chosen one and closes it.
        /// </summary>
        [Fact]
        public void TheSenderManagersShopDownloadOpensOnTheToolsShops()
        {
            StartShellWithTool();
            string name = "美丽说 " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Session shellDb = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            int shopId = shellDb.Insert(new Sys_shop { Sysid = 15, Name = name, Username = name }).Id;
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                string[] shops = null;
                DialogResult result = DialogResult.None;

                try
                {
                    Use<DownloadDeleveryByShopView>(dialog =>
                    {
                        ComboBox choice = dialog.Controls.Find("cmbShop", true).OfType<ComboBox>().Single();
                        shops = choice.Items.Cast<BeanWithImg>().Select(b => b.Name).ToArray();
                        choice.SelectedItem = choice.Items.Cast<BeanWithImg>().Single(b => b.Name == name);
                        Click(dialog, "确定");
                        result = dialog.DialogResult;
                    }, () => Use<ManageDeleveryView>(manager =>
                    {
                        Click(manager, "从网店下载");
                        manager.Close();
                    }, () => Item(list, "tsManagerSender").PerformClick()));
                }
                finally
                {
                    // the shell's database is kept from test to test
                    shellDb.ExecuteNonQuery("delete from sys_shop where id = {0}", shopId);
                }

                Assert.NotNull(shops);
                Assert.Contains(name, shops);
                Assert.Equal(DialogResult.OK, result);
            }
            finally
            {
                shell?.Close();
            }
        }
    }
}
