/*
 * Shows a dialog grid of appraisal templates where the operator picks one, creates, edits or
 * deletes templates, or toggles the default, and returns the pick through Tag with
 * DialogResult.OK. A caller sets Presenter and calls BindView with the template list. Each row
 * keeps the id, default flag and numeric level in hidden columns, and the handlers read these back
 * instead of holding the list. Create, edit and delete go through the presenter, and create or
 * edit reload the whole list through GetAllTemplate and BindView. Every data-cell click ends by
 * re-running the link-colour pass and leaving at most one row ticked, and none after a delete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;

using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.View
{
    public partial class SelectTradeRateTemplateView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Called directly by the edit, delete, set-default and new handlers, so it has to be
        /// assigned before the grid is used; it is also handed on to the edit dialog.
        /// </summary>
        public IBatchTradeRatePresenter Presenter;
        /// <summary>
        /// When passed in through the constructor, Confirm overwrites this same instance with the
        /// chosen row's id, level and content and places it in Tag; otherwise Confirm creates one.
        /// </summary>
        public Bill_appraiseTemplate _currentTemplate;
        public SelectTradeRateTemplateView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;//左上角图片
        }

        public SelectTradeRateTemplateView(Bill_appraiseTemplate currentTemplate)
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;//左上角图片
            _currentTemplate = currentTemplate;
        }

        /// <summary>
        /// Rebuilds the grid from scratch, so any tick or selection is lost; a null or empty list
        /// leaves the grid empty and disables Confirm.
        /// </summary>
        public void BindView(IList<Bill_appraiseTemplate> listTemplate)
        {
            dgvTemplate.Rows.Clear();


            if (listTemplate == null || listTemplate.Count == 0)
            {
                btnConfirm.Enabled = false;
                return;
            }
            else
            {
                btnConfirm.Enabled = true;
            }

            int rowIndex = 0;
            foreach (Bill_appraiseTemplate templateInfo in listTemplate)
            {
                // Rows.Add returns the new row's index, which is used to fetch the row and fill
                // its cells by column name.
                rowIndex = dgvTemplate.Rows.Add();
                DataGridViewRow currentRow = dgvTemplate.Rows[rowIndex];

                currentRow.Cells["templatedId"].Value = templateInfo.Id;
                currentRow.Cells["edit"].Value = "编辑";
                currentRow.Cells["delete"].Value = "删除";
                // The link text names the action a click would perform: a default template offers
                // to cancel, others offer to become default.
                if (templateInfo.IsDefault)
                {
                    currentRow.Cells["setDefault"].Value = "取消默认评价";
                }
                else
                {
                    currentRow.Cells["setDefault"].Value = "设为默认评价";
                }
                currentRow.Cells["isDefault"].Value = templateInfo.IsDefault;
                currentRow.Cells["apraisecontent"].Value = templateInfo.Appraisecontent;
                // The level is stored twice: the display name goes in the visible column and the
                // raw number in hidden apraiselevels, which Confirm and Edit read back.
                currentRow.Cells["apraiseLevelName"].Value = AppraiseLevelGetter.GetAppraiseLevel(templateInfo.Appraiselevel);
                currentRow.Cells["apraiselevels"].Value = templateInfo.Appraiselevel;
            }
        }

        /// <summary>
        /// Takes the first row whose choice cell converts to true, and reads its values from the
        /// row's cells rather than from the list passed to BindView.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            DataGridViewRow selectRow = null;
            foreach (DataGridViewRow row in dgvTemplate.Rows)
            {
                if (DataConvert.ToBoolean((row.Cells["choice"] as DataGridViewCheckBoxCell).Value))
                {
                    selectRow = row;
                    break;
                }
            }

            if (selectRow == null)
            {
                XtraMessageBox.Show("请选择评价模板", "操作提示");
                return;
            }


            int templateId = DataConvert.ToInt(selectRow.Cells["templatedId"].Value);
            int apraiselevels = DataConvert.ToInt(selectRow.Cells["apraiselevels"].Value);
            string appraisecontent = DataConvert.ToString(selectRow.Cells["apraisecontent"].Value);

            // Only Id, level and content are written, so other properties of a caller-supplied
            // template keep their values.
            if (_currentTemplate == null)
            {
                _currentTemplate = new Bill_appraiseTemplate();
            }
            _currentTemplate.Id = templateId;
            _currentTemplate.Appraiselevel = apraiselevels;
            _currentTemplate.Appraisecontent = appraisecontent;
           
            // The caller reads the result from Tag after the OK result.
            this.Tag = _currentTemplate;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without setting DialogResult to OK and without filling Tag.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvTemplate_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row index -1 and row-header clicks have column index -1; neither
            // maps to a data cell.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Tells the tick step at the end that the clicked index no longer refers to the
            // clicked row.
            bool rowRemoved = false;
            // 编辑
            if (dgvTemplate.Columns[e.ColumnIndex].Name == "edit")
            {
                int templatedId = DataConvert.ToInt(dgvTemplate.Rows[e.RowIndex].Cells["templatedId"].Value);
                int apraiselevel = DataConvert.ToInt(dgvTemplate.Rows[e.RowIndex].Cells["apraiselevels"].Value);
                bool isDefault = DataConvert.ToBoolean(dgvTemplate.Rows[e.RowIndex].Cells["isDefault"].Value);
                string apraisecontent = DataConvert.ToString(dgvTemplate.Rows[e.RowIndex].Cells["apraisecontent"].Value);

                // The dialog is opened with the row's hidden values, and only an OK result
                // triggers a full reload.
                EditTradeRateTemplateView editTradeRateTemplateView = new EditTradeRateTemplateView(templatedId, isDefault, apraisecontent, apraiselevel);
                editTradeRateTemplateView.Presenter = this.Presenter;
                if (editTradeRateTemplateView.ShowDialog() == DialogResult.OK)
                {
                    IList<Bill_appraiseTemplate> listTemplate = this.Presenter.GetAllTemplate();
                    this.BindView(listTemplate);
                }
            }
            //  删除
            else if (dgvTemplate.Columns[e.ColumnIndex].Name == "delete")
            {
                int templatedId = DataConvert.ToInt(dgvTemplate.Rows[e.RowIndex].Cells["templatedId"].Value);

                //  删除
                DialogResult dialogResult = XtraMessageBox.Show("您真的要删除该评价模板吗?", "操作提示", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    // The row is removed locally after the presenter call instead of reloading the
                    // list.
                    this.Presenter.DeleteTemplateById(templatedId);
                    dgvTemplate.Rows.RemoveAt(e.RowIndex);
                    rowRemoved = true;
                }
            }
            else if (dgvTemplate.Columns[e.ColumnIndex].Name == "setDefault")
            {
                int templatedId = DataConvert.ToInt(dgvTemplate.Rows[e.RowIndex].Cells["templatedId"].Value);
                bool isDefault = DataConvert.ToBoolean(dgvTemplate.Rows[e.RowIndex].Cells["isDefault"].Value);
                
                // Only Id, IsDefault and Modifytime are set on this object, so the presenter
                // receives a partial template for the flag change.
                Bill_appraiseTemplate billTemplateInfo = new Bill_appraiseTemplate();
                billTemplateInfo.Id = templatedId;
                billTemplateInfo.IsDefault = !isDefault;
                billTemplateInfo.Modifytime = DateTime.Now;
                this.Presenter.SaveTemplate(billTemplateInfo);


                // Turning a default off touches only the clicked row; turning one on clears the
                // flag on every other row.
                if (isDefault)
                {
                    dgvTemplate.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "设为默认评价";
                }
                else
                {
                    // 其它的置为非默认
                    foreach (DataGridViewRow row in dgvTemplate.Rows) {
                        // Example: with rows A (default) and B, clicking B's link saves B as
                        // default, then saves A with IsDefault false, resets both link texts, and
                        // finally gives B the cancel text. Each other row costs one SaveTemplate
                        // call, whether or not it was the default.
                        int currentRowId = DataConvert.ToInt(row.Cells["templatedId"].Value);
                        if (templatedId != currentRowId) {
                            billTemplateInfo = new Bill_appraiseTemplate();
                            billTemplateInfo.Id = currentRowId;
                            billTemplateInfo.IsDefault = false;
                            row.Cells["isDefault"].Value = false;
                            billTemplateInfo.Modifytime = DateTime.Now;
                            this.Presenter.SaveTemplate(billTemplateInfo);    
                        }
                        // Runs for the clicked row too; its text is overwritten right after the
                        // loop.
                        row.Cells["setDefault"].Value = "设为默认评价";
                    }
                    dgvTemplate.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "取消默认评价";
                }

                // Keeps the hidden flag in step, so the next click on this link toggles back.
                dgvTemplate.Rows[e.RowIndex].Cells["isDefault"].Value = !isDefault;
            }
            else if (dgvTemplate.Columns[e.ColumnIndex].Name == "choice")
            {
                DataGridViewCheckBoxCell cell = (dgvTemplate.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell);

                // Clears the highlight from every choice cell and re-selects only the clicked one;
                // the tick value itself is set at the end of the handler.
                if (cell.Selected)//同一时间只能选择一行
                {
                    foreach (DataGridViewRow row in dgvTemplate.Rows) 
                    {
                        (row.Cells["choice"] as DataGridViewCheckBoxCell).Selected = false;
                    }
                    cell.Selected = true;
                }
            }

            // Recolours the links after any branch, so the colours match the current row after a
            // reload, a removal or a text change.
            this.dgvTemplate_SelectionChanged(this, EventArgs.Empty);




            // Any click on a data cell, including edit and set-default, ends with only the
            // clicked row ticked; after a delete no row is ticked. Confirm reads the tick, so the row the operator last touched is
            // the one returned.
            foreach (DataGridViewRow row in dgvTemplate.Rows) 
            {
                (row.Cells["choice"] as DataGridViewCheckBoxCell).Value = false;
            }
            // After a delete or a reload the grid can be shorter than the clicked index. If it is
            // not and the clicked row was not deleted, the row at that index gets the tick.
            if (dgvTemplate.Rows.Count > e.RowIndex && !rowRemoved)
            {
                dgvTemplate.Rows[e.RowIndex].Cells["choice"].Value = true;
            }
        }

        /// <summary>
        /// Opens the edit dialog with no template; on OK the full list is reloaded, which clears
        /// all ticks.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            EditTradeRateTemplateView editTradeRateTemplateView = new EditTradeRateTemplateView();
            editTradeRateTemplateView.Presenter = this.Presenter;
            if (editTradeRateTemplateView.ShowDialog() == DialogResult.OK)
            {
                IList<Bill_appraiseTemplate> listTemplate = this.Presenter.GetAllTemplate();
                this.BindView(listTemplate);
            }
        }

        /// <summary>
        /// Paints every link cell blue, then paints the current row's link cells white; with no
        /// current row all stay blue. The as casts skip cells that are not link cells.
        /// </summary>
        private void dgvTemplate_SelectionChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvTemplate.RowCount; i++) {
                DataGridViewLinkCell edit = dgvTemplate.Rows[i].Cells["edit"] as DataGridViewLinkCell;
                DataGridViewLinkCell delete = dgvTemplate.Rows[i].Cells["delete"] as DataGridViewLinkCell;
                DataGridViewLinkCell setDefault = dgvTemplate.Rows[i].Cells["setDefault"] as DataGridViewLinkCell;
                if (edit != null) {
                    edit.LinkColor = Color.Blue;
                }
                if (delete != null) {
                    delete.LinkColor = Color.Blue;
                }
                if (setDefault != null) {
                    setDefault.LinkColor = Color.Blue;
                }
            }

            DataGridViewRow currentRow = dgvTemplate.CurrentRow;
            if (currentRow != null) {
                DataGridViewLinkCell edit = currentRow.Cells["edit"] as DataGridViewLinkCell;
                DataGridViewLinkCell delete = currentRow.Cells["delete"] as DataGridViewLinkCell;
                DataGridViewLinkCell setDefault = currentRow.Cells["setDefault"] as DataGridViewLinkCell;
                if (edit != null)
                {
                    edit.LinkColor = Color.White;
                }
                if (delete != null)
                {
                    delete.LinkColor = Color.White;
                }
                if (setDefault != null)
                {
                    setDefault.LinkColor = Color.White;
                }

            }

 
        }
    }
}
