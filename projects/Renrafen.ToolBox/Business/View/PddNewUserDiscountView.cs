/*
 * A fixed-size dialog that adds one DisplaySysOrderView card per order entity to a top-down flow
 * panel, and saves the user's "don't show again" choice to user config whenever the checkbox is
 * clicked.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View
{
    public partial class PddNewUserDiscountView : XtraForm
    {
        public PddNewUserDiscountView()
        {
            InitializeComponent();
            this.Icon = ToolBoxIcon;
        }

        /// <summary>
        /// A null or empty list adds nothing, and an entity whose ShopList is null or empty gets no
        /// card; layout is suspended so all cards are placed in one pass.
        /// </summary>
        internal void InitialView(IList<DisplaySysOrderEntity> entityList)
        {
            if (entityList != null && entityList.Count > 0)
            {
                flowLayoutPanel1.SuspendLayout();

                foreach (var entity in entityList)
                {
                    string shopNames = string.Empty;
                    var shopList = entity.ShopList;
                    if (shopList != null && shopList.Count > 0)
                    {
                        for (int i = 0; i < shopList.Count; i++)
                        {
                            // At most 25 names are listed (indices 0 to 24); at the 26th, "......"
                            // is appended and the loop stops.
                            if (i > 24)
                            {
                                shopNames += "......";
                                break;
                            }
                            shopNames += shopList[i].ToString() + "，";
                            // After every fourth name the trailing comma is trimmed and a line
                            // break added; e.g. shops A to F give "A，B，C，D\r\nE，F" after the final
                            // trim.
                            if (i % 4 == 3)
                            {
                                shopNames = shopNames.Trim('，') + "\r\n";
                            }
                        }
                        shopNames = shopNames.Trim('，');

                        var displaySysOrderView = new DisplaySysOrderView();
                        displaySysOrderView.InitView(entity.SysName, shopNames, entity.QQ, entity.LinkUrl);
                        displaySysOrderView.Show();
                        flowLayoutPanel1.Controls.Add(displaySysOrderView);
                    }
                }
                flowLayoutPanel1.ResumeLayout();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chkNotShow_Click(object sender, EventArgs e)
        {
            // CheckBox updates Checked before raising Click, so this stores the new state as
            // "True" or "False".
            ConfigData.SetUserConfig("AppConfig", "PddNewUserTips", "PddNewUserTipsValue", chkNotShow.Checked.ToString());
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor.example/products/Pdd2019.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
