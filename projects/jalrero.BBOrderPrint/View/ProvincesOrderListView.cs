/*
 * Shows a modal dialog listing orders with their delivery reachability, lets the user change each
 * order's status in the grid, and reports the chosen action through ReturnValue and ReturnDic.
 * showView splits the incoming dictionary into unreachable and reachable orders, adds unreachable
 * rows first in red, then reachable ones, numbers them and blocks in ShowDialog. Each button
 * handler sets ReturnValue before closing, but only the skip-unreachable button writes the grid's
 * edited statuses back into ReturnDic. Callers read both properties after showView returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Top.Api.Domain;
using jalrero.Tool;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.View
{
    /// <summary>
    /// 订单省份列表
    /// </summary>
    public partial class ProvincesOrderListView : Form
    {
        /// <summary>
        /// 订单省份列表
        /// </summary>
        public ProvincesOrderListView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// PRINTALL / PRINTRIGHT / CANCLE
        /// </summary>
        public string ReturnValue { get; protected set; }
        /// <summary>
        /// 返回值
        /// </summary>
        public Dictionary<Bill_order, bool> ReturnDic { get; protected set; } 
        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="dicList"></param>
        public void showView(Dictionary<Bill_order, bool> dicList,Dictionary<Bill_order,LogisticsPartner> DicInfo,Dictionary<Bill_order,string> DicReason,bool isPrint)
        {
            // ReturnDic refers to the caller's own dictionary object, so the writes in
            // btnPrintRight_Click also change the dictionary the caller passed in.
            ReturnDic = dicList;
            List<Bill_order> pos = new List<Bill_order>();
            List<Bill_order> noPos = new List<Bill_order>();
            foreach (Bill_order bo in dicList.Keys)
            {
                if (dicList[bo])
                {
                    pos.Add(bo);
                }
                else
                {
                    noPos.Add(bo);
                }
            }
            // isPrint only switches the button captions between print and preview wording; the
            // codes set in ReturnValue are the same either way.
            if (!isPrint)
            {
                btnPrintAll.Text = "预览全部，忽略提示";
                btnPrintRight.Text = "继续预览，跳过无法到达订单";
                btnCancle.Text = "取消预览";
            }
            else
            {
                btnPrintAll.Text = "打印全部，忽略提示";
                btnPrintRight.Text = "继续打印，跳过无法到达订单";
                btnCancle.Text = "取消打印";
            }
            // Clearing first keeps rows from an earlier call on the same form instance from piling
            // up.
            dataGridView1.Rows.Clear();
            foreach (Bill_order bo in noPos)
            {
                // Rows.Add() returns the index of the new blank row, which is then filled by
                // column name; the row's Tag holds the order so btnPrintRight_Click can map the
                // row back to its dictionary key.
                int i = dataGridView1.Rows.Add();
                dataGridView1.Rows[i].Cells["orderCode"].Value = bo.Ordercode;
                dataGridView1.Rows[i].Cells["buyerNick"].Value = bo.Buyernick;
                dataGridView1.Rows[i].Cells["receiveDistrict"].Value = bo.Receiverdistrict +" "+ bo.Receiverstreetaddress;
                dataGridView1.Rows[i].Cells["status"].Value = "无法到达";
                dataGridView1.Rows[i].Cells["status"].Style.ForeColor = Color.Red;

                //设置datatag
                dataGridView1.Rows[i].Tag = bo;

                // Range remarks are filled only when DicInfo has an entry for the order; otherwise
                // Can and Cannot stay empty.
                if (DicInfo.ContainsKey(bo))
                {
                    dataGridView1.Rows[i].Cells["Can"].Value = DicInfo[bo].CoverRemark;
                    dataGridView1.Rows[i].Cells["Cannot"].Value = DicInfo[bo].UncoverRemark;
                }

                if (DicReason.ContainsKey(bo))
                {
                    dataGridView1.Rows[i].Cells["Reason"].Value = DicReason[bo];
                }

                // The status test always holds here because it was just set, so any unreachable
                // row that has neither remark gets a fixed text in Cannot to give the user some
                // explanation.
                if (DataConvert.ToString(dataGridView1.Rows[i].Cells["status"].Value) == "无法到达" &&
                    string.IsNullOrEmpty(DataConvert.ToString(dataGridView1.Rows[i].Cells["Can"].Value)) &&
                    string.IsNullOrEmpty(DataConvert.ToString(dataGridView1.Rows[i].Cells["Cannot"].Value))
                    )
                {
                    //设置该区范围
                    dataGridView1.Rows[i].Cells["Cannot"].Value = "该区（县）无法派送";
                }
            }
            // Reachable rows are added after the unreachable ones, so problem orders sit at the
            // top; they get no red text and no fallback remark.
            foreach (Bill_order bo in pos)
            {
                int i = dataGridView1.Rows.Add();
                dataGridView1.Rows[i].Cells["orderCode"].Value = bo.Ordercode;
                dataGridView1.Rows[i].Cells["buyerNick"].Value = bo.Buyernick;
                dataGridView1.Rows[i].Cells["receiveDistrict"].Value = bo.Receiverdistrict + " " + bo.Receiverstreetaddress;
                dataGridView1.Rows[i].Cells["status"].Value = "可以到达";

                //设置datatag
                dataGridView1.Rows[i].Tag = bo;
                if (DicInfo.ContainsKey(bo))
                {
                    dataGridView1.Rows[i].Cells["Can"].Value = DicInfo[bo].CoverRemark;
                    dataGridView1.Rows[i].Cells["Cannot"].Value = DicInfo[bo].UncoverRemark;
                }
                if (DicReason.ContainsKey(bo))
                {
                    dataGridView1.Rows[i].Cells["Reason"].Value = DicReason[bo];
                }
            }
            SortGridRowHeaderIndex(dataGridView1);
            // ShowDialog blocks until the form closes; closing by the title bar sets no
            // ReturnValue in this call.
            ShowDialog();
        }
        #region 按钮方法
        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            // Grid edits are ignored here, so ReturnDic keeps the values passed into showView.
            ReturnValue = "PRINTALL";
            Close();
        }
        private void btnPrintRight_Click(object sender, EventArgs e)
        {
            Bill_order bo ;
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                // Any status other than "可以到达" gives false; for example, if the user switches a
                // red row to "可以到达", its order is stored as true.
                bo = dr.Tag as Bill_order;
                if (DataConvert.ToString(dr.Cells["status"].Value) == "可以到达")
                {
                    ReturnDic[bo] = true;
                }
                else
                {
                    ReturnDic[bo] = false;
                }
            }
            ReturnValue = "PRINTRIGHT";
            Close();
        }
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // ReturnDic is left as passed in.
            ReturnValue = "CANCLE";
            Close();
        }
        #endregion

        /// <summary>
        /// Writes a 1-based sequence into the sort column, counting only visible rows; for rows
        /// visible, hidden, visible the values are 1, none, 2.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int currentCount = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible == true)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = currentCount.ToString();
                        currentCount = currentCount + 1;
                    }
                }
            }
        }
    }
}
