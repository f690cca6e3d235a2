/*
 * A dialog for choosing provinces and entering a fare rule of base quantity, base price, added
 * quantity and added price for one reconciliation id. The caller sets Present and the public
 * fields, then calls InitalView, which loads provinces, shares _dicArea with the area control,
 * picks the unit, splits the saved fare text into the four boxes and attaches key filters. On OK
 * the inputs are checked, the ticked provinces replace the entry for the id in _dicArea, _fare is
 * rebuilt as text, and one row per province is inserted through the presenter before the dialog
 * returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule.Common.Enum;
using Jalrero.OrderCommon.SubPlatformModule.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.SubPlatformModule.View
{
    public partial class AreaSettingView : XtraForm
    {
        public AreaSettingView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void InitalView()
        {
            // Present must be set before this call; the province list is requested again on each
            // call.
            _provinceList = this.Present.GetProvince();
            // The control gets the same dictionary instance as this form, so its changes and this
            // form's are seen by both and by whoever set _dicArea.
            this.ucAreaSetting._dicArea = this._dicArea;
            this.ucAreaSetting._reconciliationId = this._reconciliationId;
            this.ucAreaSetting._provinceList = this._provinceList;
            this.ucAreaSetting.InitalView();

            // ByWeight gives "Kg"; any other value, including an empty one, counts by piece.
            if (_settingMethodByArea == ValuationMethodEnum.ByWeight.ToString())
            {
                _unit = "Kg";
            }
            else
            {
                _unit = "件";
            }
            lbBaseNum.Text = _unit;
            lbInsertNum.Text = _unit;

            // Pulls the numbers out of text shaped like the one btnOk_Click builds: "2 件 10 元 每加 1
            // 件 5 元" yields 2, 10, 1, 5 for base quantity, base price, added quantity and added
            // price. The array holds four numbers, so the text must contain no more than four;
            // slots left empty default to "1". An empty _fare leaves the boxes as they are.
            if (!string.IsNullOrEmpty(_fare))
            {
                string[] sarry = new string[4];
                int i = 0;
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(_fare, "\\d+(?:\\.\\d+){0,1}"))
                {
                    sarry[i] = m.Value;
                    i++;
                }
                txtBaseNum.Text = string.IsNullOrEmpty(sarry[0]) ? "1" : sarry[0];
                txtBasePrice.Text = string.IsNullOrEmpty(sarry[1]) ? "1" : sarry[1];
                txtInsertNum.Text = string.IsNullOrEmpty(sarry[2]) ? "1" : sarry[2];
                txtInsertPrice.Text = string.IsNullOrEmpty(sarry[3]) ? "1" : sarry[3];
            }

            // Each call adds another handler to every box, so calling InitalView twice runs these
            // checks twice for each key.
            foreach (Control item in this.gbFare.Controls)
            {
                // The type must match exactly, so only plain TextBox controls in the group get the
                // filter.
                if (item.GetType() == typeof(TextBox))
                {
                    item.KeyPress += new KeyPressEventHandler((sender, e) =>
                        {
                            TextBox _txt = (TextBox)sender;
                            // Backspace (8) always passes, so a value can still be deleted after a
                            // rejected key.
                            if (e.KeyChar == 8)
                            {
                                return;
                            }
                            // Quantity boxes (names containing "num") take positive integers only
                            // when counting by piece; price boxes, and quantities when counting by
                            // weight, fall through to the decimal rules below.
                            if (_txt.Name.ToLower().Contains("num") && _settingMethodByArea != ValuationMethodEnum.ByWeight.ToString())
                            {
                                // The check runs on the current text with the new key appended,
                                // e.g. "1" then "2" tests "12".
                                if (!Validator.PositiveInteger(_txt.Text + e.KeyChar.ToString()))
                                {
                                    e.Handled = true;
                                    return;
                                }
                            }
                            else
                            {
                                //小数点的处理。
                                if (e.KeyChar.ToString() == ".")             /*小数点的处理。*/
                                {
                                    // A dot is refused in an empty box and when a dot is already
                                    // present; otherwise it is accepted without the numeric check
                                    // below.
                                    if (string.IsNullOrEmpty(_txt.Text.Trim()))                        /*首位不能输入小数点*/
                                    {
                                        e.Handled = true;
                                        return;
                                    }
                                    if (_txt.Text.Trim().Contains("."))            /*已经存在小数点了, 只能输入一个小数点*/
                                    {
                                        e.Handled = true;
                                        return;
                                    }
                                    else                                  /*小数点的Ascill码为46*/
                                    {
                                        e.Handled = false;
                                        return;
                                    }
                                }
                                // A single leading zero is let through so values such as "0.5" can
                                // be started.
                                if (_txt.Text + e.KeyChar.ToString() == "0")
                                {
                                    e.Handled = false;
                                    return;
                                }
                                //如果用户输入了空格退出
                                if (e.KeyChar.ToString() == " ")
                                {
                                    e.Handled = true;
                                    XtraMessageBox.Show("请不要输入空格键", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                                // Once the box holds "0", other keys are refused with a prompt, so
                                // text like "05" cannot be formed.
                                if (_txt.Text == "0")
                                {
                                    if (e.KeyChar.ToString() != ".")//如果当前单元格的值为0而且当前输入的不是（.），将不允许输入任何值，只能输入"."符号
                                    {
                                        e.Handled = true;
                                        XtraMessageBox.Show("请先输入小数点", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                }
                                // Any remaining key is kept only if the appended text passes
                                // Validator.Float; otherwise it is dropped and the user is told.
                                if (!Validator.Float(_txt.Text + e.KeyChar.ToString()))
                                {
                                    e.Handled = true;
                                    XtraMessageBox.Show("只能输入整数或两位小数，请先删除当前数据，再尝试重新输入", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        });
                }
            }
        }

        /// <summary>
        /// Redraws the group box with a thin dark grey border and rounded corners. It clears to the
        /// box colour, draws the bottom and side edges, paints an 8-pixel top band in the parent's
        /// colour (or the form's) to erase the standard frame, then draws the top edge in two parts
        /// around the caption, which starts at x = 10, with the second part beginning at the
        /// measured caption width plus 8. Each corner is a quarter arc in a 10 by 10 square.
        /// </summary>
        private void gbFare_Paint(object sender, PaintEventArgs e)
        {
            if (sender != null && sender is GroupBox)
            {
                var g = sender as GroupBox;
                e.Graphics.Clear(g.BackColor);
                var c = Color.DarkGray;
                var p = new Pen(c, 1);
                var w = g.Width;
                var h = g.Height;
                Brush bt = null;
                if (g.Parent == null)
                    bt = new SolidBrush(this.BackColor);
                else
                    bt = new SolidBrush(g.Parent.BackColor);

                //四周线段
                e.Graphics.DrawLine(p, 3, h - 1, w - 4, h - 1);
                e.Graphics.DrawLine(p, 0, h - 4, 0, 12);
                e.Graphics.DrawLine(p, w - 1, h - 4, w - 1, 12);
                //去掉原来的线段
                e.Graphics.FillRectangle(bt, 0, 0, w, 8);

                e.Graphics.DrawLine(p, 3, 8, 10, 8);
                e.Graphics.DrawLine(p, e.Graphics.MeasureString(g.Text, g.Font).Width + 8, 8, w - 4, 8);
                e.Graphics.DrawString(g.Text, g.Font, System.Drawing.Brushes.Black, 10, 0);

                //四个角
                e.Graphics.DrawArc(p, new Rectangle(0, 8, 10, 10), 180, 90);
                e.Graphics.DrawArc(p, new Rectangle(w - 11, 8, 10, 10), 270, 90);
                e.Graphics.DrawArc(p, new Rectangle(0, h - 11, 10, 10), 90, 90);
                e.Graphics.DrawArc(p, new Rectangle(w - 11, h - 11, 10, 10), 0, 90);
            }
        }

        /// <summary>
        /// Checks run in order (empty, zero, lone dot, no province), and any failure shows a
        /// message and keeps the dialog open with nothing saved.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> dicProvince = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(this.txtBaseNum.Text.Trim()) || string.IsNullOrEmpty(this.txtBasePrice.Text.Trim())
                || string.IsNullOrEmpty(this.txtInsertNum.Text.Trim()) || string.IsNullOrEmpty(this.txtInsertPrice.Text.Trim()))
            {
                XtraMessageBox.Show("运费不得为空", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //以下这种情况不行
            if (this.txtBaseNum.Text.Trim() == "0" || this.txtBasePrice.Text.Trim() == "0"
                || this.txtInsertNum.Text.Trim() == "0" || this.txtInsertPrice.Text.Trim() == "0")
            {
                // Only the exact text "0" in a box reaches this message; text such as "0.0" does
                // not.
                XtraMessageBox.Show("运费不允许输入0", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (this.txtBaseNum.Text.Trim() == "." || this.txtBasePrice.Text.Trim() == "."
                || this.txtInsertNum.Text.Trim() == "." || this.txtInsertPrice.Text.Trim() == ".")
            {
                XtraMessageBox.Show("运费只能输入数字", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The area control fills the province names, ids and an id-to-name dictionary through
            // the ref parameters.
            this.ucAreaSetting.GetProvince(ref this._provinceName, ref this._provinceId, ref dicProvince);
            // Commas are trimmed first, so an id string holding only separators counts as no
            // province ticked.
            if (string.IsNullOrEmpty(this._provinceId.Trim(new char[] { ',' })))
            {
                MessageBox.Show("请至少勾选一个省份", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Saving again for the same reconciliation id replaces its province set instead of
            // throwing on a duplicate key.
            if (this._dicArea.ContainsKey(this._reconciliationId))
            {
                this._dicArea[this._reconciliationId] = dicProvince;
            }
            else
            {
                this._dicArea.Add(this._reconciliationId, dicProvince);
            }

            // Rebuilds the fare text in the shape InitalView parses, e.g. "2 Kg 10 元 每加 1 Kg 5 元"
            // when counting by weight.
            this._fare = string.Format("{0} " + this._unit + " {1} 元 每加 {2} " + this._unit + " {3} 元",
                txtBaseNum.Text.Trim(), txtBasePrice.Text.Trim(), txtInsertNum.Text.Trim(), txtInsertPrice.Text.Trim());

            // Every row gets the same four fare values and creation time; only the area id and
            // name differ per ticked province.
            IList<Bill_expressReconciliation> expressReconciliationList = new List<Bill_expressReconciliation>();
            foreach (string areaId in dicProvince.Keys)
            {
                Bill_expressReconciliation exre = new Bill_expressReconciliation();
                exre.ReconciliationId = DataConvert.ToString(this._reconciliationId);
                exre.ValuationMethod = this._settingMethodByArea;
                exre.AreaId = DataConvert.ToString(areaId);
                exre.AreaName = DataConvert.ToString(dicProvince[areaId]);
                exre.BaseNum = DataConvert.ToDecimal(txtBaseNum.Text.Trim());
                exre.BasePrice = DataConvert.ToDecimal(txtBasePrice.Text.Trim());
                exre.InsertNum = DataConvert.ToDecimal(txtInsertNum.Text.Trim());
                exre.InsertPrice = DataConvert.ToDecimal(txtInsertPrice.Text.Trim());
                exre.CreateTime = DateTime.Now;
                expressReconciliationList.Add(exre);
            }
            // The presenter is called only when at least one row was built.
            if (expressReconciliationList != null && expressReconciliationList.Count > 0)
            {
                this.Present.InsertExpressReconciliation(this._sysId, expressReconciliationList);
            }

            // Setting DialogResult closes the modal dialog with OK; this is reached only after the
            // insert call has returned.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal dialog this way returns Cancel to ShowDialog and leaves _dicArea and
            // _fare unchanged.
            this.Close();
        }
    }
}
