using System;
using System.Windows.Forms;

namespace Melvanex.ESI
{
	/// <summary>
	/// A tree of a dictionary's objects; each node's Tag is an Object, or the Objects that holds
	/// the nodes under it.
	/// </summary>
	public class ObjectsTreeView : TreeView
	{
		// ------------------------------------------------------------------------
		/// <summary>
		/// A tree that keeps its selection shown while another control has the focus.
		/// </summary>
		public ObjectsTreeView()
		{
			this.HideSelection = false;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Fills the tree from the dictionary.
		/// </summary>
		public virtual void InitRoot(Dictionary dictionary)
		{
			BeginUpdate();
			Nodes.Clear();

			TreeNode root = new TreeNode("Objects");
			root.Tag = dictionary.Objects;
			foreach (Object obj in dictionary.Objects)
			{
				TreeNode node = new TreeNode(obj.Name);
				node.Tag = obj;
				root.Nodes.Add(node);
			}
			Nodes.Add(root);
			root.Expand();

			EndUpdate();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The fully-qualified design name of a node: the names from the root down, joined by
		/// dots, e.g. "Objects.ControlWord".
		/// </summary>
		public string GetNodeName(TreeNode node)
		{
			string s = "";

			while (node != null)
			{
				string name = node.Text;
				if (node.Tag is Object)
					name = ((Object)node.Tag).Name;
				else if (node.Tag is DataType)
					name = ((DataType)node.Tag).Name;
				else if (node.Tag is SubItem)
					name = ((SubItem)node.Tag).Name;

				s = s.Length == 0 ? name : name + "." + s;
				node = node.Parent;
			}

			return s;
		}
	}
}
