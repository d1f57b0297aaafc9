// Stand-in for the MediaMonkey player: its main tree with its nodes, and its menus, as the plug-in
// creates them. The user's actions on them (Program.cs) raise their events.
using System.Collections.Generic;
using SongsDB;

namespace MediaMonkey
{
    public class Tree : SDBTree
    {
        private readonly TreeNode root = new TreeNode();

        public Tree()
        {
            // The tree starts with only a Library node under a hidden root, unlike the player's
            // tree, which has many nodes of its own.
            Node_Library = CreateNode();
            Node_Library.Caption = "Library";
            AddNode(root, Node_Library, 3);
        }

        /// <summary>
        /// The nodes at the top of the tree.
        /// </summary>
        public List<TreeNode> Roots { get { return root.Children; } }

        public SDBTreeNode CurrentNode { get; set; }
        public SDBTreeNode Node_Library { get; private set; }

        public SDBTreeNode CreateNode()
        {
            return new TreeNode();
        }

        /// <summary>
        /// Adds the node after Parent (Position 1) or as Parent's last child.
        /// </summary>
        public void AddNode(SDBTreeNode Parent, SDBTreeNode Node, int Position)
        {
            TreeNode parent = (TreeNode) Parent;
            TreeNode node = (TreeNode) Node;
            if (Position == 1)
            {
                node.Parent = parent.Parent;
                node.Parent.Children.Insert(node.Parent.Children.IndexOf(parent) + 1, node);
            }
            else
            {
                node.Parent = parent;
                parent.Children.Add(node);
            }
        }

        public SDBTreeNode FirstChildNode(SDBTreeNode Node)
        {
            List<TreeNode> children = ((TreeNode) Node).Children;
            return children.Count == 0 ? null : children[0];
        }

        public void RemoveNode(SDBTreeNode Node)
        {
            TreeNode node = (TreeNode) Node;
            node.Parent.Children.Remove(node);
        }

        /// <summary>
        /// The node at the path of captions, such as MonkeyTunes/Remote, or null.
        /// </summary>
        public TreeNode Find(string path)
        {
            TreeNode node = root;
            foreach (string caption in path.Split('/'))
            {
                node = node == null ? null : node.Children.Find(child => child.Caption == caption);
            }
            return node;
        }
    }

    public partial class TreeNode : EventSource, SDBTreeNode
    {
        public TreeNode()
        {
            Children = new List<TreeNode>();
        }

        public TreeNode Parent { get; set; }
        public List<TreeNode> Children { get; private set; }
        public string Caption { get; set; }
        public int CustomNodeId { get; set; }
        public string CustomData { get; set; }
        public bool HasChildren { get; set; }

    }

    public class UI : SDBUI
    {
        public UI()
        {
            Menu_Pop_Tree = new MenuItem();
        }

        public SDBMenuItem Menu_Pop_Tree { get; private set; }

        public SDBMenuItem AddMenuItem(SDBMenuItem Menu, int Group, int Position)
        {
            // Group and Position are ignored and the item is always appended to Menu's items,
            // whereas the player places it by its group and position.
            MenuItem item = new MenuItem();
            ((MenuItem) Menu).Items.Add(item);
            return item;
        }
    }

    public class MenuItem : EventSource, SDBMenuItem
    {
        public MenuItem()
        {
            Items = new List<MenuItem>();
            Visible = true;
        }

        public List<MenuItem> Items { get; private set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }

        public event ISDBMenuItemEvents_OnClickEventHandler OnClick
        {
            add { Events<ISDBMenuItemEvents_Event>().OnClick += value; }
            remove { Events<ISDBMenuItemEvents_Event>().OnClick -= value; }
        }
    }
}
