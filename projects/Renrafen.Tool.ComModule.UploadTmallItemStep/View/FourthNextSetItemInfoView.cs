/*
 * Shows the items of an upload task in a checkbox grid and lets the user choose, per item or for
 * all selected rows, whether the item's picture and price are overwritten. The presenter pushes
 * data in through ShowResult, which fills the grid and then asks the tool view for the presenter's
 * ToolCode to display this control. The choices live only in the hidden ModifyPic and ModifyPrice
 * cells of each row, together with a visible label built from them. The next-step button reads
 * them back out of every row and hands them to the presenter. The presenter must be assigned
 * before ShowResult or any navigation button is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    public partial class FourthNextSetItemInfoView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Stays null until the FourthNextSetItemInfoPrensenter setter runs; ShowResult and the
        /// three navigation handlers dereference it without a check.
        /// </summary>
        private IFourthNextSetItemInfoPrensenter _fourthNextSetItemInfoPrensenter = null;
        
        /// <summary>
        /// The grid columns are built in code after InitializeComponent, so they replace anything
        /// the designer put into the grid.
        /// </summary>
        public FourthNextSetItemInfoView()
        {
            InitializeComponent();
            IntianlDataGridView();
        }

        /// <summary>
        /// Write-only, so the view can call the presenter but nothing can read it back from the
        /// view.
        /// </summary>
        public IFourthNextSetItemInfoPrensenter FourthNextSetItemInfoPrensenter
        {
            set { _fourthNextSetItemInfoPrensenter = value; }
        }

        /// <summary>
        /// Columns.Clear comes before AddCheckBoxColumn so the check box column is the first one,
        /// followed by the data columns. Every later lookup goes by column Name, so renaming a
        /// column here means changing the same string in ShowListView, GetUploadTaskDetailList,
        /// RefRows and the cell handler. The row height of 40 matches the 40x40 thumbnails made in
        /// ShowListView.
        /// </summary>
        private void IntianlDataGridView()
        {
            this.dgvCheckResult.RowTemplate.Height = 40;
            this.dgvCheckResult.Columns.Clear();

            this.dgvCheckResult.AddCheckBoxColumn();

            // Hidden keys: ItemId is filled but never read back in this class, while
            // UploadTaskDetailId becomes the Id sent on to the next step.
            this.dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemId", HeaderText = "", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            this.dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "UploadTaskDetailId", HeaderText = "", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            this.dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemName", HeaderText = "商品名称", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            this.dgvCheckResult.Columns.Add(new DataGridViewImageColumn
            {
                Name = "Photo",
                HeaderText = "商品图片",
                ImageLayout = DataGridViewImageCellLayout.Zoom,
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.TopCenter },
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });

            this.dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemCode", HeaderText = "商家编码", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.Programmatic });
            this.dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "UploadTypeName", HeaderText = "商品上传类型", Visible = true, Width = 135, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.Programmatic });
            this.dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SetItemInfoType", HeaderText = "商品覆盖类型", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.Programmatic });
            // Link-style cell whose left click is caught in dgvCheckResult_CellMouseDown to open
            // the per-row settings dialog.
            this.dgvCheckResult.Columns.Add(new DataGridViewLinkColumn() { Name = "SetItemInfo", HeaderText = "商品覆盖设置", FillWeight = 12, Visible = true, Width = 105, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.Programmatic });

            //设置修改其他选项
            this.dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ModifyPic", HeaderText = "", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            // ModifyPic and ModifyPrice hold the actual overwrite flags; SetItemInfoType is only a
            // label derived from them and is never read back.
            this.dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ModifyPrice", HeaderText = "", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
        }

        /// <summary>
        /// 显示结果
        /// </summary>
        /// <param name="viewEntityList"></param>
        public void ShowResult(IList<SetItemInfoViewEntity> viewEntityList)
        {
            // The grid is filled before the view is displayed, so it appears already populated.
            ShowListView(viewEntityList);

            // If the tool view for this code is not found, the grid is still filled but the
            // control is not shown.
            var commomToolView = ToolInfo.GetToolView(_fourthNextSetItemInfoPrensenter.ToolCode);
            if (commomToolView != null)
                commomToolView.DisplayView(this);
        }

        /// <summary>
        /// 列表数据展示
        /// </summary>
        /// <param name="viewEntityList"></param>
        private void ShowListView(IList<SetItemInfoViewEntity> viewEntityList)
        {
            // Old rows are cleared first, so a null or empty list leaves an empty grid rather than
            // stale data.
            dgvCheckResult.Rows.Clear();
            if (viewEntityList == null || viewEntityList.Count <= 0)
                return;
            // Column auto-sizing is switched off while rows are added and set back to Fill at the
            // end, so the columns are not resized on every added row.
            dgvCheckResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            for (int i = 0; i < viewEntityList.Count; i++)
            {
                int index = dgvCheckResult.Rows.Add();
                DataGridViewRow dw = dgvCheckResult.Rows[index];
                dw.Cells["ItemId"].Value = viewEntityList[i].ItemId;
                dw.Cells["ItemName"].Value = viewEntityList[i].ItemName;
                dw.Cells["ItemCode"].Value = viewEntityList[i].ItemCode;
                // With no photo, the Photo cell is left unset for that row.
                if (!string.IsNullOrEmpty(viewEntityList[i].Photo))
                {
                    // The empty catch means a download or decode failure only leaves that row's
                    // photo unset; the rest of the row is still filled.
                    try
                    {
                        if (viewEntityList[i].Photo.IndexOf("http://") >= 0)
                        {
                            //网址获取图片
                            Stream stream = BitmapToBytes(viewEntityList[i].Photo);
                            // BitmapToBytes gives null when the request fails, and a blank 40x40
                            // bitmap keeps the cell at thumbnail size.
                            if (stream != null)
                            {
                                System.Drawing.Image image = System.Drawing.Image.FromStream(stream);
                                dw.Cells["Photo"].Value = new Bitmap(image, new Size(40, 40));
                                // The full-size image is disposed once the thumbnail copy exists,
                                // so only the 40x40 bitmap stays in the cell; closing the stream
                                // closes the web response too.
                                image.Dispose();
                                stream.Close();
                            }
                            else
                            {
                                dw.Cells["Photo"].Value = new Bitmap(40, 40);
                            }
                        }
                        else
                        {
                            //本地路径获取
                            System.Drawing.Image image = System.Drawing.Image.FromFile(Application.StartupPath + "/" + viewEntityList[i].Photo);
                            // The thumbnail is a separate Bitmap, so disposing the loaded image
                            // right after does not affect the cell.
                            if (image != null)
                            {
                                dw.Cells["Photo"].Value = new Bitmap(image, new Size(40, 40));
                                image.Dispose();
                            }
                            else
                            {
                                dw.Cells["Photo"].Value = new Bitmap(40, 40);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                dw.Cells["UploadTaskDetailId"].Value = viewEntityList[i].UploadTaskDetailId;
                dw.Cells["UploadTypeName"].Value = viewEntityList[i].uploadTypeName;

                // At this stage the flag cells hold the entity values as given; after any dialog
                // change they hold the ints 1 or 0.
                dw.Cells["ModifyPic"].Value = viewEntityList[i].ModifyPic;
                dw.Cells["ModifyPrice"].Value = viewEntityList[i].modifyPrice;

                // The four branches cover each combination of the two flags. For example,
                // ModifyPic true and modifyPrice false gives "不覆盖价格". RefRows and the cell handler
                // repeat this mapping, so all three copies must stay in step.
                if (DataConvert.ToBoolean(viewEntityList[i].ModifyPic) && DataConvert.ToBoolean(viewEntityList[i].modifyPrice))
                {
                    dw.Cells["SetItemInfoType"].Value = "全部覆盖";
                }
                else if (!DataConvert.ToBoolean(viewEntityList[i].ModifyPic) && !DataConvert.ToBoolean(viewEntityList[i].modifyPrice))
                {
                    dw.Cells["SetItemInfoType"].Value = "不覆盖价格图片";
                }
                else if (DataConvert.ToBoolean(viewEntityList[i].ModifyPic) && !DataConvert.ToBoolean(viewEntityList[i].modifyPrice))
                {
                    dw.Cells["SetItemInfoType"].Value = "不覆盖价格";
                }
                else if (!DataConvert.ToBoolean(viewEntityList[i].ModifyPic) && DataConvert.ToBoolean(viewEntityList[i].modifyPrice))
                {
                    dw.Cells["SetItemInfoType"].Value = "不覆盖图片";
                }

                dw.Cells["SetItemInfo"].Value = "设置";
            }
            dgvCheckResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvCheckResult.SortRowHeaderIndex();////排序用
        }

        /// <summary>
        /// 图片网址获取
        /// </summary>
        /// <param name="photourl"></param>
        /// <returns></returns>
        private Stream BitmapToBytes(string photourl)
        {
            // Returns the open response stream, and the caller must close it; any exception from
            // creating the request or getting the response is swallowed and turns into null.
            Stream stream = null;
            try
            {
                System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(photourl);
                System.Net.WebResponse response = httpReq.GetResponse();
                stream = response.GetResponseStream();
                return stream;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// The three selection links only delegate to the grid control's own selection helpers.
        /// </summary>
        private void lkSelectedAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dgvCheckResult.SelectAll();
        }

        private void lkReverseSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dgvCheckResult.ReverseSelect();
        }

        private void lkClearSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dgvCheckResult.ClearSelect();
        }

        /// <summary>
        /// Batch edit: with nothing selected it only warns the user. Otherwise the dialog's choice
        /// is applied to every selected row through RefRows.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            if (dgvCheckResult.SelectedRows.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择需要设置的商品数据", "设置商品提示", MessageBoxButtons.OK);
            }
            else
            {
                SetItemInfoForm form = new SetItemInfoForm();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's result comes back in Tag as "pic,price". Anything that does not
                    // split into exactly two parts is ignored and leaves the rows unchanged.
                    string tag = form.Tag as string;
                    var tags = tag.Split(',');
                    if (tags.Length == 2)
                    {
                        RefRows(tags[0], tags[1]);
                    }
                }
            }

        }

        /// <summary>
        /// 获取需要刷新的列表
        /// </summary>
        /// <returns></returns>
        private IList<Sp_uploadTaskDetail> GetUploadTaskDetailList()
        {
            // Every row is collected, selected or not, so rows the user never touched still carry
            // their original flags into the next step.
            IList<Sp_uploadTaskDetail> uploadTaskDetailList = new List<Sp_uploadTaskDetail>();
            foreach (DataGridViewRow dgvRow in dgvCheckResult.Rows)
            {
                Sp_uploadTaskDetail uploadTaskDetail = new Sp_uploadTaskDetail();
                uploadTaskDetail.Id = DataConvert.ToInt(dgvRow.Cells["UploadTaskDetailId"].Value);
                // Flags go through ToInt before becoming strings. For example, a cell holding 1
                // becomes "1", and one set to 0 by the dialog becomes "0".
                uploadTaskDetail.Modifypic = DataConvert.ToInt(dgvRow.Cells["ModifyPic"].Value).ToString();
                uploadTaskDetail.Modifyprice = DataConvert.ToInt(dgvRow.Cells["ModifyPrice"].Value).ToString();
                uploadTaskDetailList.Add(uploadTaskDetail);
            }

            return uploadTaskDetailList;
        }

        /// <summary>
        /// 进入下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Saving the flags and moving on are left to the presenter's UpdateTaskDetail.
            var uploadTaskDetailList = GetUploadTaskDetailList();
            _fourthNextSetItemInfoPrensenter.UpdateTaskDetail(uploadTaskDetailList);
        }

        /// <summary>
        /// 设置商品信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCheckResult_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indexes mean a header cell was clicked, so there is no row to update.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Only a left click on the SetItemInfo column opens the dialog; clicks on other
                // cells do nothing here.
                if (dgvCheckResult.Columns[e.ColumnIndex].Name == "SetItemInfo")//设置
                {
                    SetItemInfoForm form = new SetItemInfoForm();
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        string tag = form.Tag as string;
                        // Same "pic,price" Tag format as the batch button, but the choice is
                        // applied to the clicked row alone, whether or not it is selected.
                        var tags = tag.Split(',');
                        if (tags.Length == 2)
                        {
                            object modifyPic = tags[0];
                            object modifyPrice = tags[1];
                            // The flags are stored as 1 or 0 rather than the dialog's strings, so
                            // GetUploadTaskDetailList sees the same form whichever path set them.
                            if (DataConvert.ToBoolean(modifyPic))
                            {
                                dgvCheckResult.Rows[e.RowIndex].Cells["ModifyPic"].Value = 1;
                            }
                            else
                            {
                                dgvCheckResult.Rows[e.RowIndex].Cells["ModifyPic"].Value = 0;
                            }

                            if (DataConvert.ToBoolean(modifyPrice))
                            {
                                dgvCheckResult.Rows[e.RowIndex].Cells["ModifyPrice"].Value = 1;
                            }
                            else
                            {
                                dgvCheckResult.Rows[e.RowIndex].Cells["ModifyPrice"].Value = 0;
                            }

                            // This recomputes the label from the new flags, using the same
                            // four-way mapping as ShowListView.
                            if (DataConvert.ToBoolean(modifyPic) && DataConvert.ToBoolean(modifyPrice))
                            {
                                dgvCheckResult.Rows[e.RowIndex].Cells["SetItemInfoType"].Value = "全部覆盖";
                            }
                            else if (!DataConvert.ToBoolean(modifyPic) && !DataConvert.ToBoolean(modifyPrice))
                            {
                                dgvCheckResult.Rows[e.RowIndex].Cells["SetItemInfoType"].Value = "不覆盖价格图片";
                            }
                            else if (DataConvert.ToBoolean(modifyPic) && !DataConvert.ToBoolean(modifyPrice))
                            {
                                dgvCheckResult.Rows[e.RowIndex].Cells["SetItemInfoType"].Value = "不覆盖价格";
                            }
                            else if (!DataConvert.ToBoolean(modifyPic) && DataConvert.ToBoolean(modifyPrice))
                            {
                                dgvCheckResult.Rows[e.RowIndex].Cells["SetItemInfoType"].Value = "不覆盖图片";
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 刷新批量设置内容
        /// </summary>
        /// <param name="modifyPic"></param>
        /// <param name="modifyPrice"></param>
        private void RefRows(object modifyPic, object modifyPrice)
        {
            // Only rows in SelectedRows are changed; rows that are not selected keep their current
            // flags.
            foreach (DataGridViewRow dgvRow in dgvCheckResult.SelectedRows)
            {
                // The two object parameters are the raw strings from the dialog's Tag, read as
                // booleans the same way as in the single-row handler.
                if (DataConvert.ToBoolean(modifyPic))
                {
                    dgvRow.Cells["ModifyPic"].Value = 1;
                }
                else
                {
                    dgvRow.Cells["ModifyPic"].Value = 0;
                }

                if (DataConvert.ToBoolean(modifyPrice))
                {
                    dgvRow.Cells["ModifyPrice"].Value = 1;
                }
                else
                {
                    dgvRow.Cells["ModifyPrice"].Value = 0;
                }

                if (DataConvert.ToBoolean(modifyPic) && DataConvert.ToBoolean(modifyPrice))
                {
                    dgvRow.Cells["SetItemInfoType"].Value = "全部覆盖";
                }
                else if (!DataConvert.ToBoolean(modifyPic) && !DataConvert.ToBoolean(modifyPrice))
                {
                    dgvRow.Cells["SetItemInfoType"].Value = "不覆盖价格图片";
                }
                else if (DataConvert.ToBoolean(modifyPic) && !DataConvert.ToBoolean(modifyPrice))
                {
                    dgvRow.Cells["SetItemInfoType"].Value = "不覆盖价格";
                }
                else if (!DataConvert.ToBoolean(modifyPic) && DataConvert.ToBoolean(modifyPrice))
                {
                    dgvRow.Cells["SetItemInfoType"].Value = "不覆盖图片";
                }
            }
        }

        /// <summary>
        /// 上一步处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            // Navigation is handled entirely by the presenter; the view keeps no step state of its
            // own.
            _fourthNextSetItemInfoPrensenter.GoBeforeStep();
        }

        /// <summary>
        /// 转到首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            _fourthNextSetItemInfoPrensenter.GoHomePage();
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog, so cell value
        /// errors are only logged.
        /// </summary>
        private void dgvCheckResult_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Log.WriteLog(e.Exception.Message);
        }
    }
}
