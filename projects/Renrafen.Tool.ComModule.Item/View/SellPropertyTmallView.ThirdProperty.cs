/*
 * Keeps the dgvSell sales grid in step with a third sales-property checkbox. When the color and
 * size dictionaries both have entries, checking a box adds one grid row for each combination of
 * color, size and third-property key. Each added row is tagged with a pipe-joined string built
 * from the dgvColor and dgvSize rows and the third-property dictionary. Unchecking the box removes
 * the rows whose Third cell equals the box text. The grid's height is recomputed after every add
 * or remove so that it fits its rows.
 */
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System;
using DevExpress.XtraEditors.Mask;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Item.View
{
    internal partial class SellPropertyTmallView : XtraUserControl, ISellPropertyTmallView, IViewBase
    {
        #region 网格表格

        #region 默认选中第三销售属性 private void ThirdChecked_CheckedChanged(object sender, EventArgs e)
        /// <summary>
        /// Nothing happens unless both getColorDic and getSizeDic return entries. Only a sender
        /// whose runtime type name is exactly System.Windows.Forms.CheckBox is handled, so a
        /// subclass of CheckBox is ignored.
        /// </summary>
        private void ThirdChecked_CheckedChanged(object sender, EventArgs e)
        {
            Dictionary<string, string> dicColor = getColorDic();//初始化颜色键值对
            Dictionary<string, string> dicSize = getSizeDic();//初始化尺寸键值对
            // The remark dictionaries are indexed directly below, so they must hold a key for
            // every color and size key, or a KeyNotFoundException is thrown.
            Dictionary<string, string> dicColorRemark = GetColorDgvRemark();//初始化颜色键值对备注
            Dictionary<string, string> dicSizeRemark = GetSizeDgvRemark();//初始化尺寸键值对备注
            Dictionary<string, string> dicThird = getThirdDic();//初始化第三属性键值对
            if (dicColor.Keys != null && dicSize.Keys != null && dicColor.Count > 0 && dicSize.Count > 0)
            {
                // The column and grid become visible on both check and uncheck, as long as colors
                // and sizes exist.
                dgvSell.Columns["Third"].Visible = true;
                dgvSell.Columns["Third"].HeaderText = lblThird.Text;
                dgvSell.Visible = true;
                flpDgvSell.Visible = true;

                if (sender.GetType().ToString() == "System.Windows.Forms.CheckBox")
                {
                    CheckBox cbThird = sender as CheckBox;
                    if (cbThird.Checked)
                    {
                        foreach (string color in dicColor.Keys)
                        {
                            foreach (string size in dicSize.Keys)
                            {
                                // This loop runs over every key of dicThird, not only the clicked
                                // box, so with 2 colors, 3 sizes and 2 third keys one check adds
                                // 12 rows.
                                foreach (string tt in dicThird.Keys)
                                {
                                    int index = dgvSell.Rows.Add();//行号
                                    // The height is the row count times the template row height
                                    // plus the header height; for example, 4 rows of 22 with a 25
                                    // header gives 113.
                                    dgvSell.Height = dgvSell.Rows.Count * dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;//动态设置datagridview的高度
                                    // This value is overwritten further down by the color or its
                                    // remark.
                                    dgvSell.Rows[index].Cells["Color"].Value = cbThird.Text;
                                    // Despite its name, aliColor is built from the matching
                                    // dgvSize row as "Tag:size label:value", using the Remark cell
                                    // when it is non-empty. For example, Tag "T1", label "Size"
                                    // and size "M" give "T1:Size:M". It stays empty when no row
                                    // matches.
                                    string aliColor = "";
                                    foreach (DataGridViewRow rowColor in dgvSize.Rows)
                                    {
                                        if (rowColor.Cells["Size"].Value == (object)size)
                                        {
                                            if (rowColor.Cells["Remark"] == null || string.IsNullOrEmpty(DataConvert.ToString(rowColor.Cells["Remark"].Value)))
                                            {
                                                aliColor = DataConvert.ToString(rowColor.Tag) + ":" + lblSize.Text + ":" + rowColor.Cells["Size"].Value;
                                            }
                                            else
                                            {
                                                aliColor = DataConvert.ToString(rowColor.Tag) + ":" + lblSize.Text + ":" + rowColor.Cells["Remark"].Value;
                                            }
                                        }
                                    }
                                    // The grid shows the size remark in place of the size when a
                                    // remark is set.
                                    if (string.IsNullOrEmpty(dicSizeRemark[size]))
                                    {
                                        dgvSell.Rows[index].Cells["Size"].Value = size;
                                    }
                                    else
                                    {
                                        dgvSell.Rows[index].Cells["Size"].Value = dicSizeRemark[size];
                                    }
                                    string aliSize = "";
                                    // This mirrors the size lookup against dgvColor, so aliSize
                                    // actually carries the color part, labelled with lblCol.
                                    foreach (DataGridViewRow rowSize in dgvColor.Rows)
                                    {
                                        if (rowSize.Cells["Color"].Value == (object)color)
                                        {
                                            if (rowSize.Cells["Remark"] == null || string.IsNullOrEmpty(DataConvert.ToString(rowSize.Cells["Remark"].Value)))
                                            {
                                                aliSize = DataConvert.ToString(rowSize.Tag) + ":" + lblCol.Text + ":" + rowSize.Cells["Color"].Value;
                                            }
                                            else
                                            {
                                                aliSize = DataConvert.ToString(rowSize.Tag) + ":" + lblCol.Text + ":" + rowSize.Cells["Remark"].Value;
                                            }
                                        }
                                    }
                                    if (string.IsNullOrEmpty(dicColorRemark[color]))
                                    {
                                        dgvSell.Rows[index].Cells["Color"].Value = color;
                                    }
                                    else
                                    {
                                        dgvSell.Rows[index].Cells["Color"].Value = dicColorRemark[color];
                                    }
                                    dgvSell.Rows[index].Cells["Third"].Value = tt;
                                    // The third part uses the dicThird value as its prefix; for
                                    // example, value "T3", label "Material" and key "Cotton" give
                                    // "T3:Material:Cotton".
                                    string aliThird = dicThird[tt] + ":" + lblThird.Text + ":" + tt;
                                    // The tag joins the color part, the size part and the third
                                    // part with "|", in that order.
                                    dgvSell.Rows[index].Tag = aliSize + "|" + aliColor + "|" + aliThird;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The loop walks backward so that removing a row does not shift the
                        // indices of rows not yet visited.
                        for (int i = (dgvSell.Rows.Count) - 1; i >= 0; i--)
                        {
                            if (DataConvert.ToString(dgvSell.Rows[i].Cells["Third"].Value) == cbThird.Text)
                            {
                                dgvSell.Rows.Remove(dgvSell.Rows[i]);
                                dgvSell.Height = dgvSell.Rows.Count * dgvSell.RowTemplate.Height + dgvSell.ColumnHeadersHeight;//动态设置datagridview的高度
                            }
                        }
                    }
                }
            }
        } 
        #endregion
        #endregion
    }
}
