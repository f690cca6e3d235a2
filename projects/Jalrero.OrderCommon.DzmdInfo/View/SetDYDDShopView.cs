/*
 * Maps each platform shop to one shop from a second list and stores the mapping in the user
 * config. InitalView builds one grid row per shop, each with a combo bound to that second list,
 * and preselects either the saved choice or the first entry. btnConfirm_Click checks that every
 * row has a choice, writes one key per shop id, and marks the mapping as set so that the next
 * InitalView shows the saved choices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    /// <summary>
    /// 为各平台店铺设置可获取电子面单的抖音店铺
    /// </summary>
    public partial class SetDYDDShopView : XtraForm
    {
        public SetDYDDShopView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Rows are rebuilt from scratch on each call; the hidden shopId column carries the id that
        /// btnConfirm_Click uses as the config key.
        /// </summary>
        public void InitalView(IList<Sys_shop> AllShopList, IList<Sys_shop> DYShopList)
        {
            this.dgvShop.Rows.Clear();
            int rowIndex = 0;
            foreach (var shop in AllShopList)
            {
                rowIndex = this.dgvShop.Rows.Add();
                DataGridViewRow row = this.dgvShop.Rows[rowIndex];
                row.Cells["shopId"].Value = shop.Id;
                row.Cells["shopName"].Value = shop.Name;
                DataGridViewComboBoxCell cmb = ((DataGridViewComboBoxCell)row.Cells["DYDDShopName"]);
                cmb.DisplayMember = "Name";
                cmb.ValueMember = "Id";
                cmb.DataSource = DYShopList;
                //获取系统当前设置的对应开通抖音店铺
                string IsSetDYDDDzmdShop = ConfigData.GetUserConfig("AppConfig", "IsSetDYDDDzmdShop", "IsSetDYDDDzmdShopValue", "false");
                // Once a mapping has been saved, a shop whose saved id is not in DYShopList gets
                // an empty cell and must be chosen again before confirming.
                if (IsSetDYDDDzmdShop == "true")
                {
                    if (DYShopList != null && DYShopList.Count > 0)
                    {
                        int DYDDShopId = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "SetDYDDDzmdShop", shop.Id.ToString(), ""));
                        foreach (var item in DYShopList)
                        {
                            if (item.Id == DYDDShopId)
                            {
                                cmb.Value = item.Id;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Before any mapping has been saved, every row starts on the first shop of
                    // DYShopList.
                    if (DYShopList != null && DYShopList.Count > 0)
                    {
                        cmb.Value = DYShopList[0].Id;
                    }
                }
            }
        }

        /// <summary>
        /// A row whose choice converts to 0 stops the loop before anything is written, so a partial
        /// mapping is never saved.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            foreach (DataGridViewRow row in this.dgvShop.Rows)
            {
                int shopId = DataConvert.ToInt(row.Cells["shopId"].Value);
                string shopName = DataConvert.ToString(row.Cells["shopName"].Value);
                int DYDDShopId = DataConvert.ToInt(((DataGridViewComboBoxCell)row.Cells["DYDDShopName"]).Value);

                if (DYDDShopId == 0)
                {
                    XtraMessageBox.Show("请设置店铺" + shopName + "对应的获取电子面单号的抖音店铺");
                    return;
                }
                dic.Add(shopId, DYDDShopId);
            }
            foreach (int shopId in dic.Keys)
            {
                ConfigData.SetUserConfig("AppConfig", "SetDYDDDzmdShop", shopId.ToString(), dic[shopId].ToString());
            }
            // This flag makes InitalView read the saved ids instead of defaulting to the first
            // shop.
            ConfigData.SetUserConfig("AppConfig", "IsSetDYDDDzmdShop", "IsSetDYDDDzmdShopValue", "true");
            //此改动需求对应开发清记录平台选择的抖音店铺
            ConfigData.SetUserConfig("AppConfig", "DYDDChoiceShop", "DYDDChoiceShopid", "");
            // OK tells a caller using ShowDialog that the settings were saved; cancel only closes.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
