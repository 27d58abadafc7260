using System;
using System.Windows.Forms;

namespace Melvanex.ESI
{
	/// <summary>
	/// A tree of a dictionary's data types and their sub-items. Derives from ObjectsTreeView
	/// because EditDictionaryDlg casts any node's TreeView to ObjectsTreeView.
	/// </summary>
	public class DataTypesTreeView : ObjectsTreeView
	{
		// ------------------------------------------------------------------------
		/// <summary>
		/// Fills the tree from the dictionary's data types.
		/// </summary>
		public override void InitRoot(Dictionary dictionary)
		{
			BeginUpdate();
			Nodes.Clear();

			TreeNode root = new TreeNode("DataTypes");
			foreach (DataType dataType in dictionary.DataTypes)
			{
				TreeNode node = new TreeNode(dataType.Name);
				node.Tag = dataType;
				foreach (SubItem sub in dataType.SubItems)
				{
					TreeNode child = new TreeNode(sub.Name);
					child.Tag = sub;
					node.Nodes.Add(child);
				}
				root.Nodes.Add(node);
			}
			Nodes.Add(root);
			root.Expand();

			EndUpdate();
		}
	}
}
