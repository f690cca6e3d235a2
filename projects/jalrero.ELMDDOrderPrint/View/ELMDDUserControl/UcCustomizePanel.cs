/*
 * Hosts the Label rows of a UcCustomizeComboBox pop-up and moves the highlight between them with
 * the Up and Down keys. ProcessCmdKey sets the combo box's isKeyboard flag, finds the focused row,
 * reloads the index-to-item map that DrawPanel stored in Tag and dispatches on the combo box's
 * CType to one of three handlers. Each handler finds the focused row's index by matching its Tag
 * to an item's Value and takes the previous or next index. It then looks up that row by Name among
 * the direct children, scrolls it into view, moves the highlight and focus to it and writes its
 * value to the combo box's SelectedValue.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.ELMDDOrderPrint.DbEntity.Enum;

namespace jalrero.ELMDDOrderPrint.View.ELMDDUserControl
{
    //定义一个带有标签和数据集合的panel
    public class UcCustomizePanel : Panel
    {
        private IContainer components;
        /// <summary>
        /// Replaced from Tag on every arrow key, so its initial empty dictionary matters only
        /// before the first key press.
        /// </summary>
        public Dictionary<int, object> panelTag = new Dictionary<int, object>();
        /// <summary>
        /// Back-reference to the owning combo box; DrawPanel replaces this default instance, and
        /// the handlers read its CType and write its SelectedValue.
        /// </summary>
        public UcCustomizeComboBox uc = new UcCustomizeComboBox();
        /// <summary>
        /// Only Up and Down are handled and consumed; all other keys go to base processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Up || keyData == Keys.Down)
            {
                //赋值标记为键盘操作 下拉定位光标时会触发离开事件 解决闪烁
                uc.isKeyboard = true;
                //找出当前有焦点的动态创建控件label
                foreach (Control c in this.Controls)
                {
                    if (c.GetType() == typeof(Label))
                    {
                        Label lb = c as Label;
                        // Becomes true once the focused row has been handled, which ends the loop.
                        // When no row has focus nothing moves, but the key is still consumed.
                        bool continueJudge = false;
                        if(lb.Focused)
                        {
                            //循环终止条件
                            continueJudge = true;
                            // Reloaded on each key because DrawPanel creates the map and attaches
                            // it only through Tag.
                            panelTag = this.Tag as Dictionary<int, object>;
                            if (uc != null)
                            {
                                switch (uc.CType)
                                {
                                    case RedrawStyleTypeEnum.Normal:
                                        HandleNormalStyle(keyData, lb);
                                        break;
                                    case RedrawStyleTypeEnum.DistrictScreeningWrokCreation:
                                        HandleDistrictScreening(keyData, lb);
                                        break;
                                    case RedrawStyleTypeEnum.WithImg:
                                        HandleNormalStyleWithImg(keyData, lb);
                                        break;
                                    default:
                                        HandleNormalStyle(keyData, lb);
                                        break;
                                }
                            }
                        }
                        if (continueJudge)
                        {
                            break;
                        }
                    }
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void HandleNormalStyle(Keys keyData, Label lb)
        {
            // Finds the index of the focused row by its value; keys run from 0 to n-1 in list
            // order, so i - 1 and i + 1 are its neighbours.
            foreach (int i in panelTag.Keys)
            {
                if ((panelTag[i] as Bean).Value == DataConvert.ToString(lb.Tag))
                {
                    // Starts as an empty Bean. Up on row 0 or Down on the last row leaves it that
                    // way, and the value check below then ends the handler without moving; for
                    // example, with 3 rows, Down on row 2 fails the test 2 < 2.
                    Bean searchResult = new Bean();
                    if (keyData == Keys.Up)
                    {
                        if (i != 0)
                        {
                            searchResult = panelTag[i - 1] as Bean;
                        }
                    }
                    else if (keyData == Keys.Down)
                    {
                        if (i < panelTag.Count - 1)
                        {
                            searchResult = panelTag[i + 1] as Bean;
                        }
                    }
                    if (searchResult.Value == null || string.IsNullOrEmpty(searchResult.Value))
                    {
                        break;
                    }
                    else
                    {
                        // Rows are named after their Value and only direct children are searched;
                        // when nothing matches, the handler returns without any change.
                        Control[] arrControls = this.Controls.Find(searchResult.Value, false);
                        if (arrControls == null)
                        {
                            break;
                        }
                        else
                        {
                            if (arrControls.Length == 0)
                            {
                                return;
                            }
                            else
                            {
                                Label lbChange = (Label)arrControls[0];
                                if (lbChange == null)
                                {
                                    break;
                                }
                                else
                                {
                                    this.ScrollControlIntoView(lbChange);
                                    lbChange.BackColor = Color.Turquoise;
                                    lbChange.ForeColor = Color.White;
                                    lbChange.Focus();
                                    // Only the row being left is reset to black on white; all
                                    // other rows keep their current colors.
                                    lb.BackColor = Color.White;
                                    lb.ForeColor = Color.Black;
                                    // Keeps the combo box's selection in step with the highlighted
                                    // row, so that value remains selected when the pop-up closes.
                                    uc.SelectedValue = searchResult.Value;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        public void HandleDistrictScreening(Keys keyData, Label lb)
        {
            foreach (int i in panelTag.Keys)
            {
                if ((panelTag[i] as Bean).Value == DataConvert.ToString(lb.Tag))
                {
                    Bean searchResult = new Bean();
                    if (keyData == Keys.Up)
                    {
                        if (i != 0)
                        {
                            searchResult = panelTag[i - 1] as Bean;
                        }
                    }
                    else if (keyData == Keys.Down)
                    {
                        // Down stops two rows short of the end: with 5 rows it moves only from
                        // rows 0 to 2 (i < 3), so Down never reaches the last row.
                        if (i < panelTag.Count - 2)
                        {
                            searchResult = panelTag[i + 1] as Bean;
                        }
                    }
                    if (searchResult.Value == null || string.IsNullOrEmpty(searchResult.Value))
                    {
                        break;
                    }
                    else
                    {
                        Control[] arrControls = this.Controls.Find(searchResult.Value, false);
                        if (arrControls == null)
                        {
                            break;
                        }
                        else
                        {
                            if (arrControls.Length == 0)
                            {
                                return;
                            }
                            else
                            {
                                Label lbChange = (Label)arrControls[0];
                                if (lbChange == null)
                                {
                                    break;
                                }
                                else
                                {
                                    this.ScrollControlIntoView(lbChange);
                                    //定义一个空的自定义下拉控件获取判断样式
                                    UcCustomizeComboBox ucCustomizeComboBoxTemp = new UcCustomizeComboBox();
                                    ucCustomizeComboBoxTemp.JudgeColor(lb);
                                    lbChange.BackColor = Color.Turquoise;
                                    lbChange.ForeColor = Color.White;
                                    lbChange.Focus();
                                    // Takes the value from the new row's Tag, which
                                    // DrawDistrictScreeningList set to the item's Value.
                                    uc.SelectedValue = DataConvert.ToString(lbChange.Tag);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as HandleNormalStyle, but the map must hold BeanWithImg items, as
        /// DrawItemListWithImg stores them.
        /// </summary>
        public void HandleNormalStyleWithImg(Keys keyData, Label lb)
        {
            foreach (int i in panelTag.Keys)
            {
                if ((panelTag[i] as BeanWithImg).Value == DataConvert.ToString(lb.Tag))
                {
                    BeanWithImg searchResult = new BeanWithImg();
                    if (keyData == Keys.Up)
                    {
                        if (i != 0)
                        {
                            searchResult = panelTag[i - 1] as BeanWithImg;
                        }
                    }
                    else if (keyData == Keys.Down)
                    {
                        if (i < panelTag.Count - 1)
                        {
                            searchResult = panelTag[i + 1] as BeanWithImg;
                        }
                    }
                    if (searchResult.Value == null || string.IsNullOrEmpty(searchResult.Value))
                    {
                        break;
                    }
                    else
                    {
                        Control[] arrControls = this.Controls.Find(searchResult.Value, false);
                        if (arrControls == null)
                        {
                            break;
                        }
                        else
                        {
                            if (arrControls.Length == 0)
                            {
                                return;
                            }
                            else
                            {
                                Label lbChange = (Label)arrControls[0];
                                if (lbChange == null)
                                {
                                    break;
                                }
                                else
                                {
                                    this.ScrollControlIntoView(lbChange);
                                    lbChange.BackColor = Color.Turquoise;
                                    lbChange.ForeColor = Color.White;
                                    lbChange.Focus();
                                    lb.BackColor = Color.White;
                                    lb.ForeColor = Color.Black;
                                    uc.SelectedValue = searchResult.Value;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When disposing explicitly, releases the component container, then lets the base Panel
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
