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
		/// Fills the tree from the dictionary.
		/// </summary>
		public virtual void InitRoot(Dictionary dictionary)
		{
			// TODO [dictionary]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The fully-qualified design name of a node.
		/// </summary>
		public string GetNodeName(TreeNode node)
		{
			// TODO [dictionary]
			return null;
		}
	}
}
