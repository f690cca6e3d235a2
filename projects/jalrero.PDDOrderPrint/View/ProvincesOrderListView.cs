/*
 * Shows a modal grid of orders split by whether the chosen carrier can deliver to them, and
 * records which of three choices the user made. Either showView or showSFView fills the grid, with
 * unreachable orders first in red, numbers the rows and then blocks in ShowDialog. A button
 * handler closes the form after setting ReturnValue. The caller then reads ReturnValue and, after
 * the skip-unreachable choice, ReturnDic. The Tag of each row holds its Bill_order, and the skip
 * handler uses it to map edited statuses back to orders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Top.Api.Domain;
using System.Drawing;

namespace jalrero.PDDOrderPrint.View
{
    public partial class ProvincesOrderListView : Form
    {
        /// <summary>
        /// Set to "PRINTALL", "PRINTRIGHT" or "CANCLE" by the three buttons. Closing the window any
        /// other way leaves it as it was, which is null on first use.
        /// </summary>
        public string ReturnValue { get; protected set; }
        /// <summary>
        /// Maps each order to reachable (true) or not (false). The skip-unreachable button rewrites
        /// it from the grid, so it reflects the user's edits to the status column.
        /// </summary>
        public Dictionary<Bill_order, bool> ReturnDic { get; protected set; }
        public ProvincesOrderListView()
		{
			this.InitializeComponent();
			this.Icon=ToolServer.ToolBoxIcon;
		}

        /// <summary>
        /// 天猫数据展示
        /// </summary>
        public void showView(Dictionary<Bill_order, bool> dicList, Dictionary<Bill_order, LogisticsPartner> DicInfo, Dictionary<Bill_order, string> DicReason,bool isPrint)
        {
            // This keeps the caller's dictionary itself, not a copy, so the caller's dictionary is
            // the one updated when the user picks the skip option.
            this.ReturnDic = dicList;
            List<Bill_order> wrongList = new List<Bill_order>();
            List<Bill_order> rightList = new List<Bill_order>();

            // Rows keep the dictionary's enumeration order within each group, with unreachable
            // orders always placed before reachable ones.
            foreach (var item in dicList.Keys)
            {
                if (dicList[item])
                {
                    rightList.Add(item);
                }
                else
                {
                    wrongList.Add(item);
                }
            }

            // Only the button captions change between print and preview. The return codes stay the
            // same, so the caller must remember which mode it asked for.
            if (!isPrint)
            {
                this.btnPrintAll.Text = "预览全部，忽略提示";
                this.btnPrintRight.Text = "继续预览，跳过无法到达订单";
                this.btnCancle.Text = "取消预览";
            }
            else
            {
                this.btnPrintAll.Text = "打印全部，忽略提示";
                this.btnPrintRight.Text = "继续打印，跳过无法到达订单";
                this.btnCancle.Text = "取消打印";
            }

            // Clears rows from an earlier call, because the same form instance can be shown again.
            this.dataGridView1.Rows.Clear();

            foreach (Bill_order item in wrongList)
            {
                int index = this.dataGridView1.Rows.Add();
                this.dataGridView1.Rows[index].Cells["orderCode"].Value = item.Ordercode;
                this.dataGridView1.Rows[index].Cells["buyerNick"].Value = item.Buyernick;
                this.dataGridView1.Rows[index].Cells["receiveDistrict"].Value = item.Receiverdistrict + " " + item.Receiverstreetaddress;
                this.dataGridView1.Rows[index].Cells["status"].Value = "无法到达";
                this.dataGridView1.Rows[index].Cells["status"].Style.ForeColor = Color.Red;
                this.dataGridView1.Rows[index].Tag = item;
                // Either lookup may be missing for an order, and then those cells stay blank.
                if (DicInfo.ContainsKey(item))
                {
                    this.dataGridView1.Rows[index].Cells["Can"].Value = DicInfo[item].CoverRemark;
                    this.dataGridView1.Rows[index].Cells["Cannot"].Value = DicInfo[item].UncoverRemark;
                }
                if (DicReason.ContainsKey(item))
                {
                    this.dataGridView1.Rows[index].Cells["Reason"].Value = DicReason[item];
                }
                // When an unreachable order has neither a cover nor an uncover remark, a generic
                // "district cannot be served" text goes into Cannot, so the row still explains the
                // red status.
                if (DataConvert.ToString(this.dataGridView1.Rows[index].Cells["status"].Value) == "无法到达" && string.IsNullOrEmpty(DataConvert.ToString(this.dataGridView1.Rows[index].Cells["Can"].Value))
                    && string.IsNullOrEmpty(DataConvert.ToString(this.dataGridView1.Rows[index].Cells["Cannot"].Value)))
                {
                    this.dataGridView1.Rows[index].Cells["Cannot"].Value = "该区（县）无法派送";
                }
            }

            // Reachable rows get no red colour and no fallback text. A status the user switches to
            // unreachable keeps its default colour.
            foreach (Bill_order item in rightList)
            {
                int index = this.dataGridView1.Rows.Add();
                this.dataGridView1.Rows[index].Cells["orderCode"].Value = item.Ordercode;
                this.dataGridView1.Rows[index].Cells["buyerNick"].Value = item.Buyernick;
                this.dataGridView1.Rows[index].Cells["receiveDistrict"].Value = item.Receiverdistrict + " " + item.Receiverstreetaddress;
                this.dataGridView1.Rows[index].Cells["status"].Value = "可以到达";
                this.dataGridView1.Rows[index].Tag = item;
                if (DicInfo.ContainsKey(item))
                {
                    this.dataGridView1.Rows[index].Cells["Can"].Value = DicInfo[item].CoverRemark;
                    this.dataGridView1.Rows[index].Cells["Cannot"].Value = DicInfo[item].UncoverRemark;
                }
                if (DicReason.ContainsKey(item))
                {
                    this.dataGridView1.Rows[index].Cells["Reason"].Value = DicReason[item];
                }
            }
            // Numbering runs after both loops, so the sequence follows the final row order.
            this.SortGridRowHeaderIndex(this.dataGridView1);

            // Blocks until a button or the close box shuts the form. The results are only
            // meaningful after this returns.
            this.ShowDialog();
        }
        /// <summary>
        /// 顺丰快递专用
        /// </summary>
        public void showSFView(IList<Bill_order> rightList, IList<Bill_order> wrongList)
        {
            // Starts from an empty map, unlike showView, so after the skip option it holds exactly
            // the orders shown in the grid.
            this.ReturnDic = new Dictionary<Bill_order, bool>();
            this.btnPrintAll.Text = "打印全部，忽略提示";
            this.btnPrintRight.Text = "继续打印，跳过无法到达订单";
            this.btnCancle.Text = "取消打印";
            this.dataGridView1.Rows.Clear();
            foreach (Bill_order item in wrongList)
            {
                int index = this.dataGridView1.Rows.Add();
                this.dataGridView1.Rows[index].Cells["orderCode"].Value = item.Ordercode;
                this.dataGridView1.Rows[index].Cells["buyerNick"].Value = item.Buyernick;
                this.dataGridView1.Rows[index].Cells["receiveDistrict"].Value = item.Receiverdistrict + " " + item.Receiverstreetaddress;
                this.dataGridView1.Rows[index].Cells["status"].Value = "无法到达";
                this.dataGridView1.Rows[index].Cells["status"].Style.ForeColor = Color.Red;
                // Here the reason comes from the order's own ErrorMsg instead of a lookup. The Can
                // and Cannot cells are never filled in this method.
                this.dataGridView1.Rows[index].Cells["Reason"].Value = item.ErrorMsg;
                this.dataGridView1.Rows[index].Tag = item;

                // Because the remark cells are not filled here, this fallback supplies the Cannot
                // text whenever those cells read as empty.
                if (DataConvert.ToString(this.dataGridView1.Rows[index].Cells["status"].Value) == "无法到达" && string.IsNullOrEmpty(DataConvert.ToString(this.dataGridView1.Rows[index].Cells["Can"].Value))
                    && string.IsNullOrEmpty(DataConvert.ToString(this.dataGridView1.Rows[index].Cells["Cannot"].Value)))
                {
                    this.dataGridView1.Rows[index].Cells["Cannot"].Value = "该区（县）无法派送";
                }
            }

            foreach (Bill_order item in rightList)
            {
                int index = this.dataGridView1.Rows.Add();
                this.dataGridView1.Rows[index].Cells["orderCode"].Value = item.Ordercode;
                this.dataGridView1.Rows[index].Cells["buyerNick"].Value = item.Buyernick;
                this.dataGridView1.Rows[index].Cells["receiveDistrict"].Value = item.Receiverdistrict + " " + item.Receiverstreetaddress;
                this.dataGridView1.Rows[index].Cells["status"].Value = "可以到达";
                this.dataGridView1.Rows[index].Tag = item;
            }
            this.SortGridRowHeaderIndex(this.dataGridView1);

            this.ShowDialog();
        }
        /// <summary>
        /// 打印全部
        /// </summary>
        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            // The caller treats every order as printable. ReturnDic is left untouched.
            this.ReturnValue = "PRINTALL";
            this.Close();
        }
        /// <summary>
        /// 继续打印
        /// </summary>
        private void btnPrintRight_Click(object sender, EventArgs e)
        {
            // Reads each row's status cell as the user last left it in the combo column, so manual
            // corrections override the initial classification.
            foreach (DataGridViewRow item in this.dataGridView1.Rows)
            {
                Bill_order order = item.Tag as Bill_order;
                // Anything other than the exact reachable text, including an empty cell, marks the
                // order false.
                if (DataConvert.ToString(item.Cells["status"].Value) == "可以到达")
                {
                    this.ReturnDic[order] = true;
                }
                else
                {
                    this.ReturnDic[order] = false;
                }
            }
            // ReturnDic now holds an entry for every grid row.
            this.ReturnValue = "PRINTRIGHT";
            this.Close();
        }
        /// <summary>
        /// 取消打印
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // ReturnDic is left as it was when the form was filled.
            this.ReturnValue = "CANCLE";
            this.Close();
        }
        /// <summary>
        /// 刷新序列
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Counts from 1 and advances only on visible rows. For example, with three rows where
            // the second is hidden, the rows get 1, keep their old value, then 2.
            int i = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int k = 0; k < dgvGrid.Rows.Count; k++)
                {
                    // Hidden rows keep whatever sort value they had before. Nothing here clears
                    // it.
                    if (dgvGrid.Rows[k].Visible)
                    {
                        dgvGrid.Rows[k].Cells["sort"].Value = i.ToString();
                        i++;
                    }
                }
            }
        }
    }
}
