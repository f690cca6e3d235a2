/*
 * Keeps the colour grid (dgvColor) and the sale-combination grid (dgvSell) in step when a colour
 * checkbox is toggled or a custom colour text box changes. Each added colour gets one sell row per
 * size, one per size-and-third-value pair, or a single row, depending on which property labels
 * hold text. Each sell row's Tag is a chain of "tag:label:value" segments joined by "|". Removing
 * a colour deletes its rows from both grids, and the oldText dictionary keeps each text box's last
 * value so that an edit replaces the rows made from the earlier value. A separate leave handler
 * checks custom size text for duplicates and for a size-like pattern.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Item.Presenter;
using System.Text.RegularExpressions;
using System.Collections;

namespace Renrafen.Tool.ComModule.Item.View
{
    partial class SellPropertyTmallView : DevExpress.XtraEditors.XtraUserControl, ISellPropertyTmallView, IViewBase
    {
        /// <summary>
        /// Shared handler for colour checkboxes and custom colour text boxes; after the grid
        /// updates, it may also tick a size checkbox from words in the colour's name when isDarwin
        /// is set.
        /// </summary>
        private void ColorChecked_CheckedChanged(object sender, EventArgs e)
        {
            // When the colour grid has no rows yet, the work goes to getColorDgv and getSellPro,
            // and the incremental add and remove paths below are skipped.
            if (dgvColor.Rows.Count == 0)
            {
                getColorDgv();//颜色
                getSellPro();
            }
            else
            {
                // The exact runtime type name is compared, so a control derived from CheckBox or
                // TextBox would take neither branch.
                if (sender.GetType().ToString() == "System.Windows.Forms.CheckBox")
                {
                    CheckBox chk = sender as CheckBox;
                    if (chk.Checked == true)
                    {
                        // The new colour row puts the name in column 0 and swaps the PicUrlBtn
                        // cell for a button cell labelled "预览". The checkbox Tag is copied onto
                        // the row and later becomes the first segment of every sell row tag for
                        // this colour.
                        int rIndex = dgvColor.Rows.Add();
                        dgvColor.Rows[rIndex].Cells[0].Value = chk.Text;
                        DataGridViewButtonCell cellBtn = new DataGridViewButtonCell();
                        cellBtn.Value = "预览";
                        dgvColor.Rows[rIndex].Cells["PicUrlBtn"] = cellBtn;
                        dgvColor.Rows[rIndex].Tag = chk.Tag;
                        // Grows the grid to fit every row without scrolling; for example, 3 rows
                        // of 22 px plus a 30 px header gives 96 px.
                        dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                        // As used below, the keys are size values and each value is that size's
                        // remark; an empty remark means the key itself is shown.
                        Dictionary<string, string> dicSize = GetSizeDgvRemark();

                        // With a third property, rows form a cross product: 2 sizes and 3 third
                        // values add 6 sell rows for this colour.
                        if (!string.IsNullOrEmpty(this.lblThird.Text))//有三个属性
                        {
                            foreach (string size in dicSize.Keys)
                            {
                                string strSize = size;
                                // Keys are the third-property values and each value is that
                                // entry's tag, which starts the third tag segment.
                                Dictionary<string, string> thirdDic = getThirdDic();
                                foreach (string third in thirdDic.Keys)
                                {
                                    int dgvIndex = this.dgvSell.Rows.Add();
                                    this.dgvSell.Height = dgvSell.Rows.Count * this.dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;
                                    this.dgvSell.Rows[dgvIndex].Cells["Color"].Value = chk.Text;
                                    String col = "";
                                    // Finds the dgvSize row for this size to build the middle tag
                                    // segment. If several rows match, the last one wins; if none
                                    // match, col stays empty and the tag has an empty middle
                                    // segment.
                                    foreach (DataGridViewRow row in this.dgvSize.Rows)
                                    {
                                        if (row.Cells["Size"].Value == strSize)
                                        {
                                            // A non-empty remark replaces the raw size value in
                                            // the tag segment.
                                            if (row.Cells["Remark"] == null || string.IsNullOrEmpty(DataConvert.ToString(row.Cells["Remark"].Value)))
                                            {
                                                col = DataConvert.ToString(row.Tag) + ":" + lblSize.Text + ":" + row.Cells["Size"].Value;
                                            }
                                            else
                                            {
                                                col = DataConvert.ToString(row.Tag) + ":" + lblSize.Text + ":" + row.Cells["Remark"].Value;
                                            }
                                        }
                                    }
                                    // The visible Size cell follows the same rule as the tag: the
                                    // remark when present, otherwise the size key.
                                    if (string.IsNullOrEmpty(dicSize[strSize]))
                                    {
                                        this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = strSize;
                                    }
                                    else
                                    {
                                        this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = dicSize[strSize];
                                    }
                                    string thiy = thirdDic[third] + ":" + lblThird.Text + ":" + third;
                                    dgvSell.Rows[dgvIndex].Cells["Third"].Value = third;
                                    // With colour tag "A", lblCol "Colour", text "Red", size row
                                    // tag "B", lblSize "Size", value "M", third tag "C", lblThird
                                    // "Length" and value "Long", the Tag is
                                    // "A:Colour:Red|B:Size:M|C:Length:Long".
                                    dgvSell.Rows[dgvIndex].Tag =DataConvert.ToString(chk.Tag) + ":" + lblCol.Text + ":" + chk.Text + "|" + col + "|" + thiy;
                                }


                            }
                        }
                        else if (!string.IsNullOrEmpty(this.lblSize.Text))//有两个属性
                        {
                            // With only colour and size, one sell row is added per size key.
                            foreach (string size in dicSize.Keys)
                            {
                                string strSize = size;
                                int dgvIndex = this.dgvSell.Rows.Add();
                                this.dgvSell.Height = dgvSell.Rows.Count * this.dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;
                                this.dgvSell.Rows[dgvIndex].Cells["Color"].Value = chk.Text;
                                String col = "";

                                foreach (DataGridViewRow row in this.dgvSize.Rows)
                                {
                                    if (row.Cells["Size"].Value == strSize)
                                    {
                                        if (row.Cells["Remark"] == null || string.IsNullOrEmpty(DataConvert.ToString(row.Cells["Remark"].Value)))
                                        {
                                            col = DataConvert.ToString(row.Tag) + ":" + lblSize.Text + ":" + row.Cells["Size"].Value;
                                        }
                                        else
                                        {
                                            col = DataConvert.ToString(row.Tag) + ":" + lblSize.Text + ":" + row.Cells["Remark"].Value;
                                        }
                                    }
                                }



                                if (string.IsNullOrEmpty(dicSize[strSize]))
                                {
                                    this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = strSize;
                                }
                                else
                                {
                                    this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = dicSize[strSize];
                                }

                                // Two-segment tag, for example "A:Colour:Red|B:Size:M".
                                dgvSell.Rows[dgvIndex].Tag = DataConvert.ToString(chk.Tag) + ":" + lblCol.Text + ":" + chk.Text + "|" + col;
                            }
                        }
                        else//只有一个属性
                        {
                            // With colour as the only property, the grid's child control at index
                            // 1 is hidden and a single row with a one-segment tag is added.
                            this.dgvSell.Controls[1].Visible = false;
                            int dgvIndex = this.dgvSell.Rows.Add();
                            this.dgvSell.Height = dgvSell.Rows.Count * this.dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;
                            this.dgvSell.Rows[dgvIndex].Cells["Color"].Value = chk.Text;
                            dgvSell.Rows[dgvIndex].Tag =DataConvert.ToString(chk.Tag) + ":" + lblCol.Text + ":" + chk.Text;
                        }
                    }
                    else
                    {
                        // Unticking removes rows. Sell rows are matched on the colour's remark
                        // from GetColorDgvRemark when it has a non-empty one, and on the checkbox
                        // text otherwise.
                        string newText = chk.Text;
                        string oldRemark = "";
                        string newRemark = "";
                        Dictionary<string, string> remarkDic = GetColorDgvRemark();
                        if (remarkDic.ContainsKey(newText))
                        {
                            oldRemark = remarkDic[newText];
                        }
                        if (string.IsNullOrEmpty(oldRemark))
                        {
                            newRemark = newText;
                        }
                        else
                        {
                            newRemark = oldRemark;
                        }


                        // Only the first colour row with this name is removed. The break also ends
                        // the enumeration right after the collection changes.
                        foreach (DataGridViewRow row in dgvColor.Rows)
                        {
                            if (DataConvert.ToString(row.Cells["Color"].Value) == chk.Text)
                            {
                                dgvColor.Rows.Remove(row);
                                dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                                break;
                            }
                        }

                        // Walks backwards so that removing a row does not shift an unvisited row
                        // into an index already passed.
                        for (int i = dgvSell.Rows.Count - 1; i >= 0; i--)
                        {
                            if (DataConvert.ToString(dgvSell.Rows[i].Cells["Color"].Value) == newRemark)
                            {
                                dgvSell.Rows.Remove(dgvSell.Rows[i]);
                                dgvSell.Height = dgvSell.Rows.Count * dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;
                            }
                        }



                    }
                    // Empty grids are hidden. Hiding the sell grid also hides its surrounding flow
                    // panel.
                    if (dgvColor.Rows.Count == 0)
                    {
                        dgvColor.Visible = false;
                    }
                    if (dgvSell.Rows.Count == 0)
                    {
                        dgvSell.Visible = false;
                        this.flpDgvSell.Visible = false;
                    }
                }
                else if (sender.GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    // The text box Tag is the key into oldText, which holds the value this box
                    // last added. Without a Tag, no earlier rows are removed.
                    TextBox txb = sender as TextBox;
                    if (txb.Tag != null)
                    {
                        if (oldText.ContainsKey(DataConvert.ToString(txb.Tag)))
                        {
                            // An empty earlier value means this box added nothing, so there is
                            // nothing to remove.
                            if (!string.IsNullOrEmpty(oldText[DataConvert.ToString(txb.Tag)]))
                            {
                                string newText = oldText[DataConvert.ToString(txb.Tag)];
                                string oldRemark = "";
                                string newRemark = "";
                                Dictionary<string, string> remarkDic = GetColorDgvRemark();
                                if (remarkDic.ContainsKey(newText))
                                {
                                    oldRemark = remarkDic[newText];
                                }
                                if (string.IsNullOrEmpty(oldRemark))
                                {
                                    newRemark = newText;
                                }
                                else
                                {
                                    newRemark = oldRemark;
                                }
                                // Clears the rows made from the previous text before new ones are
                                // added, so editing a custom colour replaces its rows instead of
                                // piling them up.
                                foreach (DataGridViewRow row in dgvColor.Rows)
                                {
                                    if (DataConvert.ToString(row.Cells["Color"].Value) == oldText[DataConvert.ToString(txb.Tag)])
                                    {
                                        dgvColor.Rows.Remove(row);
                                        dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                                        break;
                                    }
                                }

                                // In this path, sell rows are matched on the previous text itself,
                                // checked from the last row down.
                                for (int i = dgvSell.Rows.Count - 1; i >= 0; i--)
                                {

                                    if (DataConvert.ToString(dgvSell.Rows[i].Cells["Color"].Value) == oldText[DataConvert.ToString(txb.Tag)])
                                    {
                                        dgvSell.Rows.Remove(dgvSell.Rows[i]);
                                        dgvSell.Height = dgvSell.Rows.Count * dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;
                                    }
                                }
                            }
                        }
                    }
                    // Clearing the text box only removes rows; no new colour or sell rows are
                    // added.
                    if (!string.IsNullOrEmpty(txb.Text))
                    {
                        int rIndex = dgvColor.Rows.Add();
                        dgvColor.Rows[rIndex].Cells[0].Value = txb.Text;
                        DataGridViewButtonCell cellBtn = new DataGridViewButtonCell();
                        cellBtn.Value = "预览";
                        dgvColor.Rows[rIndex].Cells["PicUrlBtn"] = cellBtn;
                        dgvColor.Rows[rIndex].Tag = txb.Tag;
                        dgvColor.Height = dgvColor.Rows.Count * dgvColor.RowTemplate.Height + dgvColor.ColumnHeadersHeight;
                        Dictionary<string, string> dicSize = GetSizeDgvRemark();

                        // This path builds the same row shapes as the checkbox path: size by
                        // third value, size only, or colour only.
                        if (!string.IsNullOrEmpty(this.lblThird.Text))//有三个属性
                        {
                            foreach (string size in dicSize.Keys)
                            {
                                string strSize = size;
                                Dictionary<string, string> thirdDic = getThirdDic();
                                foreach (string third in thirdDic.Keys)
                                {
                                    int dgvIndex = this.dgvSell.Rows.Add();
                                    this.dgvSell.Height = dgvSell.Rows.Count * this.dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;
                                    this.dgvSell.Rows[dgvIndex].Cells["Color"].Value = txb.Text;
                                    String col = "";
                                    foreach (DataGridViewRow row in this.dgvSize.Rows)
                                    {
                                        if (row.Cells["Size"].Value == strSize)
                                        {
                                            if (row.Cells["Remark"] == null || string.IsNullOrEmpty(DataConvert.ToString(row.Cells["Remark"].Value)))
                                            {
                                                col = DataConvert.ToString(row.Tag) + ":" + lblSize.Text + ":" + row.Cells["Size"].Value;
                                            }
                                            else
                                            {
                                                col = DataConvert.ToString(row.Tag) + ":" + lblSize.Text + ":" + row.Cells["Remark"].Value;
                                            }
                                        }
                                    }
                                    if (string.IsNullOrEmpty(dicSize[strSize]))
                                    {
                                        this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = strSize;
                                    }
                                    else
                                    {
                                        this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = dicSize[strSize];
                                    }
                                    string thiy = thirdDic[third] + ":" + lblThird.Text + ":" + third;
                                    dgvSell.Rows[dgvIndex].Cells["Third"].Value = third;
                                    dgvSell.Rows[dgvIndex].Tag = DataConvert.ToString(txb.Tag) + ":" + lblCol.Text + ":" + txb.Text + "|" + col + "|" + thiy;
                                }
                            }
                        }
                        else if (!string.IsNullOrEmpty(this.lblSize.Text))//有两个属性
                        {
                        // Same two-property layout as the checkbox path. The Size cell ends up
                        // holding the remark when one exists, otherwise the size key.
                        foreach (string size in dicSize.Keys)
                        {
                            string strSize = size;
                            int dgvIndex = this.dgvSell.Rows.Add();
                            this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = txb.Text;
                            this.dgvSell.Height = dgvSell.Rows.Count * this.dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;
                            String col = "";
                            foreach (DataGridViewRow row in this.dgvSize.Rows)
                            {
                                if (row.Cells["Size"].Value == strSize)
                                {
                                    if (row.Cells["Remark"] == null || string.IsNullOrEmpty(DataConvert.ToString(row.Cells["Remark"].Value)))
                                    {
                                        col = DataConvert.ToString(row.Tag) + ":" + lblSize.Text + ":" + row.Cells["Size"].Value;
                                    }
                                    else
                                    {
                                        col = DataConvert.ToString(row.Tag) + ":" + lblSize.Text + ":" + row.Cells["Remark"].Value;
                                    }
                                }
                            }
                            if (string.IsNullOrEmpty(dicSize[strSize]))
                            {
                                this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = strSize;
                            }
                            else
                            {
                                this.dgvSell.Rows[dgvIndex].Cells["Size"].Value = dicSize[strSize];
                            }

                            this.dgvSell.Rows[dgvIndex].Cells["Color"].Value = txb.Text;

                            dgvSell.Rows[dgvIndex].Tag = DataConvert.ToString(txb.Tag) + ":" + lblCol.Text + ":" + txb.Text + "|" + col;
                        }
                        }
                        else//只有一个属性
                        {
                            // Single-property case: one sell row carrying only the colour segment.
                            this.dgvSell.Controls[1].Visible = false;
                            int dgvIndex = this.dgvSell.Rows.Add();
                            this.dgvSell.Height = dgvSell.Rows.Count * this.dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;
                            this.dgvSell.Rows[dgvIndex].Cells["Color"].Value = txb.Text;
                            dgvSell.Rows[dgvIndex].Tag = DataConvert.ToString(txb.Tag) + ":" + lblCol.Text + ":" + txb.Text;
                        }
                    }
                    // The current text is stored even when empty. The check before removal then
                    // skips the next change, since this box has no rows left.
                    oldText[DataConvert.ToString(txb.Tag)] = txb.Text;



                    if (dgvColor.Rows.Count == 0)
                    {
                        dgvColor.Visible = false;
                    }
                    if (dgvSell.Rows.Count == 0)
                    {
                        dgvSell.Visible = false;
                        this.flpDgvSell.Visible = false;
                    }
                }
            }

            //按颜色名称自动勾选尺码
            if (isDarwin)
            {
                // The sender may be a CheckBox or a TextBox; both are controls with a Text.
                Control chk = sender as Control;
                // Splits the colour name on spaces and ticks the size checkbox whose key equals a
                // word. For example, "Red 38" gives "Red" and "38"; if "38" is a key, that box is
                // ticked. Only the first matching word is used.
                string colName = chk.Text;
                string[] colAndCode = colName.Split(' ');
                if (colAndCode.Length > 0)
                {
                    foreach (string sizeName in colAndCode)
                    {
                        string colorName = sizeName;
                        bool isSuccess = false;
                        foreach (string strColName in chkDarwinSizeDic.Keys)
                        {
                            if (colorName == strColName)
                            {
                                chkDarwinSizeDic[colorName].Checked = true;
                                isSuccess = true;
                                break;
                            }
                        }
                        // Stops after the first word that matched, so at most one size checkbox is
                        // ticked per call.
                        if (isSuccess)
                        {
                            break;
                        }

                    }
                }
            }
           
        }

        /// <summary>
        /// Leave handler for custom size text boxes: rejects a value that appears in two or more
        /// dgvSize rows, else warns if it fails CheckTxb.
        /// </summary>
        private void TextBox_leave(object sender, EventArgs e)
        {
            TextBox txb = sender as TextBox;
            IList<string> sizeList = new List<string>();
            int num = 0;
            // Counts dgvSize rows whose Size value equals the typed text; a single match is
            // accepted.
            foreach (DataGridViewRow row in dgvSize.Rows)
            {
                sizeList.Add(DataConvert.ToString(row.Cells["Size"].Value));
            }
            foreach (string str in sizeList)
            {
                if (str == txb.Text)
                {
                    num++;
                }
            }
            // Two or more matches count as a duplicate: a message says the value already exists
            // and the box is cleared. Empty text also ends up here when two rows have empty sizes.
            if (num >= 2)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("该值已经存在！请重新输入。");
                txb.Text = "";
            }
            else if (!string.IsNullOrEmpty(txb.Text))
            {
                // Text failing the pattern only raises a warning; the text is kept.
                if (!CheckTxb(txb.Text))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("该值可能不符合自定义尺码的格式");
                }
            }

        }

        /// <summary>
        /// Returns true only when the whole string is one of three shapes: three "/" parts (for
        /// example "170/92/A"), two "/" parts (for example "170/92A" or "M/L"), or a single run of
        /// digits, letters and spaces (for example "Extra Large").
        /// </summary>
        private bool CheckTxb(string str)
        {
            // The classes [a-z A-Z] include the space character, so spaces are allowed inside the
            // letter parts.
            string pattern = "(\\d+)/(\\d+|[a-z A-Z]+|\\d+[a-z A-Z]+)/(\\d+|[a-z A-Z]+)|((\\d+|[a-z A-Z]+)/(\\d+[a-z A-Z]+|\\d+|[a-z A-Z]+))|((\\d|[a-z A-Z])+)";
            Regex regPattern = new Regex(pattern);
            Match matchPattern = regPattern.Match(str);
            if (matchPattern.Success)
            {
                string value = matchPattern.Value;
                // Regex.Match returns the leftmost match. A value as long as the input must
                // therefore start at 0 and cover every character. For "XL-1", the third shape
                // matches only "XL", length 2 against 4, so the result is false.
                if (value.Length == str.Length)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
        }
    }
}
