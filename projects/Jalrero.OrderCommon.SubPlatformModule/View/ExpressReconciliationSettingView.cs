/*
 * Dialog that lists per-area express fare settings for one sysId and lets the user add, edit and
 * delete them. Present must be set before InitalView, which stores the sysId, loads provinces and
 * calls LoadData; LoadData reads the saved valuation method from user config and fills the grid
 * through LoadSettingByAreaData. Add and edit open an AreaSettingView that shares _dicArea and the
 * saved method; on OK the grid row is filled from the child's fields and _dicArea is taken back.
 * The radio buttons save the chosen method to user config and reload the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalrero.OrderCommon.SubPlatformModule.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.SubPlatformModule.Common.Enum;

namespace Jalrero.OrderCommon.SubPlatformModule.View
{
    public partial class ExpressReconciliationSettingView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be assigned before InitalView; every data call here and each AreaSettingView opened
        /// from this form use it.
        /// </summary>
        public IExpressReconciliationPresenter Present { get; set; }
        /// <summary>
        /// Unit text put into fare strings: "kg" for ByWeight, "件" otherwise; LoadData and both
        /// radio button clicks set it.
        /// </summary>
        public string _unit = string.Empty;

        /// <summary>
        /// Replaced in InitalView by the presenter's province list.
        /// </summary>
        public IList<Renrafen.CommonUtil.Bean> _provinceList = new List<Renrafen.CommonUtil.Bean>(); //省份数据

        /// <summary>
        /// Area data filled by GetExpressReconciliationList and handed by reference to each
        /// AreaSettingView; a delete removes the entry keyed by that row's reconciliation id.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> _dicArea = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Set in InitalView and passed to every presenter call and child dialog.
        /// </summary>
        private int _sysId;

        public ExpressReconciliationSettingView()
        {
            this.InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Order matters: Present must already be assigned, because both the provinces and the grid
        /// data come from it.
        /// </summary>
        public void InitalView(int sysId)
        {
            _sysId = sysId;
            _provinceList = Present.GetProvince();
            LoadData();
        }

        public void LoadData()
        {
            // A missing setting comes back as "" and falls to the BySpecification branch, as does
            // any text other than "ByWeight".
            string settingMethodByArea = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ExpressReconciliationSetting", "SettingMethodByArea", "");
            if (settingMethodByArea == ValuationMethodEnum.ByWeight.ToString())
            {
                _unit = "kg";
                rbtByWeight.Checked = true;
            }
            else
            {
                _unit = "件";
                rbtBySpecification.Checked = true;
            }
            // Passes the raw setting text, so a setting that was never saved reaches the presenter
            // as "" rather than "BySpecification".
            LoadSettingByAreaData(settingMethodByArea);
        }

        public void LoadSettingByAreaData(string valuationMethod)
        {
            // Rows are cleared and _dicArea is replaced with a new empty dictionary before the ref
            // call, so a reload keeps no rows or area entries from the previous method.
            dgvSetFareByArea.Rows.Clear();
            _dicArea = new Dictionary<string, Dictionary<string, string>>();
            IList<Bill_expressReconciliation> list = Present.GetExpressReconciliationList(_sysId, valuationMethod, ref _dicArea);
            // A null or empty list leaves the grid empty.
            if (list != null && list.Count > 0)
            {
                foreach (Bill_expressReconciliation item in list)
                {
                    int index = dgvSetFareByArea.Rows.Add();
                    DataGridViewRow dr = dgvSetFareByArea.Rows[index];
                    dgvSetFareByArea.Rows[index].MinimumHeight = 45;
                    dr.Cells["reconciliationId"].Value = item.ReconciliationId;
                    // The method column follows the checked radio button, not the valuationMethod
                    // argument.
                    if (rbtBySpecification.Checked)
                    {
                        dr.Cells["valuationMethod"].Value = rbtBySpecification.Text.Trim();
                    }
                    else
                    {
                        dr.Cells["valuationMethod"].Value = rbtByWeight.Text.Trim();
                    }
                    dr.Cells["areaId"].Value = item.AreaId;
                    dr.Cells["areaName"].Value = item.AreaName;
                    // With _unit "件" the template becomes "{0} 件 {1} 元 每加 {2} 件 {3} 元"; counts go
                    // through ToInt so they show without decimals.
                    if (valuationMethod != ValuationMethodEnum.ByWeight.ToString())
                    {
                        dr.Cells["fare"].Value = string.Format("{0} " + _unit + " {1} 元 每加 {2} " + _unit + " {3} 元", Renrafen.CommonUtil.DataConvert.ToInt(item.BaseNum), item.BasePrice, Renrafen.CommonUtil.DataConvert.ToInt(item.InsertNum), item.InsertPrice);
                    }
                    else
                    {
                        // Weight amounts keep their decimals, but ".00" is removed from their
                        // text, so "2.00" shows as "2" while "1.50" is unchanged.
                        dr.Cells["fare"].Value = string.Format("{0} " + _unit + " {1} 元 每加 {2} " + _unit + " {3} 元", Renrafen.CommonUtil.DataConvert.ToString(item.BaseNum).Replace(".00", ""), item.BasePrice, Renrafen.CommonUtil.DataConvert.ToString(item.InsertNum).Replace(".00", ""), item.InsertPrice);
                    }

                    // These labels make the two link columns clickable;
                    // dgvSetFareByArea_CellMouseDown handles the clicks by column name.
                    dr.Cells["update"].Value = "编辑";
                    dr.Cells["delete"].Value = "删除";
                }
            }
        }

        private void plAreaSet_Paint(object sender, PaintEventArgs e) //绘制容器的框
        {
            //控件圆角弧度
            int r = 12;
            //绘制容器的框
            Graphics g = e.Graphics;
            //获取绘制的范围
            Rectangle rc = e.ClipRectangle;
            //绘制一个灰色的笔。
            Pen pen = new Pen(Color.DarkGray);
            // DrawRoundRect takes right and bottom coordinates, so for a 761 by 489 clip rectangle
            // the frame runs from (12, 3) to (748, 484).
            g.DrawPath(pen, DrawRoundRect(r, 3, rc.Width - 13, rc.Height - 5, r));
        }

        //绘制容器
        public static System.Drawing.Drawing2D.GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            // width and height are used as the right and bottom edges, and radius as the size of
            // each arc's bounding square; for example, width 748 and radius 12 place the
            // right-hand arcs at x 736.
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(width - radius, y, radius, radius, 270, 90);
            gp.AddArc(width - radius, height - radius, radius, radius, 0, 90);
            gp.AddArc(x, height - radius, radius, radius, 90, 90);
            // AddArc joins each arc to the one before it with a line, and CloseAllFigures adds the
            // last side, which closes the outline.
            gp.CloseAllFigures();
            return gp;
        }

        private void plAreaSet_SizeChanged(object sender, EventArgs e)
        {
            // Refresh repaints the whole panel, so the frame is redrawn to fit the new size.
            plAreaSet.Refresh();
        }

        private void dgvSetFareByArea_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on a column header or row header carry index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvSetFareByArea.Columns[e.ColumnIndex].Name == "update")
            {
                // Reads the saved method text, which is "" if it was never set, and passes it to
                // the child dialog.
                string settingMethodByArea = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ExpressReconciliationSetting", "SettingMethodByArea", "");
                AreaSettingView areaSettingView = new AreaSettingView();
                areaSettingView._sysId = _sysId;
                // The same dictionary instance is passed, so the child works on the area entries
                // of every row.
                areaSettingView._dicArea = _dicArea;
                areaSettingView._fare = Renrafen.CommonUtil.DataConvert.ToString(dgvSetFareByArea.Rows[e.RowIndex].Cells["fare"].Value);
                areaSettingView._reconciliationId = Renrafen.CommonUtil.DataConvert.ToString(dgvSetFareByArea.Rows[e.RowIndex].Cells["reconciliationId"].Value);
                areaSettingView._settingMethodByArea = settingMethodByArea;
                areaSettingView.Present = Present;
                areaSettingView.InitalView();
                // On OK only the area and fare cells of the clicked row are rewritten; the
                // reconciliation id stays, and _dicArea is taken back from the child.
                if (areaSettingView.ShowDialog() == DialogResult.OK)
                {
                    dgvSetFareByArea.Rows[e.RowIndex].Cells["areaId"].Value = areaSettingView._provinceId;
                    dgvSetFareByArea.Rows[e.RowIndex].Cells["areaName"].Value = areaSettingView._provinceName;
                    dgvSetFareByArea.Rows[e.RowIndex].Cells["fare"].Value = areaSettingView._fare;
                    _dicArea = areaSettingView._dicArea;
                }
            }
            else if (dgvSetFareByArea.Columns[e.ColumnIndex].Name == "delete")
            {
                // The id is read from the row before RemoveAt, because the row no longer exists
                // after that call.
                Present.Delete(_sysId, dgvSetFareByArea.Rows[e.RowIndex].Cells["reconciliationId"].Value.ToString());
                _dicArea.Remove(dgvSetFareByArea.Rows[e.RowIndex].Cells["reconciliationId"].Value.ToString());
                dgvSetFareByArea.Rows.RemoveAt(e.RowIndex);
            }
        }

        /// <summary>
        /// The choice is saved to user config before the reload, so a later add or edit reads the
        /// new method.
        /// </summary>
        private void rbtBySpecification_Click(object sender, EventArgs e)
        {
            {
                _unit = "件";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ExpressReconciliationSetting", "SettingMethodByArea", ValuationMethodEnum.BySpecification.ToString());
                LoadSettingByAreaData(ValuationMethodEnum.BySpecification.ToString());
            }
        }

        /// <summary>
        /// Same steps as the BySpecification click, with the "kg" unit and the ByWeight name.
        /// </summary>
        private void rbtByWeight_Click(object sender, EventArgs e)
        {
            {
                _unit = "kg";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ExpressReconciliationSetting", "SettingMethodByArea", ValuationMethodEnum.ByWeight.ToString());
                LoadSettingByAreaData(ValuationMethodEnum.ByWeight.ToString());
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string settingMethodByArea = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ExpressReconciliationSetting", "SettingMethodByArea", "");
            // The id is created before the dialog opens, so the child dialog and the new grid row
            // share it; a cancelled dialog discards it.
            string reconciliationId = Guid.NewGuid().ToString();
            AreaSettingView areaSettingView = new AreaSettingView();
            areaSettingView._sysId = _sysId;
            areaSettingView._dicArea = _dicArea;
            areaSettingView._reconciliationId = reconciliationId;
            areaSettingView._settingMethodByArea = settingMethodByArea;
            areaSettingView.Present = Present;
            areaSettingView.InitalView();
            // A row is added only on OK, and its fare text comes already formatted from the child.
            if (areaSettingView.ShowDialog() == DialogResult.OK)
            {
                int index = dgvSetFareByArea.Rows.Add();
                DataGridViewRow dr = dgvSetFareByArea.Rows[index];
                dgvSetFareByArea.Rows[index].MinimumHeight = 45;
                dr.Cells["reconciliationId"].Value = reconciliationId;
                dr.Cells["areaId"].Value = areaSettingView._provinceId;
                dr.Cells["areaName"].Value = areaSettingView._provinceName;
                if (rbtBySpecification.Checked)
                {
                    dr.Cells["valuationMethod"].Value = rbtBySpecification.Text.Trim();
                }
                else
                {
                    dr.Cells["valuationMethod"].Value = rbtByWeight.Text.Trim();
                }
                dr.Cells["fare"].Value = areaSettingView._fare;
                dr.Cells["update"].Value = "编辑";
                dr.Cells["delete"].Value = "删除";
                _dicArea = areaSettingView._dicArea;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
