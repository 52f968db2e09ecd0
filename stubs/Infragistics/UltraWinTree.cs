// Stand-in for the Infragistics tree (see Win.cs): UltraTree is a TreeView whose nodes are
// UltraTreeNodes; one node is selected at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }

    public class Override
    {
        public SelectType SelectionType { get; set; }
    }

    public class SelectedNodesCollection : List<UltraTreeNode> { }

    public class SelectEventArgs : EventArgs
    {
        public SelectedNodesCollection NewSelections { get; private set; }
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
    }

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly TreeNodeCollection _nodes;
        internal TreeNodesCollection(TreeNodeCollection nodes) { _nodes = nodes; }

        public int Count { get { return _nodes.Count; } }
        public UltraTreeNode this[int index] { get { return (UltraTreeNode)_nodes[index]; } }

        public UltraTreeNode Add(UltraTreeNode node)
        {
            _nodes.Add(node);
            return node;
        }

        public UltraTreeNode Add(string text)
        {
            return Add(new UltraTreeNode { Text = text });
        }

        public UltraTreeNode Add(string key, string text)
        {
            return Add(new UltraTreeNode { Key = key, Text = text });
        }

        public void Clear() { _nodes.Clear(); }

        public IEnumerator<UltraTreeNode> GetEnumerator()
        {
            foreach (TreeNode node in _nodes) yield return (UltraTreeNode)node;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraTreeNode : TreeNode
    {
        public string Key
        {
            get { return Name; }
            set { Name = value; }
        }

        public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes); } }
        public new UltraTreeNode Parent { get { return (UltraTreeNode)base.Parent; } }
        public bool IsRootLevelNode { get { return base.Parent == null; } }

        public bool Selected
        {
            get { return TreeView != null && TreeView.SelectedNode == this; }
            set
            {
                if (TreeView != null && value) TreeView.SelectedNode = this;
                else if (TreeView != null && Selected) TreeView.SelectedNode = null;
            }
        }
    }

    public class UltraTree : TreeView, ISupportInitialize
    {
        public Override Override { get; set; } = new Override();
        public Color ImageTransparentColor { get; set; }

        public Color NodeConnectorColor
        {
            get { return LineColor; }
            set { LineColor = value; }
        }

        public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes); } }

        /// <summary>
        /// Holds at most one node, since a TreeView selects only one; Override.SelectionType is
        /// never read here, unlike UltraTree, which can keep several nodes selected.
        /// </summary>
        public SelectedNodesCollection SelectedNodes
        {
            get
            {
                SelectedNodesCollection selected = new SelectedNodesCollection();
                if (SelectedNode != null) selected.Add((UltraTreeNode)SelectedNode);
                return selected;
            }
        }

        public UltraTreeNode ActiveNode
        {
            get { return (UltraTreeNode)SelectedNode; }
            set { SelectedNode = value; }
        }

        public new event AfterNodeSelectEventHandler AfterSelect;
        public event EventHandler SelectionDragStart;

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterSelect != null) AfterSelect(this, new SelectEventArgs(SelectedNodes));
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            SelectedNode = (TreeNode)e.Item;
            if (SelectionDragStart != null) SelectionDragStart(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
