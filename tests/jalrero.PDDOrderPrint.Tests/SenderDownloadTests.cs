using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    public partial class ListJobTests
    {
        /// <summary>
        /// 发货人管理 → 从网店下载, as the registered sender manager opens it: 下载发货人 lists the tool's Pinduoduo shop, and 确定 stores that shop's
        /// addresses from the platform (pdd.refund.address.list.get at the stand-in; another shop's are left out), which the manager then lists.
        /// </summary>
        [Fact]
        public void SenderDownloadStoresTheShopsAddressesFromThePlatform()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            using (Renrafen.Tests.MarketSite site = ShipSite())
            {
                try
                {
                    site.Put("pdd", "refund_addresses", "[{\"owner_id\":\"9001\",\"refund_address_id\":\"R1\",\"refund_name\":\"钱发货\",\"refund_phone\":\"13900000000\",\"province_name\":\"浙江省\",\"city_name\":\"杭州市\",\"district_name\":\"余杭区\",\"refund_address\":\"文一西路2号\",\"is_default\":\"Y\"}," +
                        "{\"owner_id\":\"7\",\"refund_address_id\":\"R2\",\"refund_name\":\"孙别家\"}]");
                    Session db = OpenToolDb(dir);
                    Shell.Start();
                    string[] shops = null, listed = null;
                    bool asked = false;
                    Exception error = null;
                    Timer user = new Timer { Interval = 100 };
                    user.Tick += delegate
                    {
                        DownloadDeleveryByShopView download = Application.OpenForms.OfType<DownloadDeleveryByShopView>().FirstOrDefault(f => f.Visible);
                        ManageDeleveryView manager = Application.OpenForms.OfType<ManageDeleveryView>().FirstOrDefault(f => f.Visible);
                        if (download != null && shops == null)
                        {
                            shops = ((ComboBox)download.Controls.Find("cmbShop", true)[0]).Items.Cast<BeanWithImg>().Select(b => b.Name).ToArray();
                            ((Button)download.Controls.Find("btnOk", true)[0]).PerformClick();
                        }
                        else if (manager != null && !asked)
                        {
                            asked = true;
                            manager.BeginInvoke((Action)delegate
                            {
                                try { manager.Controls.OfType<Button>().Single(b => b.Text == "从网店下载").PerformClick(); }
                                catch (Exception e) { error = e; user.Stop(); manager.Close(); }
                            });
                        }
                        else if (manager != null && download == null && shops != null)
                        {
                            user.Stop();
                            listed = manager.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Contact"].Value + " " + r.Cells["Address"].Value).ToArray();
                            manager.Close();
                        }
                    };
                    user.Start();

                    ObjectGetter.GetPresenter<IManageDeleveryPresenter>().Start();

                    Assert.Null(error);
                    Assert.Equal(new[] { "pdd9001" }, shops);
                    Assert.Equal(new[] { "钱发货 浙江省杭州市余杭区文一西路2号" }, listed);
                    Bill_deliveryAddress stored = db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single();
                    Assert.Equal(new object[] { 1, "R1", "13900000000" }, new object[] { stored.Shopid, stored.Addressonlinekey, stored.Mobile });
                }
                finally
                {
                    Close(dir);
                }
            }
        }
    }
}
