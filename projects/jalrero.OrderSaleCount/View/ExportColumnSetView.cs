// ExportColumnSetView of the order query tool: copied from projects/jalrero.AmazonOrderPrint/View/ExportColumnSetView.cs (the same view of another order tool; no part of this tool holds it) and fitted to this tool.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections;
using jalrero.Common;
using jalrero.OrderSaleCount.Common;

namespace jalrero.OrderSaleCount.View
{
    public partial class ExportColumnSetView : DevExpress.XtraEditors.XtraForm
    {
        #region 自定义公共属性

        #region 公共接口对象

        public IExportOrderPresenter ExportOrderPresenter { get; set; }
        #endregion


        #endregion

        #region 构造方法
        public ExportColumnSetView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;

            // Each item carries the field name as its first sub-item and the field Id as its
            // second. The Id column has width 0 so only the name is seen.
            this.lvChoosed.Columns.Add("choosedName", "", 170);
            this.lvChoosed.Columns.Add("choosedId", "", 0);
            this.lvShows.Columns.Add("name", "", 170);
            this.lvShows.Columns.Add("id", "", 0);
        }
        #endregion

        #region 方法
        #region 私有方法
        /// <summary>
        /// 加载所有可选列
        /// </summary>
        public void LoadAllColumns(IList<Bill_exportField> billExportFieldList)
        {
            // ListView.Clear removes columns as well as items. The Id still travels as the second
            // sub-item, which btnOk_Click reads back.
            lvShows.Clear();
            lvChoosed.Clear();
            ListViewItem lvi = null;
            if (billExportFieldList != null)
            {
                int width;
                foreach (var exportField in billExportFieldList)
                {
                    // The name is padded to 20 minus its length. A 5-character name gets 10
                    // trailing spaces. Names of 10 to 20 characters stay unchanged. Over 20, the
                    // width turns negative and PadRight throws ArgumentOutOfRangeException.
                    width = 20 - exportField.Fieldname.Length;
                    // Fields with Canexport false go to the left list of available columns. The
                    // rest go to the right list, in input order, which is the export order.
                    if (!exportField.Canexport)
                    {
                        var item = new ListViewItem();
                        item.SubItems[0].Text = exportField.Fieldname.PadRight(width);
                        item.SubItems.Add(exportField.Id.ToString());
                        lvShows.Items.Add(item);
                    }
                    else
                    {
                        // 移到右边
                        lvi = new ListViewItem();
                        lvi.SubItems[0].Text = exportField.Fieldname.PadRight(width);
                        lvi.SubItems.Add(exportField.Id.ToString());
                        lvChoosed.Items.Add(lvi);
                    }
                   
                }
            }
        }

        #endregion

        #endregion

        #region 事件
        /// <summary>
        /// 添加为导出列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRight_Click(object sender, EventArgs e)
        {
            if (lvShows.SelectedItems.Count <= 0)
            {
                XtraMessageBox.Show("请选择要添加到导出文件中显示的列。", "提示信息");
                return;
            }

            ListViewItem lvi = null;
            int index = -1;
            string fieldName;
            string fieldId;
            // Both lists have MultiSelect off, so this loop moves at most one item.
            foreach (ListViewItem item in lvShows.SelectedItems)
            {
                index = lvShows.Items.IndexOf(item);
                fieldName = item.SubItems[0].Text;
                fieldId = item.SubItems[1].Text;

                // 移到右边
                lvi = new ListViewItem();
                lvi.SubItems[0].Text = fieldName;
                lvi.SubItems.Add(fieldId);

                // A newly added column goes to the end, so it is exported last until moved up.
                lvChoosed.Items.Add(lvi);
                lvShows.Items.Remove(item);
            }
            // Selection moves to the item that took the removed one's place. If the last item was
            // removed, it moves to the new last item. With 5 items, removing index 4 leaves 4, and
            // index 3 is selected.
            if (index != -1)
            {
                if (lvShows.Items.Count > 0)
                {
                    if (index > lvShows.Items.Count - 1)
                    {
                        lvShows.Items[lvShows.Items.Count - 1].Selected = true;
                        lvShows.Items[lvShows.Items.Count - 1].Focused = true;
                    }
                    else
                    {
                        lvShows.Items[index].Selected = true;
                        lvShows.Items[index].Focused = true;
                    }
                }
            }
            lvShows.Focus();
        }

        /// <summary>
        /// 剔除为导出列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (lvChoosed.SelectedItems.Count <= 0)
            {
                XtraMessageBox.Show("请选择要从导出文件中移除的列。", "提示信息");
                return;
            }

            ListViewItem lvi = null;
            int index = -1;
            string fieldName;
            string fieldId;

            foreach (ListViewItem item in lvChoosed.SelectedItems)
            {
                // Same rules as btnRight_Click, in the other direction. A removed column is
                // appended at the bottom of the available list.
                index = lvChoosed.Items.IndexOf(item);
                fieldName = item.SubItems[0].Text;
                fieldId = item.SubItems[1].Text;

                // 移到左边
                lvi = new ListViewItem();
                lvi.SubItems[0].Text = fieldName;
                lvi.SubItems.Add(fieldId);

                lvShows.Items.Add(lvi);
                lvChoosed.Items.Remove(item);
            }
            if (index != -1)
            {
                if (lvChoosed.Items.Count > 0)
                {
                    if (index > lvChoosed.Items.Count - 1 && lvChoosed.Items.Count > 0)
                    {
                        lvChoosed.Items[lvChoosed.Items.Count - 1].Selected = true;
                        lvChoosed.Items[lvChoosed.Items.Count - 1].Focused = true;
                    }
                    else
                    {
                        lvChoosed.Items[index].Selected = true;
                        lvChoosed.Items[index].Focused = true;
                    }
                }
            }
            lvChoosed.Focus();
        }

        /// <summary>
        /// 向上移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (lvChoosed.SelectedItems.Count <= 0)
            {
                XtraMessageBox.Show("请选择导出文件显示列。", "提示信息");
                return;
            }

            if (lvChoosed.SelectedItems.Count > 0)
            {
                int index = lvChoosed.SelectedItems[0].Index;
                // The top item cannot move up. Only focus is restored.
                if (index > 0)
                {
                    //放在前一位置
                    ListViewItem item = lvChoosed.Items[index];
                    lvChoosed.Items.RemoveAt(index);
                    lvChoosed.Items.Insert(index - 1, item);
                    lvChoosed.EndUpdate();

                    // The list is rebuilt from fresh copies in the same order. Only the name and
                    // Id sub-items carry over, so the selection is set again below.
                    ListView.ListViewItemCollection items = lvChoosed.Items;
                    IList<ListViewItem> list = new List<ListViewItem>();
                    foreach (ListViewItem i in items)
                    {
                        ListViewItem itemZ = new ListViewItem();
                        itemZ.SubItems[0].Text = i.SubItems[0].Text;
                        itemZ.SubItems.Add(i.SubItems[1].Text);
                        list.Add(itemZ);
                    }
                    lvChoosed.Items.Clear();
                    foreach (ListViewItem i in list)
                    {
                        lvChoosed.Items.Add(i);
                    }
                    lvChoosed.Focus();

                    // The moved item now sits one place higher, at index - 1.
                    lvChoosed.Items[index - 1].Selected = true;
                    lvChoosed.Items[index - 1].Focused = true;
                    lvChoosed.Items[index - 1].EnsureVisible();

                }
                else
                {
                    lvChoosed.Focus();
                }
            }
        }

        /// <summary>
        /// 向下移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (lvChoosed.SelectedItems.Count <= 0)
            {
                XtraMessageBox.Show("请选择导出文件显示列。", "提示信息");
                return;
            }
            if (lvChoosed.SelectedItems.Count > 0)
            {
                int index = lvChoosed.SelectedItems[0].Index;
                // The last item cannot move down. Only focus is restored.
                if (index < (lvChoosed.Items.Count - 1))
                {
                    //放在后一位置
                    ListViewItem item = lvChoosed.Items[index];
                    lvChoosed.Items.RemoveAt(index);
                    lvChoosed.Items.Insert(index + 1, item);
                    lvChoosed.EndUpdate();

                    ListView.ListViewItemCollection items = lvChoosed.Items;
                    IList<ListViewItem> list = new List<ListViewItem>();
                    foreach (ListViewItem i in items)
                    {
                        ListViewItem itemZ = new ListViewItem();
                        itemZ.SubItems[0].Text = i.SubItems[0].Text;
                        itemZ.SubItems.Add(i.SubItems[1].Text);
                        list.Add(itemZ);
                    }
                    lvChoosed.Items.Clear();
                    foreach (ListViewItem i in list)
                    {
                        lvChoosed.Items.Add(i);
                    }
                    lvChoosed.Focus();

                    lvChoosed.Items[index + 1].Selected = true;
                    lvChoosed.Items[index + 1].Focused = true;
                    lvChoosed.Items[index + 1].EnsureVisible();
                }
                else
                {
                    lvChoosed.Focus();
                }
            }

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //所有可选信息
            IList<Bill_exportField> shows = new List<Bill_exportField>();
            //所有已选信息
            IList<Bill_exportField> choosed = new List<Bill_exportField>();
            Bill_exportField billExportField = null;
            //不导出
            if (lvShows.Items.Count > 0)
            {
                foreach (ListViewItem item in this.lvShows.Items)
                {
                    //所有可选信息
                    billExportField = new Bill_exportField();
                    // TrimEnd strips the padding added in LoadAllColumns before the name is saved.
                    // The Id comes back from its text sub-item.
                    billExportField.Id = item.SubItems[1].Text.TrimEnd().ToInt();
                    billExportField.Fieldname = item.SubItems[0].Text.TrimEnd();
                    //保存到不选择的导出信息集合中
                    shows.Add(billExportField);
                }
            }

            //导出
            if (lvChoosed.Items.Count > 0)
            {
                // List order here is the saved column order. Per the form's labels, a higher
                // position means an earlier column in the exported Excel file.
                foreach (ListViewItem item in this.lvChoosed.Items)
                {
                    //所有已选信息
                    billExportField = new Bill_exportField();
                    billExportField.Id = item.SubItems[1].Text.TrimEnd().ToInt();
                    billExportField.Fieldname = item.SubItems[0].Text.TrimEnd();
                    //保存到导出信息集合中
                    choosed.Add(billExportField);
                }
            }


            // Both lists are always passed, even when one is empty, so every field is saved as
            // either exported or not exported.
            this.ExportOrderPresenter.SaveExportField(shows, choosed);
            this.Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closing without OK discards all moves, since nothing is saved until btnOk_Click.
            this.Close();
        }
        #endregion


    }
}
