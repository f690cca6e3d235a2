// ChooseSalerView: the sender choice (发货人) inside the print dialogs, of ChooseSalerPresenter; no part of this tool holds it, written after the
// Kuaishou tool's with the controls its presenter touches: one list of the saved senders (the shop's default first).
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IPresenter;

namespace jalrero.ZZPTOrderPrint.View
{
    public class ChooseSalerView : UserControl
    {
        private readonly ComboBox cmbSaler = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Contact", Width = 220 };

        public ChooseSalerView()
        {
            Height = 30;
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill };
            row.Controls.AddRange(new Control[] { new Label { Text = "发货人", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, cmbSaler });
            Controls.Add(row);
        }

        public IChooseSalerPresenter Presenter { get; set; }

        /// <summary>
        /// 发货人列表（默认发货人在前）
        /// </summary>
        public void InitalView(IList<int> shopIdList)
        {
            List<Bill_deliveryAddress> senders = Presenter.GetBillDeliveryAddressesList().OrderByDescending(a => a.Isdefault).ToList();
            cmbSaler.DataSource = senders;
            cmbSaler.Enabled = senders.Count > 0;
        }

        /// <summary>
        /// 订单的发货人为所选发货人（没有发货人时不改）
        /// </summary>
        public IList<Bill_order> GetOrder(IList<Bill_order> orderList)
        {
            Bill_deliveryAddress sender = cmbSaler.SelectedItem as Bill_deliveryAddress;
            if (sender != null)
            {
                foreach (Bill_order order in orderList)
                {
                    order.Deliveryaddressid = sender.Id;
                    order.Deliveryaddress = sender.Province + sender.City + sender.District + sender.Streetaddress;
                }
            }
            return orderList;
        }
    }
}
