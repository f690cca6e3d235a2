/*
 * Lets the user choose a source shop and a target shop, checks that the pair's platform ids are
 * allowed, and hands the two shop ids to the presenter. ShowView places this control in the shared
 * tool view when one exists, and BindShopList fills both combo boxes. Every click handler calls
 * SetShopPresenter, so the presenter must be assigned before the user can click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.CopyTool.View
{
    public partial class SetShopView : XtraUserControl
    {
        public SetShopView()
        {
            InitializeComponent();
        }
        public ISetShopPresenter SetShopPresenter
        {
            get;
            set;
        }

        public void ShowView()
        {
            var viewBase = CommonData.ToolView;
            if (viewBase != null)
            {
                viewBase.DisplayView(this);
            }
        }

        public void BindShopList(IList<BeanWithImg> fromShopListImg,
                                 IList<BeanWithImg> toShopListImg)
        {
            // If either list is null, neither combo box is changed, which keeps the two lists in
            // step.
            if (fromShopListImg != null && toShopListImg != null)
            {
                // Binding an empty list first makes the combo rebind even when the same list
                // object is passed again.
                cmbShopFrom.DataSource = new List<BeanWithImg>();
                cmbShopFrom.DataSource = fromShopListImg;

                cmbShopGo.DataSource = new List<BeanWithImg>();
                cmbShopGo.DataSource = toShopListImg;
            }
        }

        #region 事件

        private void btnCreatShopFrom_Click(object sender, EventArgs e)
        {
            SetShopPresenter.OnAddNewShop();
        }

        private void btnCreatShopGo_Click(object sender, EventArgs e)
        {
            SetShopPresenter.OnAddNewShop();
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            int intFromShopId = DataConvert.ToInt(cmbShopFrom.SelectedValue);
            int intToShopId = DataConvert.ToInt(cmbShopGo.SelectedValue);

            // An id below 1 counts as no shop chosen in that box.
            if (intFromShopId < 1 || intToShopId < 1)
            {
                XtraMessageBox.Show("请选择店铺!", "操作提示", MessageBoxButtons.OK);
                return;
            }

            int intFromShopSysid = ToolServer.ShopData.GetShopById(intFromShopId).Sysid;
            int intToShopSysId = ToolServer.ShopData.GetShopById(intToShopId).Sysid;

            // The platform rules run in order and the first failure stops the step. For example,
            // source 1 to target 7 passes all three, while source 7 to target 1 fails only the
            // last.
            if (intFromShopSysid == 9
                && intToShopSysId == 9)
            {
                XtraMessageBox.Show("不支持从京东复制到京东，请选择其他平台!","操作提示",MessageBoxButtons.OK);
                return;
            }

            if (intToShopSysId == 7
                && intFromShopSysid != 1
                && intFromShopSysid != 7)
            {
                XtraMessageBox.Show("暂时只支持从阿里、淘宝复制到阿里", "操作提示", MessageBoxButtons.OK);
                return;
            }

            if (intFromShopSysid == 7 && intToShopSysId != 7)
            {
                XtraMessageBox.Show("暂时阿里只能复制到阿里", "操作提示", MessageBoxButtons.OK);
                return;
            }

            // The shop ids are passed on, not their platform ids.
            SetShopPresenter.OnNextStep(intFromShopId, intToShopId);
        }

        private void lnkRenrafen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetShopPresenter.OnOpenHelp();
        }
        #endregion
    }
}
