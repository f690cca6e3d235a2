/*
 * A DevExpress user control that fills three receiver text boxes. It copies an order's plain and
 * encrypted receiver fields, shop id and order code into a new object, hands that object to the
 * presenter, then reads the receiver fields back from it. A static helper masks the middle of a
 * string with a chosen character.
 */
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.Tool;
using jalrero.Tool.Logger;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IPresenter;
using Renrafen.CommonUtil;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.Common;

namespace jalrero.PelvaRix.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit txtReceiver;
        private DevExpress.XtraEditors.TextEdit txtCellPhone;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        /// <summary>
        /// Must be set before GetDecryptMsg runs, because that method dereferences it without a
        /// null check.
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        /// <summary>
        /// 获取敏感信息解密解密
        /// </summary>
        /// <param name="order"></param>
        private void GetDecryptMsg(Bill_order order)
        {
            // The presenter gets a fresh object holding only these eight fields, never the
            // caller's order itself.
            Bill_order openOrder = new Bill_order();
            openOrder.Receivername = order.Receivername;
            openOrder.Receivermobile = order.Receivermobile;
            openOrder.Receiverstreetaddress = order.Receiverstreetaddress;
            openOrder.EncryptReceiverName = order.EncryptReceiverName;
            openOrder.EncryptReceiverTel = order.EncryptReceiverTel;
            openOrder.EncryptReceiverAddress = order.EncryptReceiverAddress;
            openOrder.Shopid = order.Shopid;
            openOrder.Ordercode = order.Ordercode;
            string errorInfo = string.Empty;
            bool result = this.OrderListPresenter.GetOrderListDecrypt(openOrder, ref errorInfo);
            // The error text is shown even when the call returns true, so a message and filled
            // boxes can appear together.
            if (!string.IsNullOrEmpty(errorInfo))
            {
                XtraMessageBox.Show(errorInfo, "提示");
            }
            if (result)
            {
                // On success, Text and Tag take whatever openOrder holds after the call; on false,
                // the boxes keep their earlier contents.
                this.txtReceiver.Text = openOrder.Receivername;
                this.txtCellPhone.Text = openOrder.Receivermobile;
                this.txtStreetAddress.Text = openOrder.Receiverstreetaddress;
                this.txtReceiver.Tag = openOrder.Receivername;
                this.txtCellPhone.Tag = openOrder.Receivermobile;
                this.txtStreetAddress.Tag = openOrder.Receiverstreetaddress;
            }
        }

        /// <summary>
        /// 转换特殊字符*
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startLen"></param>
        /// <param name="endLen"></param>
        /// <param name="specialChar"></param>
        /// <returns></returns>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            try
            {
                // Null, empty or already starred values skip masking, so "138****5678" is not
                // masked again.
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    if (value.Length > 1)
                    {
                        // For example, "13812345678" with startLen 3 and endLen 4 gives 11-3-4=4
                        // characters to mask and returns "138****5678". If the two ends cover the
                        // whole value, it is unchanged.
                        int len = value.Length - startLen - endLen;
                        if (len > 0)
                        {
                            string temp = value.Substring(startLen, len);
                            string repeatStr = string.Empty;
                            for (int i = 0; i < temp.Length; i++)
                            {
                                repeatStr += specialChar.ToString();
                            }
                            if (temp.Length > 0)
                            {
                                // Only the middle slot is masked; the start and end stay as they
                                // are, e.g. "abab" with startLen 0, endLen 2 returns "**ab".
                                value = value.Substring(0, startLen) + repeatStr + value.Substring(startLen + len);
                            }
                        }
                    }
                    else
                    {
                        // A single character cannot keep both ends, so a literal "*" is appended
                        // rather than specialChar: "A" becomes "A*".
                        value += "*";
                    }
                }
            }
            catch (Exception ex)
            {
                // A negative startLen makes Substring throw; the exception is logged and the
                // unmasked value falls through.
                Renrafen.CommonUtil.Log.WriteLog("转换字符*失败，原因：" + ex);
            }
            if (value == null)
            {
                return null;
            }
            // Single quotes are stripped from every non-null result, including after a caught
            // exception.
            return value.Replace("'", "");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may be null, so it is checked first, and it is released only on the
            // disposing path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
