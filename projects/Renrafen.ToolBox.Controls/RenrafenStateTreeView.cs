using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 三态复选树的节点：选中、未选、部分选中；可隐藏复选框，容器节点只汇总子节点的状态
    /// Node of a three-state check tree. A container node's state follows its children.
    /// </summary>
    public class RenrafenStateTreeNode : TreeNode
    {
        private CheckState _checkState = CheckState.Unchecked;

        public RenrafenStateTreeNode()
        {
            this.CheckboxVisible = true;
        }

        /// <summary>
        /// 是否显示复选框
        /// </summary>
        public bool CheckboxVisible { get; set; }

        /// <summary>
        /// 是否为容器节点（只汇总子节点的状态）
        /// </summary>
        public bool IsContainer { get; set; }

        public CheckState CheckState
        {
            get { return _checkState; }
            set
            {
                _checkState = value;
                if (base.Checked != (value == CheckState.Checked))
                {
                    base.Checked = value == CheckState.Checked;
                }
                UpdateImage();
            }
        }

        public new bool Checked
        {
            get { return _checkState == CheckState.Checked; }
            set { this.CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        internal void UpdateImage()
        {
            RenrafenStateTreeView tree = this.TreeView as RenrafenStateTreeView;
            if (tree == null || !tree.UseCustomImages)
            {
                return;
            }
            int index = _checkState == CheckState.Checked ? tree.CheckedImageIndex
                : _checkState == CheckState.Indeterminate ? tree.IndeterminateImageIndex : tree.UncheckedImageIndex;
            if (index >= 0)
            {
                this.ImageIndex = index;
                this.SelectedImageIndex = index;
            }
        }
    }

    /// <summary>
    /// 三态复选树：勾选节点时子节点随之勾选，父节点按子节点显示选中、未选或部分选中
    /// Three-state check tree: checking a node checks its children, and each parent shows checked,
    /// unchecked or indeterminate from its children.
    /// </summary>
    public class RenrafenStateTreeView : TreeView
    {
        private bool _inUpdate = false;

        public RenrafenStateTreeView()
        {
            this.CheckedImageIndex = -1;
            this.UncheckedImageIndex = -1;
            this.IndeterminateImageIndex = -1;
        }

        public bool UseCustomImages { get; set; }

        public int CheckedImageIndex { get; set; }

        public int UncheckedImageIndex { get; set; }

        public int IndeterminateImageIndex { get; set; }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (!_inUpdate)
            {
                _inUpdate = true;
                try
                {
                    RenrafenStateTreeNode node = e.Node as RenrafenStateTreeNode;
                    if (node != null)
                    {
                        node.CheckState = e.Node.Checked ? CheckState.Checked : CheckState.Unchecked;
                        SetChildren(node, node.CheckState);
                        UpdateParents(node.Parent as RenrafenStateTreeNode);
                    }
                }
                finally
                {
                    _inUpdate = false;
                }
            }
            base.OnAfterCheck(e);
        }

        private static void SetChildren(TreeNode node, CheckState state)
        {
            foreach (TreeNode child in node.Nodes)
            {
                RenrafenStateTreeNode stateNode = child as RenrafenStateTreeNode;
                if (stateNode != null)
                {
                    stateNode.CheckState = state;
                }
                SetChildren(child, state);
            }
        }

        private static void UpdateParents(RenrafenStateTreeNode parent)
        {
            while (parent != null)
            {
                int checkedCount = 0;
                int uncheckedCount = 0;
                foreach (TreeNode child in parent.Nodes)
                {
                    RenrafenStateTreeNode stateNode = child as RenrafenStateTreeNode;
                    CheckState state = stateNode != null ? stateNode.CheckState : (child.Checked ? CheckState.Checked : CheckState.Unchecked);
                    if (state == CheckState.Checked)
                    {
                        checkedCount++;
                    }
                    else if (state == CheckState.Unchecked)
                    {
                        uncheckedCount++;
                    }
                }
                parent.CheckState = checkedCount == parent.Nodes.Count ? CheckState.Checked
                    : uncheckedCount == parent.Nodes.Count ? CheckState.Unchecked : CheckState.Indeterminate;
                parent = parent.Parent as RenrafenStateTreeNode;
            }
        }
    }
}
