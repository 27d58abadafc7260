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
			// TODO [dictionary]
		}
	}
}
