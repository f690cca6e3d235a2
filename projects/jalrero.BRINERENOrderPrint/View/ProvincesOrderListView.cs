// ProvincesOrderListView: the courier reach check window that OrdersPrintPresenter (part 169) opens before a Douyin e-waybill print (no part of
// this tool holds it), written after the Fei Chang Cai Gou tool's copy with the members its caller uses: the orders the courier cannot reach
// first, then the others, their reach state (editable), and the choice: print all, print those reached (ReturnDic: the orders left out), or
// cancel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.BRINERENOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Top.Api.Domain;

namespace jalrero.BRINERENOrderPrint.View
{
    public class ProvincesOrderListView : Form
    {
        private const string Reached = "可以到达";
        private const string NotReached = "无法到达";
        private readonly DataGridView dataGridView1 = new DataGridView { Name = "dataGridView1", Location = new Point(12, 12), Size = new Size(760, 330), AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Button btnPrintAll = new Button { Name = "btnPrintAll", Location = new Point(12, 352), Width = 200 };
        private readonly Button btnPrintRight = new Button { Name = "btnPrintRight", Location = new Point(222, 352), Width = 220 };
        private readonly Button btnCancle = new Button { Name = "btnCancle", Location = new Point(452, 352), Width = 120 };

        /// <summary>
        /// "PRINTALL", "PRINTRIGHT" or "CANCLE", by the button that closed the window
        /// </summary>
        public string ReturnValue { get; protected set; }

        public Dictionary<Bill_order, bool> ReturnDic { get; protected set; }

        public ProvincesOrderListView()
        {
            this.Text = "物流到达地检测";
            this.ClientSize = new Size(784, 390);
            this.StartPosition = FormStartPosition.CenterScreen;
            foreach (string column in new[] { "orderCode:订单编号", "buyerNick:买家", "receiveDistrict:收货地址", "Reason:原因", "Can:可到达", "Cannot:不可到达" })
            {
                dataGridView1.Columns.Add(column.Split(':')[0], column.Split(':')[1]);
            }
            DataGridViewComboBoxColumn status = new DataGridViewComboBoxColumn { Name = "status", HeaderText = "状态" };
            status.Items.AddRange(Reached, NotReached);
            dataGridView1.Columns.Insert(3, status);
            this.Controls.AddRange(new Control[] { dataGridView1, btnPrintAll, btnPrintRight, btnCancle });
            btnPrintAll.Click += (s, e) => Close("PRINTALL");
            btnPrintRight.Click += btnPrintRight_Click;
            btnCancle.Click += (s, e) => Close("CANCLE");
        }

        public void showView(Dictionary<Bill_order, bool> dicList, Dictionary<Bill_order, LogisticsPartner> DicInfo, Dictionary<Bill_order, string> DicReason, bool isPrint)
        {
            this.ReturnDic = dicList;
            this.ReturnValue = null;
            string job = isPrint ? "打印" : "预览";
            btnPrintAll.Text = job + "全部，忽略提示";
            btnPrintRight.Text = "继续" + job + "，跳过无法到达订单";
            btnCancle.Text = "取消" + job;
            dataGridView1.Rows.Clear();
            foreach (bool reached in new[] { false, true })
            {
                foreach (Bill_order item in dicList.Keys)
                {
                    if (dicList[item] != reached)
                    {
                        continue;
                    }
                    DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Add()];
                    row.Tag = item;
                    row.Cells["orderCode"].Value = item.Ordercode;
                    row.Cells["buyerNick"].Value = item.Buyernick;
                    row.Cells["receiveDistrict"].Value = item.Receiverdistrict + " " + item.Receiverstreetaddress;
                    row.Cells["status"].Value = reached ? Reached : NotReached;
                    if (DicInfo.ContainsKey(item))
                    {
                        row.Cells["Can"].Value = DicInfo[item].CoverRemark;
                        row.Cells["Cannot"].Value = DicInfo[item].UncoverRemark;
                    }
                    if (DicReason.ContainsKey(item))
                    {
                        row.Cells["Reason"].Value = DicReason[item];
                    }
                    if (!reached && string.IsNullOrEmpty(DataConvert.ToString(row.Cells["Can"].Value)) && string.IsNullOrEmpty(DataConvert.ToString(row.Cells["Cannot"].Value)))
                    {
                        row.Cells["Cannot"].Value = "该区（县）无法派送";
                    }
                }
            }
            this.ShowDialog();
        }

        /// <summary>
        /// 继续打印：ReturnDic 只留表中（可修改的）状态为无法到达的订单，调用方把它们从打印中剔除
        /// </summary>
        private void btnPrintRight_Click(object sender, EventArgs e)
        {
            this.ReturnDic = new Dictionary<Bill_order, bool>();
            foreach (DataGridViewRow item in dataGridView1.Rows)
            {
                if (DataConvert.ToString(item.Cells["status"].Value) != Reached)
                {
                    this.ReturnDic[(Bill_order)item.Tag] = false;
                }
            }
            Close("PRINTRIGHT");
        }

        private void Close(string returnValue)
        {
            this.ReturnValue = returnValue;
            this.Close();
        }
    }
}
