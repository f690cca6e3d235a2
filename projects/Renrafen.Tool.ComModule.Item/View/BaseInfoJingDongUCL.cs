/*
 * Binds a product edit panel to an Sp_jdItem. LoadBaseInfo copies an item into the text boxes,
 * check box and photo control, and GetBaseInfoViewEntity reads the current control values back
 * into a new item. The numeric boxes filter keystrokes and convert full-width characters to ASCII
 * whenever their text changes. The two price boxes also recompute the read-only discount
 * percentage. SetControlTip marks the labels of fields reported by validation in red, resetting
 * every label first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Renrafen.ToolBox.Base;
using System.Drawing;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.Presenter;
using Renrafen.Tool.ComModule.DbEntity;

using jalrero.ComModule.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;

using Renrafen.Tool.ComModule.Item.Interact;
using Renrafen.CommonUtil.Winform;
using Renrafen.CommonUtil.Picture;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.ComModule.Item.View
{  
    public partial class BaseInfoJingDongUCL : XtraUserControl
    {
        public event SelectShopSortEventHandle SelectShopSort;
        public event ProvinceChangedEventHandle ProvinceChanged;

        /// <summary>
        /// Nothing in the shown code reads or writes this counter.
        /// </summary>
        int photoModified = 0;
        /// <summary>
        /// Set only by SetControls and not read by any of the shown methods.
        /// </summary>
        private int _shopId = 0;


        #region Public Method

        public BaseInfoJingDongUCL()
        {
            InitializeComponent();
        }

        public BaseInfoJingDongViewEntity GetBaseInfoViewEntity()
        {
            BaseInfoJingDongViewEntity viewEntity = new BaseInfoJingDongViewEntity();
            // The view entity carries only the item built from the controls, so every value comes
            // from whatever the user currently has on screen.
            viewEntity.Sp_jdItem = GetSpItem();
            return viewEntity;
        }

      

        public void LoadBaseInfo(BaseInfoJingDongViewEntity viewEntity)
        {
            // A null entity or item returns early without touching any control, so the values from
            // an earlier load stay visible.
            if (viewEntity == null || viewEntity.Sp_jdItem == null)
            {
                return;
            }
            else
            {
                LoadSpItem(viewEntity.Sp_jdItem);
                // The photo is filled after the text fields, from the same item instance.
                photoJingDongUCL1.FillPhoto(viewEntity.Sp_jdItem);
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Builds a fresh item on each call. Numeric fields go through the ToDecimal and ToInt
        /// extensions, so their results for empty or partial text such as "0." depend on those
        /// helpers.
        /// </summary>
        private Sp_jdItem GetSpItem()
        {
            Sp_jdItem spitem = new Sp_jdItem();
            spitem.Itemname = txtName.Text;
            spitem.Adcontent = txAdcontent.Text;
            spitem.Costprice = txtCostPrice.Text.ToDecimal();
            spitem.Jdprice = txtJDPrice.Text.ToDecimal();
            spitem.Marketprice = txtMarketPrice.Text.ToDecimal();
            // Pricerise takes the computed discount shown in the read-only box, not a value the
            // user typed.
            spitem.Pricerise = txtDiscount.Text.ToDecimal();
            
            spitem.Weight = txtProductweight.Text.ToDecimal();
            spitem.Length = txtPackagingLength.Text.ToInt();
            spitem.Wide = txtPackagingWidth.Text.ToInt();
            spitem.High = txtPackagingHeigth.Text.ToInt();
            spitem.Itemnum = txtCargoNum.Text.ToString();
            spitem.Upccode = txtUPCEncoding.Text.ToString();
            spitem.Stocknum = txtStock.Text.ToInt();
            spitem.Iscanvat = chIscanvat.Checked;
            spitem.Packlisting = txtPackinglist.Text;
            spitem.Service = txtAfteralesService.Text;
            // The photo comes from the photo control rather than from the loaded item, so the
            // photo is whatever that control holds now.
            spitem.Photo = photoJingDongUCL1.GetImageFile();
            return spitem;
        }
        private void LoadSpItem(Sp_jdItem spItem)
        {
            if (spItem == null)
                return;
            txtName.Text = spItem.Itemname;
            txAdcontent.Text = spItem.Adcontent;
            txtCostPrice.Text = DataConvert.ToString(spItem.Costprice);
            txtJDPrice.Text = DataConvert.ToString(spItem.Jdprice);
            txtMarketPrice.Text = DataConvert.ToString(spItem.Marketprice);//市场价
            // The discount is derived from the text just assigned to the two price boxes, not from
            // the item's fields directly. A result of 0 is shown as an empty box.
            txtDiscount.Text = GetDiscount(txtJDPrice.Text.ToDecimal(), txtMarketPrice.Text.ToDecimal()) == 0 ? "" : GetDiscount(txtJDPrice.Text.ToDecimal(), txtMarketPrice.Text.ToDecimal()).ToString();

            txtProductweight.Text = DataConvert.ToString(spItem.Weight);
            txtPackagingLength.Text = DataConvert.ToString(spItem.Length);
            txtPackagingWidth.Text = DataConvert.ToString(spItem.Wide);
            txtPackagingHeigth.Text = DataConvert.ToString(spItem.High);
            txtCargoNum.Text = DataConvert.ToString(spItem.Itemnum);
            txtUPCEncoding.Text = DataConvert.ToString(spItem.Upccode);
            txtStock.Text = DataConvert.ToString(spItem.Stocknum);

            chIscanvat.Checked = spItem.Iscanvat;
            txtPackinglist.Text = spItem.Packlisting;
            txtAfteralesService.Text = spItem.Service;
        }


      

        /// <summary>
        /// Validation keys with no mapped label are skipped, and labels whose keys are absent keep
        /// the default colour set by the clearing call.
        /// </summary>
        public void SetControlTip(Dictionary<ValidatorJingDongEnum, string> dicEnumAndMsg)
        {
            SetControlTipClear();
            Control c;
            foreach (KeyValuePair<ValidatorJingDongEnum, string> pair in dicEnumAndMsg)
            {
                c = GetControl(pair.Key);
                if (c != null)
                {
                    c.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Only eight validation values map to a label, all of them required fields. Every other
        /// value returns null, and callers treat null as nothing to highlight.
        /// </summary>
        private Control GetControl(ValidatorJingDongEnum validatorEnum)
        {
            switch (validatorEnum)
            {
                case ValidatorJingDongEnum.Sp_jdItemName:
                    return lblPrdName;
                case ValidatorJingDongEnum.Sp_jdItemJDprice:
                    return lblJDPrice;
                case ValidatorJingDongEnum.Sp_jdItemMarketprice:
                    return lblMarketPrice;
                case ValidatorJingDongEnum.Sp_jdItemWeight:
                    return lblProductweight;
                case ValidatorJingDongEnum.Sp_jdItemLength:
                    return lblPackagingLength;
                case ValidatorJingDongEnum.Sp_jdItemHigh:
                    return lblPackagingHeigth;
                case ValidatorJingDongEnum.Sp_jdItemWide:
                    return lblPackagingWidth;
                case ValidatorJingDongEnum.Sp_jdItemStockNum:
                    return lblStock;
                default:

                    break;
            }
            return null;
        }

        public void SetControlTipClear()
        {
            Control c;
            // Walks every defined enum value, so any label GetControl can return is reset even if
            // it was never marked.
            foreach (ValidatorJingDongEnum enCurrItem in Enum.GetValues(typeof(ValidatorJingDongEnum)))
            {
                c = GetControl(enCurrItem);
                if (c != null)
                {
                    c.ForeColor = SystemColors.ControlText;
                }
            }
        }

        #endregion

        public void SetControls(int shopId)
        {
            _shopId = shopId;
        }

        /// <summary>
        /// Char.IsNumber also accepts full-width digits. These are let through here and converted
        /// to ASCII by the EditValueChanged handler. Backspace (8) and Enter (13) stay allowed so
        /// that editing still works.
        /// </summary>
        private void txtNums_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar != (char)8 && e.KeyChar != (char)13)
                {
                    e.Handled = true;
                }
            }
        }
        private void txtNums_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit txtTmp = sender as TextEdit;
            string strResult = ToDBC(txtTmp.Text);
            // Assigning Text raises EditValueChanged again. The second pass finds the text already
            // converted and leaves it alone, which stops the recursion.
            if (strResult != txtTmp.Text)
                txtTmp.Text = strResult;
        }

        /// <summary>
        /// Price and weight boxes accept digits, backspace, Enter and at most one '.'. A second '.'
        /// is rejected whenever the text already contains one, wherever the caret is.
        /// </summary>
        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextEdit txtTmp = sender as TextEdit;
            if (!Char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == '.')
                {
                    if (txtTmp.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                    }
                    else if (txtTmp.Text.Trim() == string.Empty)
                    {
                        // A leading '.' typed into an empty box is replaced by the text "0."
                        // with the caret at the end, instead of being inserted.
                        e.Handled = true;
                        txtTmp.Text = "0.";
                        txtTmp.SelectionStart = txtTmp.Text.Length;
                    }
                }
            }
        }

        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://wuliu.taobao.com/user/logis_tools.htm?mytmenu=wlgj";
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
       
        private void txtPrice_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit txtTmp = sender as TextEdit;
            string strResult = ToDBC(txtTmp.Text);
            if (strResult != txtTmp.Text)
                txtTmp.Text = strResult;
        }

        /// <summary>
        /// Converts full-width characters to ASCII. The ideographic space U+3000 (12288) becomes an
        /// ordinary space, and U+FF01..U+FF5E (65281..65374) are shifted down by 0xFEE0 (65248).
        /// For example, '１' (65297) becomes '1' (49) and '．' (65294) becomes '.' (46).
        /// </summary>
        private string ToDBC(string input)
        {
            char[] _input = input.ToCharArray();
            for (int i = 0; i < _input.Length; i++)
            {
                if (_input[i] == 12288)
                {
                    _input[i] = (char)32;
                    continue;
                }
                if (_input[i] > 65280 && _input[i] < 65375) _input[i] = (char)(_input[i] - 65248);
            }
            return new string(_input);
        }
        /// <summary>
        /// Replaces only the ten full-width digits and the full-width full stop, which is a
        /// narrower set than ToDBC covers.
        /// </summary>
        private string TransToHalfChar(string str)
        {
            str = str.Replace('０', '0');
            str = str.Replace('１', '1');
            str = str.Replace('２', '2');
            str = str.Replace('３', '3');
            str = str.Replace('４', '4');
            str = str.Replace('５', '5');
            str = str.Replace('６', '6');
            str = str.Replace('７', '7');
            str = str.Replace('８', '8');
            str = str.Replace('９', '9');
            str = str.Replace('．', '.');
            return str;
        }

        private void btnShouHouEdit_Click(object sender, EventArgs e)
        {
            string url = "http://upload.taobao.com/auction/publish/listAfterSale.htm";
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// Returns the first price as a whole percentage of the second. For 85 and 120: 85/120*100
        /// = 70.83, which rounds to 71. Equal prices give 100. A zero first price, or one above the
        /// second, returns 0 instead. That case also covers a zero second price with a positive
        /// first price, so no division by zero happens there.
        /// </summary>
        private int GetDiscount(decimal jdPrice,decimal MarkPrice)
        {
            if (jdPrice > MarkPrice || jdPrice == 0)
            {
                return 0;
            }
            else
                return (Math.Round(jdPrice / MarkPrice * 100)).ToInt();
                

        }
        private void txtJDPrice_EditValueChanged(object sender, EventArgs e)
        {
           
            string strResult = ToDBC(txtJDPrice.Text);
            if (strResult != txtJDPrice.Text)
                txtJDPrice.Text = strResult;
            // Recomputes the discount after each edit of this box, using the market price box as
            // it currently stands.
            txtDiscount.Text = GetDiscount(txtJDPrice.Text.ToDecimal(), txtMarketPrice.Text.ToDecimal()) == 0 ? "" : GetDiscount(txtJDPrice.Text.ToDecimal(), txtMarketPrice.Text.ToDecimal()).ToString(); ;

        }

        private void txtMarketPrice_EditValueChanged(object sender, EventArgs e)
        {
            string strResult = ToDBC(txtMarketPrice.Text);
            if (strResult != txtMarketPrice.Text)
                txtMarketPrice.Text = strResult;
            // Mirrors the JD price handler, so a change to either price keeps the discount box in
            // step with both boxes.
            txtDiscount.Text = GetDiscount(txtJDPrice.Text.ToDecimal(), txtMarketPrice.Text.ToDecimal()) == 0 ? "" : GetDiscount(txtJDPrice.Text.ToDecimal(), txtMarketPrice.Text.ToDecimal()).ToString();
        }

      
    }
}
