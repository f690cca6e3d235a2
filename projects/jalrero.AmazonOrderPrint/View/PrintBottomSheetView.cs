/*
 * Dialog for reprinting or previewing one order's waybill. InitialView loads the order into
 * editable boxes. Print and Preview write the edited values back into the held order, set the
 * printing mode from user config, hand the order to the presenter and close the dialog.
 */
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using DevExpress.XtraEditors;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class PrintBottomSheetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Starts as an empty order so the handlers have an object before InitialView replaces it.
        /// </summary>
        private Bill_order _order = new Bill_order();
        public IOrderListPresenter Presenter;

        public PrintBottomSheetView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void InitialView(Bill_order order)
        {
            _order = order;
            txtLogisticsNo.Text = order.Logisticsno;
            // Sort code and check-in code are shown joined in one box; on print the box text, less
            // the trailing check-in code, goes back into ShortAddress only.
            txtShortAddress.Text = order.ShortAddress + order.KcSaleCheckInCode;
            // Leading and trailing commas are removed. For example, ",A1," shows as "A1".
            txtPackageName.Text = order.KcSaleCheckCode.Trim(',');
            // An unset DateTime formats as "0001-01-01 00:00:00", which contains "0001", so the
            // box is left blank instead.
            txtPrintTime.Text = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            string logisticsNo = txtLogisticsNo.Text.Trim();
            string pPrintTime = txtPrintTime.Text.Trim();
            // Stripping runs before Trim, so the check-in code is removed only when it is the very
            // end of the box text.
            string shortAddress = StripCheckInCode(txtShortAddress.Text).Trim();
            string packageName = txtPackageName.Text.Trim();

            //是否启用菜鸟打印
            string usecnprint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            // The default is "true", and only the exact string "false" turns the mode off.
            if (usecnprint == "false")
            {
                _order.IsCaiNiaoPrint = false;
            }
            else
            {
                _order.IsCaiNiaoPrint = true;
            }
            _order.Logisticsno = logisticsNo;
            _order.Logisticsprinttime = DataConvert.ToDateTime(pPrintTime);
            _order.ShortAddress = shortAddress;
            _order.KcSaleCheckCode = packageName;

            //单个订单重打底单 
            Presenter.RepeatPrint(_order);
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private string StripCheckInCode(string text)
        {
            string code = _order.KcSaleCheckInCode;
            // If the code is empty or the text no longer ends with it, the text is returned whole.
            // For example, "SH-01K7" with code "K7" gives "SH-01".
            if (!string.IsNullOrEmpty(code) && text.EndsWith(code))
                return text.Substring(0, text.Length - code.Length);
            return text;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            string logisticsNo = txtLogisticsNo.Text.Trim();
            string pPrintTime = txtPrintTime.Text.Trim();
            string shortAddress = StripCheckInCode(txtShortAddress.Text).Trim();
            string packageName = txtPackageName.Text.Trim();

            //是否启用菜鸟打印
            string usecnprint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            if (usecnprint == "false")
            {
                _order.IsCaiNiaoPrint = false;
            }
            else
            {
                _order.IsCaiNiaoPrint = true;
            }
            _order.Logisticsno = logisticsNo;
            _order.Logisticsprinttime = DataConvert.ToDateTime(pPrintTime);
            _order.ShortAddress = shortAddress;
            _order.KcSaleCheckCode = packageName;

            // Preview uses the same write-back steps as Print but calls RepeatView, and the dialog
            // closes afterwards as well.
            Presenter.RepeatView(_order);
            this.Close();
        }
    }
}
