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
		/// Number of variables that are drive parameters.
		/// </summary>
		public int ParameterCount
		{
			get {return 0;}	// TODO [variables]
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Number of variables that are system (factory) parameters.
		/// </summary>
		public int SystemParameterCount
		{
			get {return 0;}	// TODO [variables]
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// The i-th parameter (origin 0); null when out of range.
		/// </summary>
		public Variable GetParameter(int i)
		{
			return null;	// TODO [variables]
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// The i-th system parameter (origin 0); null when out of range.
		/// </summary>
		public Variable GetSystemParameter(int i)
		{
			return null;	// TODO [variables]
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Sets every parameter to its DefaultValue.
		/// </summary>
		public void ResetParameters()
		{
			// TODO [variables]
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Sets every system parameter to its DefaultValue.
		/// </summary>
		public void ResetSystemParameters()
		{
			// TODO [variables]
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
			// TODO [variables]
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
