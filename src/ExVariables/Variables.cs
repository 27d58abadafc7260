using System;
using System.Collections;
using Melvanex.BelteTia;

// ----------------------------------------------------------------------------
namespace Melvanex.ExVariables
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The variables of one Vcollection, in order.
	/// </summary>
	[Serializable]
	public class Variables : ICollection
	{
		private ExForms.Tritex ui;

		// ----------------------------------------------------------------
		/// <summary>
		/// Re-raises the variables' PropertyChanged and reports AddedVariable/RemovedVariable.
		/// </summary>
		public event VariablePropertyChangedEventHandler PropertyChanged;

		// ----------------------------------------------------------------
		/// <summary>
		/// Wires the variables' events into this collection's PropertyChanged.
		/// </summary>
		public void OnLoad(ExForms.Tritex ui)
		{
			this.ui = ui;

			foreach(Variable v in items)
				v.PropertyChanged += new VariablePropertyChangedEventHandler(OnPropertyChanged);
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// The variable at index.
		/// </summary>
		public Variable this[int index]
		{
			get {return (Variable)items[index];}
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Adds a variable; after OnLoad it is wired and announced as AddedVariable.
		/// </summary>
		public void Add(Variable v)
		{
			items.Add(v);

			if (ui != null)
			{
				v.PropertyChanged += new VariablePropertyChangedEventHandler(OnPropertyChanged);
				OnPropertyChanged(this, VariableProperty.AddedVariable, v);
			}
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Removes a variable and announces RemovedVariable.
		/// </summary>
		public void Remove(Variable v)
		{
			items.Remove(v);

			v.PropertyChanged -= new VariablePropertyChangedEventHandler(OnPropertyChanged);
			OnPropertyChanged(this, VariableProperty.RemovedVariable, v);
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Number of variables.
		/// </summary>
		public int Count
		{
			get {return items.Count;}
		}

		// ----------------------------------------------------------------
		public void CopyTo(Array a, int index)
		{
			items.CopyTo(a, index);
		}

		// ----------------------------------------------------------------
		public object SyncRoot
		{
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
		/// <summary>
		/// The variable with this Name; null if absent.
		/// </summary>
		public Variable Find(string name)
		{
			foreach(Variable v in items)
			{
				if (v.Name == name)
					return v;
			}

			return null;
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// True when v is one of these variables.
		/// </summary>
		public bool HasVariable(Variable v)
		{
			return items.Contains(v);
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Number of variables that are drive parameters: non-volatile drive variables the user
		/// may write (READ_WRITE).
		/// </summary>
		public int ParameterCount
		{
			get {return Parameters(VarAccess.READ_WRITE).Count;}
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Number of variables that are system (factory) parameters: non-volatile drive
		/// variables written only with commissioning rights (READ_WRITE_PROTECTED).
		/// </summary>
		public int SystemParameterCount
		{
			get {return Parameters(VarAccess.READ_WRITE_PROTECTED).Count;}
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// The i-th parameter (origin 0); null when out of range.
		/// </summary>
		public Variable GetParameter(int i)
		{
			ArrayList list = Parameters(VarAccess.READ_WRITE);
			return i >= 0 && i < list.Count ? (Variable)list[i] : null;
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// The i-th system parameter (origin 0); null when out of range.
		/// </summary>
		public Variable GetSystemParameter(int i)
		{
			ArrayList list = Parameters(VarAccess.READ_WRITE_PROTECTED);
			return i >= 0 && i < list.Count ? (Variable)list[i] : null;
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Sets every parameter that has one to its DefaultValue, as a local change.
		/// </summary>
		public void ResetParameters()
		{
			Reset(Parameters(VarAccess.READ_WRITE));
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Sets every system parameter that has one to its DefaultValue, as a local change.
		/// </summary>
		public void ResetSystemParameters()
		{
			Reset(Parameters(VarAccess.READ_WRITE_PROTECTED));
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// The non-volatile drive variables with this access, in order.
		/// </summary>
		private ArrayList Parameters(VarAccess access)
		{
			ArrayList list = new ArrayList();

			foreach(Variable v in items)
			{
				if (v.NonVolatile && v.IsDriveVariable && v.Access == access)
					list.Add(v);
			}

			return list;
		}

		// ----------------------------------------------------------------
		private static void Reset(ArrayList list)
		{
			foreach(Variable v in list)
			{
				if (v.DefaultValue.Length == 0)
					continue;

				v.Updating = true;
				v.SetValue(v.DefaultValue);
				v.Updating = false;
			}
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Gives every variable this connection.
		/// </summary>
		public void SetConnection(Connection dc)
		{
			foreach(Variable v in items)
				v.Connection = dc;
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Clears Modified on every variable.
		/// </summary>
		public void ClearModified()
		{
			foreach(Variable v in items)
				v.ClearModified();
		}

		// ----------------------------------------------------------------
		protected ArrayList items = new ArrayList();

		// ----------------------------------------------------------------
		private void OnPropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (PropertyChanged != null)
				PropertyChanged(sender, property, obj);
		}

		// ----------------------------------------------------------------
		public override string ToString()
		{
			return "Variable[]";
		}
	}
}
