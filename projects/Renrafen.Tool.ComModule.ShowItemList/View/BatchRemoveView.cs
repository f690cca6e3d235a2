/*
 * Shows items whose descriptions had promotional content removed in bulk, so the user can review
 * each one in an HTML editor and then save it, restore it, or rerun removal with another method.
 * ShowView keeps the caller's list in _viewEntityList, binds it to the list box, shows the first
 * entry and opens the form modally. Saved items are tracked only by a "(已保存)" prefix on ItemName;
 * save, restore and method rerun all read or edit that prefix. After each change the list box is
 * bound again so the new names appear. Presenter must be set before ShowView, because the handlers
 * call it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.IView;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    public partial class BatchRemoveView : DevExpress.XtraEditors.XtraForm, IBatchRemoveView
    {
        #region 构造

        public BatchRemoveView()
        {
            InitializeComponent();
            // Index 0 is the "请选择方法" placeholder. Selecting it before the handler is attached
            // keeps this first selection from running a removal.
            cmbRemoveMethods.SelectedIndex = 0;
            // Removing the handler before adding it leaves exactly one subscription.
            cmbRemoveMethods.SelectedValueChanged -= cmbRemoveMethods_SelectedValueChanged;
            cmbRemoveMethods.SelectedValueChanged += cmbRemoveMethods_SelectedValueChanged;
          
        }
        #region cmbRemoveMethods_SelectedValueChanged

        
        /// <summary>
        /// Resetting to the placeholder lets the same method be picked again. The reset raises this
        /// event once more, and with the placeholder text ClearATagMethods only rebinds and
        /// refreshes.
        /// </summary>
        private void cmbRemoveMethods_SelectedValueChanged(object sender, EventArgs e)
        {
            ClearATagMethods();
            cmbRemoveMethods.SelectedIndex = 0;
        }

        #endregion
        #region ClearATagMethods



        /// <summary>
        /// Builds a new description from OldItemDesc, not the current edit, using presenter method
        /// one or two as chosen by the combo text. The placeholder and the empty fourth entry leave
        /// s empty, so nothing is written and the view is only rebound.
        /// </summary>
        private void ClearATagMethods()
        {
            string s = string.Empty;
            int index = this.listBox1.SelectedIndex;
            IList<Sp_itemContentDescViewEntity> list = _viewEntityList;
            Sp_itemContentDescViewEntity viewEntity = this.listBox1.GetItem(index) as Sp_itemContentDescViewEntity;
            // An index of -1 or a non-entity item gives a null viewEntity, so nothing happens when
            // there is no selection.
            if (viewEntity != null && viewEntity.ItemId > 0 && index > -1 && list != null && list.Count > 0)
            {
                if (this.cmbRemoveMethods.Text == "使用方法一去除")
                {
                    s = Presenter.ClearATagMethods1(viewEntity.OldItemDesc);
                }
                else if (this.cmbRemoveMethods.Text == "使用方法二去除")
                {
                    s = Presenter.ClearATagMethods2(viewEntity.OldItemDesc);
                }

                if (!string.IsNullOrEmpty(s))
                {
                    foreach (Sp_itemContentDescViewEntity ent in list)
                    {
                        if (ent.ItemId == viewEntity.ItemId)
                        {
                            // For an item already marked saved, this strips the five-character
                            // "(已保存)" prefix and stops without storing the new description. The
                            // item shows as unsaved again, and the method must be picked once more
                            // to apply it.
                            if (viewEntity.ItemName.IndexOf("(已保存)") > -1)
                            {
                                ent.ItemName = ent.ItemName.Substring(5);
                                break;
                            }

                            // Keeps the selected entity's name in step with the list entry before
                            // both receive the new text.
                            viewEntity.ItemName = ent.ItemName;
                            viewEntity.NewItemDesc = s;
                            ent.NewItemDesc = s;
                        }
                    }
                }
                // Binding again makes the list box show changed names. RefreshView then puts the
                // selection back at the same index.
                this.InitListBox(list);
                this.RefreshView(viewEntity, index);
            }


        }
        #endregion
        #endregion

        #region IBatchRemoveView 成员
        #region Presenter


        public IBatchRemovePresenter Presenter { get; set; }
        #endregion
        #region ShowView

       
        /// <summary>
        /// Stores the list for all later handlers, binds it and shows entry 0, then blocks until
        /// the form closes.
        /// </summary>
        public void ShowView(IList<Sp_itemContentDescViewEntity> list)
        {
            _viewEntityList = list;
            InitListBox(_viewEntityList);
            // RefreshView only clears the editor and label if the list box has no selection at
            // this point.
            Sp_itemContentDescViewEntity content = listBox1.GetItem(0) as Sp_itemContentDescViewEntity;
            RefreshView(content,0);
            this.ShowDialog();
        }

        private IList<Sp_itemContentDescViewEntity> _viewEntityList;
        #endregion
        #region 初始化listBox



        /// <summary>
        /// An empty list leaves the previous binding untouched. ItemId as ValueMember is what lets
        /// the handlers read SelectedValue as the item id.
        /// </summary>
        public void InitListBox(IList<Sp_itemContentDescViewEntity> list)
        {
            if (list.Count > 0)
            {
                this.listBox1.Items.Clear();
                this.Icon = ToolServer.ToolBoxIcon;
                listBox1.DisplayMember = "ItemName";
                listBox1.ValueMember = "ItemId";
                listBox1.DataSource = list;
            }
        }

        #endregion
      
        #region listBox1_SelectedIndexChanged

        /// <summary>
        /// Finds the entry whose ItemId matches the selected value and passes it to the presenter
        /// with its index.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listBox1.SelectedIndex < 0)
            {
                return;
            }
            // viewEntity is assigned before each comparison. If no id matches, it ends as the last
            // entry of the list.
            Sp_itemContentDescViewEntity viewEntity=new Sp_itemContentDescViewEntity();
            foreach (Sp_itemContentDescViewEntity content in _viewEntityList)
            {
                viewEntity = content;
                if (viewEntity.ItemId == Renrafen.CommonUtil.DataConvert.ToInt(this.listBox1.SelectedValue))
                {
                    break;
                }
            }
            Presenter.OnItemSelectedChanged(viewEntity,listBox1.SelectedIndex);
        }
        #endregion
        #region 可复用刷新页面



        /// <summary>
        /// The editor shows NewItemDesc, the pending result, not the original text. selectedIndex
        /// is applied again because binding again can move the selection.
        /// </summary>
        public void RefreshView(Sp_itemContentDescViewEntity selectedViewEntity,int selectedIndex)
        {
            if (listBox1.SelectedIndex >= 0 && selectedViewEntity != null)
            {
                htmlEditor.BodyHtml = selectedViewEntity.NewItemDesc;
                this.lblProduct.Text = selectedViewEntity.ItemName;
                this.listBox1.SelectedIndex = selectedIndex;
            }
            else
            {
                htmlEditor.BodyHtml = string.Empty;
                this.lblProduct.Text = string.Empty;
            }
        }
        #endregion
        #region 保存文字去除结果

        /// <summary>
        /// Refuses an empty editor, marks the item with the "(已保存)" prefix if it lacks one, and may
        /// move to another unsaved item. It then sends the HTML to Presenter.Update, copies it into
        /// the entity's NewItemDesc, binds again and selects the chosen index.
        /// </summary>
        private void butOKSave_Click(object sender, System.EventArgs e)
        {
            string s = Renrafen.CommonUtil.DataConvert.ToString(htmlEditor.BodyHtml);
            int itemid = Renrafen.CommonUtil.DataConvert.ToInt(listBox1.SelectedValue);
            if (s == null || s == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("描述内容为空！建议还原商品描述后，再手动处理描述并保存", "提示信息");
                return;
            }
            else
            {
                int index = listBox1.SelectedIndex;
                if (chkIsReturn.Checked)
                {
                    //保存
                    foreach (Sp_itemContentDescViewEntity viewEntity in _viewEntityList)
                    {
                        if (viewEntity.ItemId == itemid)
                        {
                            if (viewEntity.ItemName.IndexOf("(已保存)") > -1)
                            {
                                break;
                            }
                            
                            viewEntity.ItemName = "(已保存)" + viewEntity.ItemName;
                            break;
                        }
                    }
                    // Set to 1 once an unsaved item is found.
                    int flg = 0;
                    // Stepping back makes the search start at the last item itself. Example with 4
                    // items: index 3 becomes 2, so the loop starts at i = 3.
                    if (index == _viewEntityList.Count - 1)
                    {
                        index--;
                    }
                    //下一个
                    for (int i = index+1; i < _viewEntityList.Count; i++)
                    {
                        Sp_itemContentDescViewEntity viewEntity = listBox1.GetItem(i)as Sp_itemContentDescViewEntity;
                        string name = viewEntity.ItemName;
                        // Compares the first five characters with the marker. Names shorter than
                        // five characters are compared whole.
                        string subname = name.Length >= 5 ? name.Substring(0, 5) : name;
                        if (subname != "(已保存)")
                        {
                            index = i;
                            flg = 1;
                            break;
                        }
                        // Setting i to -1 lets the loop's i++ wrap the search to 0.
                        if (i == _viewEntityList.Count - 1)
                        {
                            i = -1;
                        }
                        if (i == index)
                        {
                            break;
                        }
                    }
                    // Every item is saved, so the selection stays on the current item.
                    if (flg==0)
                    {
                        index = listBox1.SelectedIndex;
                    }

                }
                else
                {
                    //保存
                    foreach (Sp_itemContentDescViewEntity viewEntity in _viewEntityList)
                    {
                        if (viewEntity.ItemId == itemid)
                        {
                            if (viewEntity.ItemName.IndexOf("(已保存)") > -1)
                            {
                                break;
                            }
                            
                            viewEntity.ItemName = "(已保存)" + viewEntity.ItemName;
                            break;
                        }
                    }    
                }
                Presenter.Update(itemid, s);
                Sp_itemContentDescViewEntity context = Presenter.GetSp_itemContentDescViewEntity(itemid, _viewEntityList);
                if (context != null)
                {
                    context.NewItemDesc = s;
                }
                // With the auto-advance box unchecked, index is still the current selection, so
                // the same item is shown again.
                Sp_itemContentDescViewEntity viewEntity_next = listBox1.GetItem(index) as Sp_itemContentDescViewEntity;
                if (viewEntity_next != null)
                {
                    InitListBox(_viewEntityList);
                    RefreshView(viewEntity_next, index);
                }
                // Focus goes back to Save so that Enter, handled in butOKSave_KeyDown, can save
                // item after item.
                this.butOKSave.Focus();
            }
        }

        #endregion
        #region 还原

        /// <summary>
        /// A saved item needs confirmation and loses its "(已保存)" prefix before the presenter
        /// restores its description. Unsaved items are restored without a prompt.
        /// </summary>
        private void butReturnProductDescribe_Click(object sender, System.EventArgs e)
        {
            int itemid = Renrafen.CommonUtil.DataConvert.ToInt(this.listBox1.SelectedValue);
            int index = listBox1.SelectedIndex;
            Sp_itemContentDescViewEntity viewEntity = listBox1.GetItem(index) as Sp_itemContentDescViewEntity;
            if (viewEntity == null)
            {
                return;
            }
            // IndexOf == 0 means the name starts with the marker, not just contains it.
            if (viewEntity.ItemName.IndexOf("(已保存)") == 0)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("您确定要还原此商品的商品描述吗?", "提示信息",
                    System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
                {
                    Sp_itemContentDescViewEntity context = Presenter.GetSp_itemContentDescViewEntity(itemid, _viewEntityList);
                    if (context != null)
                    {
                        context.ItemName = context.ItemName.Substring(5);
                    }
                }
                else
                {
                    return;
                }

            }
            // The presenter gets the item id and the whole list, and finds the entry in that list.
            var dic = Presenter.OnReturnProductDesc(itemid, _viewEntityList);
           
         
            // The selection is read again after the presenter call and is used for binding and
            // refreshing.
            int select = listBox1.SelectedIndex;
            Sp_itemContentDescViewEntity viewEntity1 = this.listBox1.GetItem(select) as Sp_itemContentDescViewEntity;
            if (viewEntity1 != null)
            {
                InitListBox(_viewEntityList);
                RefreshView(viewEntity1, select);
            } 
        }

        #endregion

        #endregion

        #region 关闭事件

        /// <summary>
        /// When Presenter.CheckItem reports true for the list, the user must confirm before the
        /// form closes. Cancel is the default button, and choosing it keeps the form open.
        /// </summary>
        private void BatchRemoveView_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool isshow =Presenter.CheckItem(_viewEntityList);
            if (isshow)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("部分商品的描述去除结果尚未保存。关闭窗体后，将不会去除这些商品中的的关联商品和促销广告信息。" + Environment.NewLine + Environment.NewLine + "您确定现在就关闭窗体吗？", "提示信息", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion 

        /// <summary>
        /// Makes Enter on the focused Save button act as a click.
        /// </summary>
        private void butOKSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                butOKSave_Click(sender,e);
            }
        }

        /// <summary>
        /// Focus on Save at load lets the first Enter save the first item.
        /// </summary>
        private void BatchRemoveView_Load(object sender, EventArgs e)
        {
            this.butOKSave.Focus();
        }
       
     
       
    }
}
