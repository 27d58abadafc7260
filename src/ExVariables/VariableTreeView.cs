/*
 * Shows an owner's variables and nested structures as a lazily filled tree, and each node's Tag
 * holds the Variable or Vcollection it displays. InitRoot builds the top level plus one level of
 * children. OnBeforeExpand then fills the grandchildren of a node about to open, so plus signs
 * appear only where there is content. GetNodeName and SelectVariable work on dotted paths that
 * begin with the owner's name.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExInterfaces;

// ----------------------------------------------------------------------------
namespace Melvanex.ExVariables
{
	// ------------------------------------------------------------------------
	public class VariableTreeView : TreeView
	{
		/// <summary>
		/// Set by InitRoot; GetNodeName uses it for the path prefix and SelectVariable for lookups,
		/// so SelectVariable needs InitRoot first.
		/// </summary>
		private IVariableOwner owner;

		// --------------------------------------------------------------------
		// VariableTreeView
		// --------------------------------------------------------------------
		public VariableTreeView()
		{
			this.ShowRootLines		= true;
			this.ShowLines			= true;
			this.ShowPlusMinus		= true;
			this.HideSelection		= false;
			this.HotTracking		= true;
		}

		// --------------------------------------------------------------------
		public void InitRoot(IVariableOwner owner)
		{
			this.owner = owner;

			BeginUpdate();

			// clear tree
			this.Nodes.Clear();

			// add variables first
			foreach(Variable v in owner.Vcollection.Variables)
			{
				TreeNode node = new TreeNode(v.DisplayName);
				node.Tag = v;

				Nodes.Add(node);
				AddBranches(node);
			}

			// add Vcollections
			foreach(Vcollection vc in owner.Vcollection.Vcollections)
			{
				TreeNode node = new TreeNode(vc.DisplayName);
				node.Tag = vc;			// associate with node

				Nodes.Add(node);	
				AddBranches(node);
				
				// Each top-level structure records the tree's owner; nested structures are not
				// given one here.
				vc.Owner = owner;		// vc is owned my ui
			}

			EndUpdate();
		}

		// --------------------------------------------------------------------
		public bool SelectVariable(string vName)
		{
			bool ret = false;

			// look for it
			object o = owner.GetVariable(vName);

			// look for structure
			if (o == null)
			{
				o = owner.GetStructure(vName);
			}

			// found variable	
			if (o != null)
			{
				// The owner lookup only confirms the name exists; the node itself is found by
				// walking the tree one level at a time and comparing full paths from GetNodeName.
				// Example with owner name "ui": for "ui.Drive.Motor", the top node "ui.Drive" is a
				// prefix followed by '.', so the walk descends into its children, where
				// "ui.Drive.Motor" matches exactly and is selected.
				TreeNodeCollection nodes = Nodes;
			
				TreeNode node;
			
				do
				{
					node = null;
				
					foreach(TreeNode n in nodes)
					{
						string name = GetNodeName(n);

						if (vName == name)
						{
							ret = true;
							n.EnsureVisible();
							SelectedNode = n;
							break;
						}
		
						if (vName.StartsWith(name) && vName[name.Length] == '.')
						{
							node = n;
							break;
						}
					}

					// Descending stops when no node at the current level matches or prefixes the
					// name, leaving ret false.
					if (node != null)
					{
						node.EnsureVisible();
						nodes = node.Nodes;
					}

				} while(node != null);
			}

			return ret;
		}

		// --------------------------------------------------------------------
		public string GetNodeName(TreeNode node)
		{
			string s = "";

			// Prepends each ancestor's Name joined by '.', stopping at a node whose Tag is neither
			// type.
			while(node != null)
			{
				if (node.Tag is Variable)
				{
					if (s.Length == 0)
						s = ((Variable)node.Tag).Name;
					else
						s = ((Variable)node.Tag).Name + "." + s;

					node = node.Parent;
				}
				else if (node.Tag is Vcollection)
				{
					if (s.Length == 0)
						s = ((Vcollection)node.Tag).Name;
					else
						s = ((Vcollection)node.Tag).Name + "." + s;

					node = node.Parent;
				}
				else	// unknown tag
					break;
			}

			if (owner != null)
				s = owner.VownerName + "." + s;

			return s;
		}

		// ------------------------------------------------------------------------
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);

			// Filling each child of the opening node lets those children show plus signs for any
			// structures they hold.
			BeginUpdate();

			// build children
			foreach(TreeNode child in e.Node.Nodes)
				AddBranches(child);

			EndUpdate();
		}

		// ------------------------------------------------------------------------
		private void AddBranches(TreeNode node)
		{
			// Expanded nodes keep their children; others are cleared and rebuilt from the
			// Vcollection so they show its current contents. Variable nodes never get children.
			if (node.IsExpanded) return;

			node.Nodes.Clear();

			if (node.Tag is Vcollection)
			{
				// add children variables
				foreach(Variable rc in ((Vcollection)node.Tag).Variables)
				{
					TreeNode child = new TreeNode(rc.DisplayName);
					child.Tag = rc;

					node.Nodes.Add(child);
				}
		
				// add children structures
				foreach(Vcollection vc in ((Vcollection)node.Tag).Vcollections)
				{
					TreeNode child = new TreeNode(vc.DisplayName);
					child.Tag = vc;

					node.Nodes.Add(child);
				}
			}
		}
	}
}
