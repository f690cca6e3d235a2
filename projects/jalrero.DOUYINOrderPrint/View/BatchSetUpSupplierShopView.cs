// BatchSetUpSupplierShopView: the batch supplier choice (批量设置供应商) that DistributeOrderView opens; no part of any tool holds it, written
// in its plainest form from DistributeOrderView's calls: each Douyin shop with its suppliers (the presenter's GetSupplierList); 确定 keeps
// the chosen supplier of each shop in the user configuration (AppConfig/BatchSetUpSupplierShop/<shop id>), which DistributeOrderView reads.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.View
{
    public class BatchSetUpSupplierShopView : XtraForm
    {
        private readonly Dictionary<int, ComboBox> _shopSuppliers = new Dictionary<int, ComboBox>();

        public IDistributeOrderPresenter Present { get; set; }

        public BatchSetUpSupplierShopView()
        {
            Text = "批量设置供应商";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        public void InitalView()
        {
            int top = 15;
            foreach (Sys_shop shop in ToolServer.ShopData.GetShopsBySys(SysHelper.CurrSysId))
            {
                List<Bean> suppliers = new List<Bean> { new Bean { Name = "请选择", Value = "0" } };
                suppliers.AddRange(Present.GetSupplierList(shop.Id));
                ComboBox cmbSupplier = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Location = new Point(170, top), Width = 200, DataSource = suppliers };
                Controls.Add(new Label { Text = shop.Name, Location = new Point(12, top + 4), AutoSize = true });
                Controls.Add(cmbSupplier);
                cmbSupplier.SelectedValue = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "BatchSetUpSupplierShop", shop.Id.ToString(), "0")).ToString();
                _shopSuppliers[shop.Id] = cmbSupplier;
                top += 32;
            }
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(210, top + 10), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(295, top + 10), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            ClientSize = new Size(385, top + 50);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, ComboBox> shopSupplier in _shopSuppliers)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "BatchSetUpSupplierShop", shopSupplier.Key.ToString(), DataConvert.ToString(shopSupplier.Value.SelectedValue));
            }
            DialogResult = DialogResult.OK;
        }
    }
}
