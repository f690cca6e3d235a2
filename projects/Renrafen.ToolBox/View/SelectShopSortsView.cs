/*
 * Runs a modal dialog for picking a shop's custom sorts from a two-level checkbox tree and hands
 * the checked ids back to the caller. InitialAndShowViewUseDialog stores the shop id and default
 * ids, builds the tree through AddNode, checks the defaults, then blocks in ShowDialog.
 * btnOK_Click collects the checked leaf ids, and the method returns them, or null when the dialog
 * closes any other way. The node whose Tag converts to 0 acts as the “未分类” choice, and
 * tvShopSorts_AfterCheck keeps it from staying checked alongside real sorts. The inOperate flag is
 * raised around programmatic check changes so that handler skips them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;


namespace Renrafen.ToolBox.View
{
    internal partial class SelectShopSortsView : DevExpress.XtraEditors.XtraForm, ISelectShopSortsView, IViewBase
    {
        /// <summary>
        /// Set only by btnOK_Click after validation. An empty list here means the user confirmed
        /// 未分类, while InitialAndShowViewUseDialog returns null on cancel.
        /// </summary>
        IList<int> _selectedSortIdList = null;//最终选中的店铺分类Id

        /// <summary>
        /// Kept so DisplayRefreshedSort can reapply the same initial selection after the tree is
        /// rebuilt.
        /// </summary>
        IList<int> _defaultShopIds = null;//默认就选中的分类

        /// <summary>
        /// Passed to the presenter when the refresh button asks for the sorts to be reloaded.
        /// </summary>
        int _shopId = 0;//当前查看的店铺id

        /// <summary>
        /// 当树结构中的某个节点的状态改变时，会触发递归，为了避免递归调用，特设此变量判断是否已有操作正在进行
        /// </summary>
        bool inOperate = false;

        public SelectShopSortsView()
        {
            InitializeComponent();
            // Set after InitializeComponent, which loads its own icon from resources and would
            // otherwise overwrite this one.
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 在窗体中显示查询到的分类，因为是初始化，所以所有节点都是未选中状态
        /// </summary>
        /// <param name="listShopSort"></param>
        private void InitializeTreeView(IList<ShopSortViewEntity> listShopSort)
        {
            // Raised before Nodes.Clear and the node adds so any AfterCheck fired while rebuilding
            // is ignored.
            inOperate = true;
            tvShopSorts.Nodes.Clear();

            if (listShopSort == null || listShopSort.Count <= 0)
            {
                return;
            }
            // Top-level entries are added in list order, and tvShopSorts_AfterCheck skips the last
            // top-level node as the 未分类 entry, so this order matters.
            for (int i = 0; i < listShopSort.Count; i++)
            {
                AddNode(listShopSort[i]);
            }

            tvShopSorts.ExpandAll();

            inOperate = false;
        }

        /// <summary>
        /// 创建分类节点（含子分类节点）并添加到树结构中
        /// </summary>
        /// <param name="curShopSort"></param>
        private void AddNode(ShopSortViewEntity curShopSort)
        {
            if (curShopSort == null || curShopSort.ShopSort == null)
            {
                return;
            }
            // Tag holds the sort id; SelectSort, GetNotSortNode and GetSelectedShopSortsInfo all
            // read it back with DataConvert.ToInt.
            RenrafenStateTreeNode node = new RenrafenStateTreeNode();
            node.Text = curShopSort.ShopSort.Sortname;
            node.Tag = curShopSort.ShopSort.Id;
            node.IsContainer = false;
            node.Checked = false;

            // Only one level of children is built: a sort with children gets a hidden checkbox and
            // acts as a group, so only its children or a childless top-level sort can be checked.
            if (curShopSort.ChildCount > 0)
            {
                node.CheckboxVisible = false;
                for(int i = 0; i < curShopSort.ChildShopSorts.Count; i++)
                {
                    RenrafenStateTreeNode childNode = new RenrafenStateTreeNode();
                    childNode.Text = curShopSort.ChildShopSorts[i].Sortname;
                    childNode.Tag = curShopSort.ChildShopSorts[i].Id;
                    childNode.IsContainer = false;
                    childNode.CheckboxVisible = true;
                    childNode.Checked = false;

                    node.Nodes.Add(childNode);
                }
            }
            else
            {
                node.CheckboxVisible = true;
            }
            tvShopSorts.Nodes.Add(node);
        }

        /// <summary>
        /// 检查节点（或其直接子节点）的选中状态是否为true，如果是true，则转化为false
        /// </summary>
        /// <param name="node"></param>
        private void ExitCheck(TreeNode node)
        {
            // A group node has only its direct children cleared, matching the two-level tree
            // AddNode builds. Each Checked change raises AfterCheck, which returns early because
            // the caller holds inOperate.
            if (node.Nodes.Count > 0)
            {
                TreeNodeCollection nodesInfo = null;
                nodesInfo = node.Nodes;
                foreach (RenrafenStateTreeNode subNode in nodesInfo)
                {
                    if (subNode.Checked)
                    {
                        subNode.Checked = false;
                    }
                }
            }
            else
            {
                if (((RenrafenStateTreeNode)node).Checked)
                {
                    node.Checked = false;
                }
            }
        }

        private void SelectSort(IList<int> shopSortIdList)
        {
            if (shopSortIdList == null || shopSortIdList.Count <= 0)
            {
                return;
            }

            RenrafenStateTreeNode noSortNode = null;
            int curNodeId = 0;
            //遍历顶级node，分别获取他们的Id值，如果Id值和 shopSortIdList中的某个Id值一样，则将选中状态设为true
            foreach (TreeNode node in tvShopSorts.Nodes)
            {
                RenrafenStateTreeNode curNode = (RenrafenStateTreeNode)node;
                if (curNode.CheckboxVisible)
                {
                    curNodeId = DataConvert.ToInt(curNode.Tag);
                    if (curNodeId == 0)
                    {
                        // A top-level id-0 node is remembered and unchecked after the loop, so it
                        // stays cleared even when the list contains 0; for example {0, 5} leaves
                        // only sort 5 checked.
                        noSortNode = curNode;
                    }
                    // Nodes missing from the list keep their current state, which is unchecked
                    // because both callers rebuild the tree first.
                    if (curNode.Tag != null && shopSortIdList.Contains(curNodeId))
                    {
                        curNode.Checked = true;
                    }
                }
                else
                {
                    // Group nodes have hidden checkboxes, so matching is done on their children
                    // instead.
                    foreach (TreeNode childNode in curNode.Nodes)
                    {
                        RenrafenStateTreeNode childRenrafenNode = (RenrafenStateTreeNode)childNode;
                        if (childRenrafenNode.CheckboxVisible)
                        {
                            curNodeId = DataConvert.ToInt(childRenrafenNode.Tag);
                            if (curNodeId == 0)
                            {
                                noSortNode = curNode;
                            }
                            if (childRenrafenNode.Tag != null && shopSortIdList.Contains(curNodeId))
                            {
                                childRenrafenNode.Checked = true;
                            }
                        }
                    }
                }
            }
            if (noSortNode != null)
            {
                noSortNode.Checked = false;
            }
        }

        /// <summary>
        /// Returns the first checkable node, top-level or child, whose non-null Tag converts to 0,
        /// or null when the tree has none.
        /// </summary>
        private TreeNode GetNotSortNode()
        {
            foreach (TreeNode node in tvShopSorts.Nodes)
            {
                RenrafenStateTreeNode curNode = (RenrafenStateTreeNode)node;
                if (curNode.CheckboxVisible)
                {
                    if (curNode.Tag != null && DataConvert.ToInt(curNode.Tag) == 0)
                    {
                        return curNode;
                    }
                }
                else
                {
                    foreach (TreeNode childNode in curNode.Nodes)
                    {
                        RenrafenStateTreeNode childRenrafenNode = (RenrafenStateTreeNode)childNode;
                        if (childRenrafenNode.CheckboxVisible)
                        {
                            if (childRenrafenNode.Tag != null && DataConvert.ToInt(childRenrafenNode.Tag) == 0)
                            {
                                return childRenrafenNode;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 选择未分类的分类
        /// </summary>
        private void SelectNotSort()
        {
            // Unlike SelectSort, this sets every checkable node, so anything checked before is
            // cleared and only id-0 nodes end up checked.
            foreach (TreeNode node in tvShopSorts.Nodes)
            {
                RenrafenStateTreeNode curNode = (RenrafenStateTreeNode)node;
                if (curNode.CheckboxVisible)
                {
                    if (curNode.Tag != null && DataConvert.ToInt(curNode.Tag) == 0)
                    {
                        curNode.Checked = true;
                    }
                    else
                    {
                        curNode.Checked = false;
                    }
                }
                else
                {
                    foreach (TreeNode childNode in curNode.Nodes)
                    {
                        RenrafenStateTreeNode childRenrafenNode = (RenrafenStateTreeNode)childNode;
                        if (childRenrafenNode.CheckboxVisible)
                        {
                            if (childRenrafenNode.Tag != null && DataConvert.ToInt(childRenrafenNode.Tag) == 0)
                            {
                                childRenrafenNode.Checked = true;
                            }
                            else
                            {
                                childRenrafenNode.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据传入的店铺分类Id，查找树结构中CheckState为true的分类（如果传入的参数为空，则将“未分类”的CheckState设为true）
        /// </summary>
        /// <param name="shopSortIds"></param>
        private void SelectTreeNodeByShopSortIds(IList<int> shopSortIds)
        {
            // Held across the whole selection so the Checked changes made by SelectNotSort or
            // SelectSort do not run the logic in tvShopSorts_AfterCheck.
            inOperate = true;

            // Null and empty lists both mean no default, which selects 未分类.
            if (shopSortIds == null || shopSortIds.Count <= 0)
            {
                SelectNotSort();
            }
            else
            {
                SelectSort(shopSortIds);
            }

            inOperate = false;
        }

        #region 界面事件

        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Presenter.OnOpenCannotFindSort();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            IList<int> selectedIdList = new List<int>();
            // Passing null starts the walk at the tree's root collection. The list must be
            // non-null because the method only adds to it.
            GetSelectedShopSortsInfo(null, ref selectedIdList);

            if (selectedIdList.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请勾选一个或多个自定义分类", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Other sorts win over 未分类: {0, 5, 7} becomes {5, 7}, while {0} alone goes on to the
            // confirmation below.
            if (selectedIdList.Contains(0) && selectedIdList.Count > 1)
            {
                selectedIdList.Remove(0);
            }
            if (selectedIdList.Contains(0))
            {
                DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show("选择“未分类”后，商品将不再进行分类。您确定不再分类吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dialogResult != DialogResult.OK)
                {
                    return;
                }
                // Confirmed 未分类 is reported as an empty list, which the caller can tell apart from
                // the null returned on cancel.
                selectedIdList = new List<int>();
            }
            _selectedSortIdList = selectedIdList;
            // Setting DialogResult on a modal form closes it and lets ShowDialog in
            // InitialAndShowViewUseDialog return.
            DialogResult = DialogResult.OK;
        }


        #endregion

        #region public methods

        /// <summary>
        /// 返回生意经小助手中的自定义分类Id
        /// </summary>
        /// <param name="node"></param>
        /// <param name="listShopSort"></param>
        public void GetSelectedShopSortsInfo(RenrafenStateTreeNode node, ref IList<int> listShopSort)
        {
            TreeNodeCollection nodesInfo = null;

            // A null node stands for the root: its top-level nodes are walked, but nothing is
            // added for the root itself.
            if (node == null)
            {
                nodesInfo = tvShopSorts.Nodes;
            }
            else
            {
                nodesInfo = node.Nodes;

                // Only leaves are collected; a group node's own state is ignored and its children
                // are recursed into below. An unchecked leaf falls through to an empty loop and
                // adds nothing.
                if (nodesInfo.Count == 0)
                {
                    if (node.CheckState == CheckState.Checked)
                    {
                        listShopSort.Add(DataConvert.ToInt(node.Tag));
                        return;
                    }
                }
            }

            // Each child is cast to RenrafenStateTreeNode, which holds because AddNode creates
            // every node as that type.
            foreach (RenrafenStateTreeNode subNode in nodesInfo)
            {
                GetSelectedShopSortsInfo(subNode, ref listShopSort);
            }
        }

        #endregion

        #region ISelectShopSortsView 成员

        /// <summary>
        /// 调用此方法为需要弹出SelectShopSortsView的起始点，
        /// 当前窗口用于选择店铺中已设置的分类(如果返回null，则为打开窗体后直接关闭了窗体（根据情况，这种情况下上一个窗口应该清空；否则直接关闭）)
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="listShopSort"></param>
        /// <param name="defaultShopIds">该展示的信息的默认值，如果为空，则将“未分类”列前的默认值设为true</param>
        /// <returns></returns>
        public IList<int> InitialAndShowViewUseDialog(int shopId, IList<ShopSortViewEntity> listShopSort, IList<int> defaultShopIds)
        {
            // The tree must be built before the defaults are checked, and both must happen before
            // ShowDialog blocks.
            _defaultShopIds = defaultShopIds;
            _shopId = shopId;
            InitializeTreeView(listShopSort);

            SelectTreeNodeByShopSortIds(defaultShopIds);

            // Blocks until btnOK_Click sets DialogResult or the form is closed; cancel and the
            // title-bar close leave a result other than OK.
            ShowDialog();

            if (DialogResult == DialogResult.OK)
            {
                return _selectedSortIdList;
            }
            else
            {
                return null;
            }
        }

        public ISelectShopSortsPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 重新读取服务器上的分类后刷新页面（会将_defaultShopIds中的值默认为选中值）
        /// </summary>
        /// <param name="listShopSort"></param>
        public void DisplayRefreshedSort(IList<ShopSortViewEntity> listShopSort)
        {
            // Rebuilding discards any checks the user made since the dialog opened and resets the
            // selection to the original defaults.
            InitializeTreeView(listShopSort);

            SelectTreeNodeByShopSortIds(_defaultShopIds);
        }

        #endregion

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Only the presenter is notified here; the tree changes when DisplayRefreshedSort is
            // called with the reloaded sorts.
            Presenter.OnRefreshSort(_shopId);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tvShopSorts_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Programmatic changes, including the Checked changes this handler makes itself,
            // return here, which stops the handler from recursing.
            if (inOperate)
            {
                return;
            }

            inOperate = true;

            // Unchecking needs no action; only checking can put 未分类 and another sort in the
            // checked state together.
            if (e.Node.Checked)//如果节点状态为true
            {
                int curNodeId = DataConvert.ToInt(e.Node.Tag);
                if (curNodeId == 0)
                {
                    TreeNode selectedNode = null;//主分类节点
                    // The last top-level node is skipped as the 未分类 entry; with four top-level
                    // nodes, indexes 0 to 2 are cleared through ExitCheck and index 3 keeps its
                    // check.
                    for (int i = 0, count = tvShopSorts.Nodes.Count; i < count - 1; i++)//tvShopSorts.Nodes.Count - 1（遍历所有主分类（除了“未分类”））
                    {
                        selectedNode = tvShopSorts.Nodes[i];
                        ExitCheck(selectedNode);
                    }
                }
                else//如果非"未分类"选中
                {
                    //检查“未分类”是否有值，如果有，将他的值改为false
                    RenrafenStateTreeNode notSortNode = GetNotSortNode() as RenrafenStateTreeNode;
                    // Checking a real sort clears 未分类 wherever GetNotSortNode finds it in the
                    // tree.
                    if (notSortNode != null && notSortNode.Checked)
                    {
                        notSortNode.Checked = false;
                    }
                }
            }

            inOperate = false;
        }
    }
}
