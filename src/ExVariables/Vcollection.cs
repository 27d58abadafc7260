/*
 * Models a named structure that holds variables and nested structures, forming a tree. The tree is
 * walked recursively to count parameters, look them up by index, search by dotted name, set
 * connections and clear modified flags. Vcollections is the child list: it offers the Add method
 * and int indexer that XmlSerializer uses for collections, and it relays each child's
 * PropertyChanged upward. OnLoad must run after deserialization to attach the UI object and wire
 * those relays. Vcollections.Add wires new children itself only after OnLoad has set the UI
 * object, so children added during deserialization are wired once, by OnLoad.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExInterfaces;
using Melvanex.ExForms;
using Melvanex.BelteTia;

// ----------------------------------------------------------------------------
namespace Melvanex.ExVariables
{
	/// <summary>
    /// Summary description for Vcollection.
	/// </summary>
	[Serializable]
	public class Vcollection
	{
		// ------------------------------------------------------------------------
		public event VariablePropertyChangedEventHandler PropertyChanged;

		private ExForms.Tritex ui;

		// Variable Names
		private string	name = "";			// variable nane (no spaces)
		private string	displayName = "";	// displayed name (may contain spaces)
		private string	description = "";	// description
		private bool	skip;				// skip count as parameter?

		// Variables and structures
		private Variables	variables;
		private Vcollections	vCollections;
		private IVariableOwner owner;

		// ------------------------------------------------------------------------
		public Vcollection()
		{
			variables = new Variables();
			vCollections = new Vcollections();
		}
		
		// --------------------------------------------------------------------
		public void OnLoad(ExForms.Tritex ui)
		{
			// Children are loaded first, then this object's relays are attached, so a change
			// anywhere in the subtree reaches this PropertyChanged.
			this.ui = ui;		// initialize form-depended variables

			// load children
			variables.OnLoad(ui);
			vCollections.OnLoad(ui);

			variables.PropertyChanged += new VariablePropertyChangedEventHandler(OnPropertyChanged);
			vCollections.PropertyChanged += new VariablePropertyChangedEventHandler(OnPropertyChanged);
		}

		// --------------------------------------------------------------------
		public string Name
		{
			get {return name;}

			set
			{
				// Raised even when the value is unchanged.
				name = value;
				OnPropertyChanged(this, VariableProperty.Name, value);
			}
		}

		// --------------------------------------------------------------------
		public string DisplayName
		{
			get {return displayName;}

			set
			{
				displayName = value;
				OnPropertyChanged(this, VariableProperty.DisplayName, value);
			}
		}

		// --------------------------------------------------------------------
		public string Description
		{
			get {return description;}

			set
			{
				description = value;
				OnPropertyChanged(this, VariableProperty.Description, value);
			}
		}

		// --------------------------------------------------------------------
		[DefaultValue(false)]
		public bool Skip
		{
			// Skip raises no PropertyChanged, unlike the name setters; when true it hides the
			// whole subtree from the parameter counts and lookups below.
			get {return skip;}

			set
			{
				if (skip != value)
				{
					skip = value;
				}
			}
		}

		// --------------------------------------------------------------------
		public Variables Variables
		{
			get {return variables;}
		}

		// --------------------------------------------------------------------
		public Vcollections Vcollections
		{
			get {return vCollections;}
		}

		// --------------------------------------------------------------------
		[XmlIgnore]
		public IVariableOwner Owner
		{
			// Not serialized; the tree view sets it on top-level structures.
			get {return owner;}
			set {owner = value;}
		}

		// --------------------------------------------------------------------
		public int ParameterCount
		{
			get 
			{
				// A skipped structure contributes nothing, and neither do its nested structures.
				if (skip) return 0;

				int n = variables.ParameterCount;

				foreach(Vcollection vc in vCollections)
				   n += vc.ParameterCount;

				return n;
			}
		}

		// --------------------------------------------------------------------
		public int SystemParameterCount
		{
			get 
			{
				if (skip) return 0;

				int n = variables.SystemParameterCount;

				foreach(Vcollection vc in vCollections)
				   n += vc.SystemParameterCount;

				return n;
			}
		}

		// --------------------------------------------------------------------
		public Variable GetParameter(int i)
		{
			// Index i covers this structure's own parameters first, then each nested structure in
			// order. Example: 3 own, children with 2 and 4; i = 6 fails 6 < 3, becomes 3 against
			// the first child (not < 2), then 1 against the second, which returns its parameter 1.
			if (skip) return null;

			int n = variables.ParameterCount;

			if (i < n)
			{
				return variables.GetParameter(i);
			}
			else
			{
				foreach(Vcollection vc in vCollections)
				{
					// Subtracts the previous block's size before testing the next child; an index
					// past the end falls through to null.
					i -= n;
					n = vc.ParameterCount;

					if (i < n)
					{
						return vc.GetParameter(i);
					}
				}
			}

			return null;
		}

		// --------------------------------------------------------------------
		// param i origin 0
		// --------------------------------------------------------------------
		public Variable GetSystemParameter(int i)
		{
			// Same layout as GetParameter, using the system-parameter counts.
			if (skip) return null;

			int n = variables.SystemParameterCount;

			if (i < n)
			{
				return variables.GetSystemParameter(i);
			}
			else
			{
				foreach(Vcollection vc in vCollections)
				{
					i -= n;
					n = vc.SystemParameterCount;

					if (i < n)
					{
						return vc.GetSystemParameter(i);
					}
				}
			}

			return null;
		}

		// --------------------------------------------------------------------
		public void ResetParameters()
		{
			// reset my variables
			variables.ResetParameters();

			// reset the variables of structures
			foreach(Vcollection vc in vCollections)
				vc.ResetParameters();
		}

		// --------------------------------------------------------------------
		public void ResetSystemParameters()
		{
			// reset my variables
			variables.ResetSystemParameters();

			// reset the variables of structures
			foreach(Vcollection vc in vCollections)
				vc.ResetSystemParameters();
		}

		// --------------------------------------------------------------------
		public Variable GetVariable(string vName)
		{
			// search my own variable array
			Variable rc = variables.Find(vName);

			// look it up in substructures
			if (rc == null)
			{
				// Only children whose name plus '.' begins the path are tried, and the first
				// segment is removed before recursing, so "Drive.Motor.Speed" asks "Drive" for
				// "Motor.Speed".
				foreach(Vcollection vc in vCollections)
				{
					if (vName.StartsWith(vc.name + "."))
					{
						rc = vc.GetVariable(vName.Remove(0, vName.IndexOf('.')+1));

						if (rc != null)
							break;
					}
				}
			}

			return rc;
		}

		// --------------------------------------------------------------------
		public Vcollection GetStructure(string vsName)
		{
			Vcollection rc = null;
			
			foreach(Vcollection vc in vCollections)
			{
				// An exact match returns this child and a dotted prefix recurses with the first
				// segment stripped; a path that names no structure returns null.
				if (vsName == vc.name)
				{
					rc = vc;
				}
				else if (vsName.StartsWith(vc.name + "."))
				{
					rc = vc.GetStructure(vsName.Remove(0, vsName.IndexOf('.')+1));
				}

				if (rc != null)
					break;
			}

			return rc;
		}

		// --------------------------------------------------------------------
		public bool HasVariable(Variable v)
		{
			// search my own variable array
			bool rc = variables.HasVariable(v);

			// look it up in substructures
			if (rc == false)
			{
				foreach(Vcollection vc in vCollections)
				{
					rc = vc.HasVariable(v);

					if (rc)
						break;
				}
			}

			return rc;
		}

		// --------------------------------------------------------------------
		public bool HasStructure(Vcollection structure)
		{
			// True for this object itself, then depth-first through nested structures.
			if (structure == this) return true;

			foreach(Vcollection vc in vCollections)
			{
				if (vc.HasStructure(structure))
					return true;
			}

			return false;
		}

		// --------------------------------------------------------------------
		public void SetConnection(Connection dc)
		{
			variables.SetConnection(dc);

			foreach(Vcollection vc in vCollections)
				vc.SetConnection(dc);
		}

		// --------------------------------------------------------------------
		public void ClearModified()
		{
			variables.ClearModified();

			foreach(Vcollection vc in vCollections)
				vc.ClearModified();
		}

		// ----------------------------------------------------------------
		private void OnPropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (PropertyChanged != null)
				PropertyChanged(sender, property, obj);
		}

		// ----------------------------------------------------------------
		public override string ToString()
		{
			return Name;
		}
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// Summary description for Vcollections.
	/// </summary>
	[Serializable]
	public class Vcollections : ICollection
	{
		private ExForms.Tritex ui;

		// ----------------------------------------------------------------
		public event VariablePropertyChangedEventHandler PropertyChanged;

		// ----------------------------------------------------------------
		public void OnLoad(ExForms.Tritex ui)
		{
			// Stores the UI object that Add checks, then loads each child and relays its changes.
			this.ui = ui;

			foreach(Vcollection c in items)
			{
				c.OnLoad(ui);

				c.PropertyChanged += new VariablePropertyChangedEventHandler(OnPropertyChanged);
			}
		}

		// --------------------------------------------------------------------
		public Vcollection this[int index]
		{
			get
			{
				return (Vcollection)items[index];
			}
		}

		// --------------------------------------------------------------------
		// i/n functions
		// --------------------------------------------------------------------
		public bool Contains(Vcollection vc)
		{
			return items.Contains(vc);
		}

		// --------------------------------------------------------------------
		public void Add(Vcollection vc)
		{
			items.Add(vc);

			// Before OnLoad ui is null, so items added then, as by the XmlSerializer, are only
			// stored and are wired later by OnLoad.
			if (ui != null)
			{
				vc.PropertyChanged += new VariablePropertyChangedEventHandler(OnPropertyChanged);
				OnPropertyChanged(this, VariableProperty.AddedVcollection, vc);
			}
		}

		// ----------------------------------------------------------------
		public void Remove(Vcollection vc)
		{
			items.Remove(vc);

			// A newly built delegate still unsubscribes because delegates compare equal by target
			// and method; RemovedVcollection is raised whether or not vc was in the list.
			vc.PropertyChanged -= new VariablePropertyChangedEventHandler(OnPropertyChanged);
			OnPropertyChanged(this, VariableProperty.RemovedVcollection, vc);
		}

		// ----------------------------------------------------------------
		public void CopyTo(Array a, int index)
		{
			items.CopyTo(a, index);
		}

		// ----------------------------------------------------------------
		public int Count
		{
			get {return items.Count;}
		}

		// ----------------------------------------------------------------
		public object SyncRoot
		{
			// The collection itself is the lock object; IsSynchronized reports false, so callers
			// must lock on SyncRoot themselves.
			get {return this;}
		}

		// ----------------------------------------------------------------
		public bool IsSynchronized
		{
			get {return false;}
		}

		// ----------------------------------------------------------------
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		// ----------------------------------------------------------------
		public Vcollection Find(string name)
		{
			// Returns the first direct child with exactly that Name, without searching deeper, or
			// null.
			foreach(Vcollection c in items)
			{
				if (c.Name == name)
					return c;
			}

			return null;
		}

		// ----------------------------------------------------------------
		protected System.Collections.ArrayList items = new System.Collections.ArrayList();

		// ----------------------------------------------------------------
		private void OnPropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (PropertyChanged != null)
				PropertyChanged(sender, property, obj);
		}

		// ----------------------------------------------------------------
		public override string ToString()
		{
			return "Structure[]";
		}
	}
}
