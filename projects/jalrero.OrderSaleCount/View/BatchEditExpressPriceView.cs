/*
 * Lets the user set one shipping price per express company and writes that price back to every
 * shipping template of the company. initView loads all templates from Presenter, shows one grid
 * row per company and keeps the full list in _shiTemplateList. An edited price is checked and
 * copied onto that company's templates, and saving hands the whole list to Presenter.SaveEditData.
 * The _isEdit flag links saving and closing: an unsaved edit prompts on close, a finished save
 * does not. Presenter must be set before initView.
 */
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// 账单列表中批量修改运费成本
    /// </summary>
    public partial class BatchEditExpressPriceView : XtraForm
    {
        public IBatchEditExpressPricePresenter Presenter { get; set; }

        /// <summary>
        /// Holds every template, including several per company; grid edits change these objects in
        /// place, and this same list is what gets saved.
        /// </summary>
        private IList<Sys_shipTempLate> _shiTemplateList = new List<Sys_shipTempLate>();

        /// <summary>
        /// Set by any end of edit in the price column, even if the value is unchanged; cleared by
        /// the save button.
        /// </summary>
        private bool _isEdit;
        
        public BatchEditExpressPriceView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化view数据
        /// </summary>
        public void initView()
        {
            IList<Sys_shipTempLate> shipTemplateList = Presenter.GetAllShipTemplate();
            Dictionary<int, int> dicShipTemplate = new Dictionary<int, int>();
            // A null or empty result leaves the grid empty and the stored list as it was.
            if (shipTemplateList != null && shipTemplateList.Count > 0)
            {
                _shiTemplateList = shipTemplateList;
                int index = 0;
                foreach (Sys_shipTempLate template in shipTemplateList)
                {
                    // Only the first template of each company makes a row, so its price is the one
                    // shown; e.g. two templates of company 3 at 8 and 10 give one row showing 8.
                    if (!dicShipTemplate.ContainsKey(template.Shipcompanyid))
                    {
                        index = dgvShipTemplate.Rows.Add();
                        DataGridViewRow row = dgvShipTemplate.Rows[index];
                        row.Cells["ExpressCompanyID"].Value = template.Shipcompanyid;
                        row.Cells["ExpressName"].Value = template.Shipcompanyname;
                        row.Cells["ExpressPrice"].Value = template.ShipTempLatePrice;
                        index++;
                        dicShipTemplate.Add(template.Shipcompanyid,template.Shipcompanyid);
                    }
                }
                SortDgvShipTemplate();
            }
        }

        /// <summary>
        /// Writes 1, 2, 3… into the index column in row order, then deselects the first selected
        /// row so no row starts highlighted.
        /// </summary>
        private void SortDgvShipTemplate()
        {
            int sortNum = 1;
            for (int i = 0; i < dgvShipTemplate.RowCount; i++)
            {
                dgvShipTemplate.Rows[i].Cells["index"].Value = sortNum;
                sortNum++;
            }
            if (dgvShipTemplate.SelectedRows.Count > 0)
            {
                dgvShipTemplate.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
          if (_isEdit)
          {
              // Saves only when a price was edited; the message and close follow either way.
              Presenter.SaveEditData(_shiTemplateList);
          }
            MessageBox.Show("保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Cleared before Close so the closing handler does not ask to save again.
            _isEdit = false;
            this.Close();
        }

        /// <summary>
        /// 取消保存
        /// </summary>
        private void btExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvShipTemplate_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvShipTemplate_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            if (dgv.Columns[e.ColumnIndex].Name == "ExpressPrice")
            {
                _isEdit = true;
                decimal ExpressPrice = 0;
                if (string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    ExpressPrice = 0;
                    
                }
                else
                {
                    // Accepts digits with at most two decimals: "12" or "12.5" become that price,
                    // while "12.555", "-3" or text become 0, as does an empty cell.
                    Regex reg = new Regex(@"^\d+(\.[0-9]{1,2})?$");
                    if (!reg.IsMatch(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                    {
                        ExpressPrice = 0;
                    }
                    else
                    {
                        ExpressPrice = DataConvert.ToDecimal(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                    }
                }
                // Every template with the row's company id gets the new price, since the grid
                // shows a single row per company.
                IList<Sys_shipTempLate> expressTemplate = (_shiTemplateList as List<Sys_shipTempLate>).FindAll(p => p.Shipcompanyid == (int)dgv.Rows[e.RowIndex].Cells["ExpressCompanyID"].Value);
                if (expressTemplate != null && expressTemplate.Count > 0)
                {
                    foreach (Sys_shipTempLate template in expressTemplate)
                    {
                        template.ShipTempLatePrice = ExpressPrice;
                    }
                 }
                // Writes the checked value back, so the cell shows 0 rather than rejected text.
                dgv[e.ColumnIndex, e.RowIndex].Value = ExpressPrice;
            }
        }
        

        private void BatchEditExpressPriceView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isEdit)
            {
                // Reached on every close, including the cancel button; OK saves the pending list,
                // Cancel drops the edits but the form still closes.
                if (MessageBox.Show("数据已修改，是否保存修改的信息", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information).
                        Equals(DialogResult.OK))
                {
                    Presenter.SaveEditData(_shiTemplateList);
                    MessageBox.Show("保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            Presenter.Dispose();
        }

    }
}
