using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

using Melvanex.BelteTia;
using Melvanex.ExPageControls;
using Melvanex.ExVariables;

namespace Melvanex.ExSequences
{
	/// <summary>
	/// How a pattern's second (A) condition joins its main condition. None is 0, so a new pattern
	/// has no second condition.
	/// </summary>
	public enum TriggerAndOr
	{
		None, And, Or
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// A trigger condition on a variable, with an optional And/Or second condition, and the
	/// actions that run on the owning page control when it holds.
	/// </summary>
	[Serializable]
	public class TriggerPattern
	{
		private TriggerMatch match;
		private string op1 = "";
		private string op2 = "";
		private string op3 = "";
		private string op4 = "";
		private bool bitPattern;
		private bool monitor;
		private TriggerAndOr andOr;
		private TriggerMatch aMatch;
		private string aOp1 = "";
		private string aOp2 = "";
		private string aOp3 = "";
		private string aOp4 = "";
		private bool aBitPattern;
		private bool aMonitor;
		private string comment = "";
		private ArrayList actions = new ArrayList();

		private PageControl pageControl;
		private Variable[] variables = new Variable[0];		// main condition, one per instance
		private Variable[] aVariables = new Variable[0];	// A condition, one per instance
		private Connection[] monitored = new Connection[0];	// the connection polling each, or null
		private Connection[] aMonitored = new Connection[0];
		private bool[] wasEqual;							// V_ChangeTo: last state per instance
		private bool aStatus;								// result of UpdateATriggerStatus

		// ------------------------------------------------------------------------
		/// <summary>
		/// Raised when a property really changes.
		/// </summary>
		public event TriggerPatternPropertyChangedEventHandler PropertyChanged;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public TriggerPattern()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// How the variable in Op1 is compared.
		/// </summary>
		[DefaultValue(TriggerMatch.V_Equal)]
		public TriggerMatch Match
		{
			get { return match; }
			set { if (match != value) { match = value; wasEqual = null; OnPropertyChanged(TriggerPatternProperty.Match, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The variable compared; a "*" stands for the instances 1 to Op4.
		/// </summary>
		[DefaultValue("")]
		public string Op1
		{
			get { return op1; }
			set { if (op1 != value) { op1 = value; OnPropertyChanged(TriggerPatternProperty.Op1, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value (or variable) compared with; the low bound of a range; the bits of a bit pattern.
		/// </summary>
		[DefaultValue("")]
		public string Op2
		{
			get { return op2; }
			set { if (op2 != value) { op2 = value; OnPropertyChanged(TriggerPatternProperty.Op2, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The high bound of a range (or a variable).
		/// </summary>
		[DefaultValue("")]
		public string Op3
		{
			get { return op3; }
			set { if (op3 != value) { op3 = value; OnPropertyChanged(TriggerPatternProperty.Op3, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number of instances when Op1 holds a "*".
		/// </summary>
		[DefaultValue("")]
		public string Op4
		{
			get { return op4; }
			set { if (op4 != value) { op4 = value; OnPropertyChanged(TriggerPatternProperty.Op4, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, Equal holds when all bits of Op2 are set in the value, Not Equal when not.
		/// </summary>
		[DefaultValue(false)]
		public bool BitPattern
		{
			get { return bitPattern; }
			set { if (bitPattern != value) { bitPattern = value; OnPropertyChanged(TriggerPatternProperty.BitPattern, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the variable in Op1 is polled while the control is loaded.
		/// </summary>
		[DefaultValue(false)]
		public bool Monitor
		{
			get { return monitor; }
			set { monitor = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// How the A condition joins the main one; None ignores it.
		/// </summary>
		[DefaultValue(TriggerAndOr.None)]
		public TriggerAndOr AndOr
		{
			get { return andOr; }
			set { andOr = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// How the A variable is compared (never V_ChangeTo).
		/// </summary>
		[DefaultValue(TriggerMatch.V_Equal)]
		public TriggerMatch AMatch
		{
			get { return aMatch; }
			set { if (aMatch != value) { aMatch = value; OnPropertyChanged(TriggerPatternProperty.AMatch, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A condition operand 1, the variable.
		/// </summary>
		[DefaultValue("")]
		public string AOp1
		{
			get { return aOp1; }
			set { if (aOp1 != value) { aOp1 = value; OnPropertyChanged(TriggerPatternProperty.AOp1, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A condition operand 2.
		/// </summary>
		[DefaultValue("")]
		public string AOp2
		{
			get { return aOp2; }
			set { if (aOp2 != value) { aOp2 = value; OnPropertyChanged(TriggerPatternProperty.AOp2, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A condition operand 3.
		/// </summary>
		[DefaultValue("")]
		public string AOp3
		{
			get { return aOp3; }
			set { if (aOp3 != value) { aOp3 = value; OnPropertyChanged(TriggerPatternProperty.AOp3, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A condition operand 4.
		/// </summary>
		[DefaultValue("")]
		public string AOp4
		{
			get { return aOp4; }
			set { if (aOp4 != value) { aOp4 = value; OnPropertyChanged(TriggerPatternProperty.AOp4, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the A condition compares a bit pattern.
		/// </summary>
		[DefaultValue(false)]
		public bool ABitPattern
		{
			get { return aBitPattern; }
			set { if (aBitPattern != value) { aBitPattern = value; OnPropertyChanged(TriggerPatternProperty.ABitPattern, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the A variable is polled while the control is loaded.
		/// </summary>
		[DefaultValue(false)]
		public bool AMonitor
		{
			get { return aMonitor; }
			set { aMonitor = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Comment.
		/// </summary>
		[DefaultValue("")]
		public string Comment
		{
			get { return comment; }
			set { if (comment != value) { comment = value; OnPropertyChanged(TriggerPatternProperty.Comment, value); } }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The TriggerAction items run, in order, when the pattern holds.
		/// </summary>
		[XmlArrayItem(typeof(TriggerAction))]
		public ArrayList Actions
		{
			get { return actions; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the pattern's variables and actions to the page control; it may be called
		/// again, and rebinds only what changed.
		/// </summary>
		public void OnLoad(PageControl pageControl)
		{
			this.pageControl = pageControl;
			foreach (TriggerAction action in actions)
				action.OnLoad(pageControl);
			if (pageControl == null || pageControl.application == null)
				return;

			Variable[] v = Resolve(op1, op4);
			Variable[] av = andOr == TriggerAndOr.None ? new Variable[0] : Resolve(aOp1, aOp4);
			bool rebound = !Same(v, variables) || !Same(av, aVariables);
			if (rebound)
			{
				Unbind();
				variables = v;
				aVariables = av;
				monitored = new Connection[v.Length];
				aMonitored = new Connection[av.Length];
				wasEqual = null;
				foreach (Variable x in variables)
					if (x != null) { x.ValueChanged += new VariableValueChangedEventHandler(OnValueChanged); x.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged); }
				foreach (Variable x in aVariables)
					if (x != null) { x.ValueChanged += new VariableValueChangedEventHandler(OnValueChanged); x.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged); }
			}
			// a monitor that the link refused (offline) is tried again on the next load
			AddMonitors(variables, monitored, monitor);
			AddMonitors(aVariables, aMonitored, aMonitor);
			if (rebound)
			{
				UpdateATriggerStatus();
				UpdateTriggerStatus();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the variables, their monitors and the actions.
		/// </summary>
		public void Dispose()
		{
			Unbind();
			variables = new Variable[0];
			aVariables = new Variable[0];
			monitored = new Connection[0];
			aMonitored = new Connection[0];
			foreach (TriggerAction action in actions)
				action.Dispose();
			pageControl = null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Evaluates the And/Or (A) condition.
		/// </summary>
		public void UpdateATriggerStatus()
		{
			aStatus = false;
			if (andOr == TriggerAndOr.None || pageControl == null || pageControl.application == null)
				return;
			foreach (Variable v in aVariables)
				if (v != null && Holds(v, aMatch, aOp2, aOp3, aBitPattern))
					aStatus = true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Evaluates the main condition, joins the A condition and runs the actions when the
		/// trigger holds.
		/// </summary>
		public void UpdateTriggerStatus()
		{
			if (pageControl == null || pageControl.application == null)
				return;

			bool status = false;
			if (match == TriggerMatch.V_ChangeTo)
			{
				// holds only when an instance turns equal to Op2; the first look only records
				bool first = wasEqual == null || wasEqual.Length != variables.Length;
				if (first)
					wasEqual = new bool[variables.Length];
				for (int i = 0; i < variables.Length; i++)
				{
					bool equal = variables[i] != null && Holds(variables[i], TriggerMatch.V_Equal, op2, op3, false);
					if (equal && !wasEqual[i] && !first)
						status = true;
					wasEqual[i] = equal;
				}
			}
			else
			{
				foreach (Variable v in variables)
					if (v != null && Holds(v, match, op2, op3, bitPattern))
						status = true;
			}

			if (andOr == TriggerAndOr.And)
				status = status && aStatus;
			else if (andOr == TriggerAndOr.Or)
				status = status || aStatus;

			// triggers run only in run mode
			if (!status || pageControl.IsEditMode)
				return;
			foreach (TriggerAction action in actions)
			{
				try
				{
					action.Execute();
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine("Trigger on " + op1 + ", action " + action.Action + ": " + e.Message, "ERROR");
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the variable's value meets the match against a (and b for a range). a and b
		/// are variable names or literals; numbers (decimal or 0x hex) compare as numbers, other
		/// text as text.
		/// </summary>
		private bool Holds(Variable v, TriggerMatch m, string a, string b, bool bits)
		{
			string value = v.GetString();
			a = Operand(a);
			b = Operand(b);
			double dv, da = 0, db;
			bool numbers = Number(value, out dv) && Number(a, out da);

			switch (m)
			{
			case TriggerMatch.V_Equal:
			case TriggerMatch.V_Not_Equal:
				bool equal;
				if (bits && numbers)
				{
					long mask = (long)da;
					equal = ((long)dv & mask) == mask;
				}
				else
					equal = numbers ? dv == da : value == a;
				return m == TriggerMatch.V_Equal ? equal : !equal;
			case TriggerMatch.V_Greater:
				return numbers ? dv > da : string.CompareOrdinal(value, a) > 0;
			case TriggerMatch.V_Less:
				return numbers ? dv < da : string.CompareOrdinal(value, a) < 0;
			case TriggerMatch.V_Range:
				if (numbers && Number(b, out db))
					return da <= dv && dv <= db;
				return string.CompareOrdinal(value, a) >= 0 && string.CompareOrdinal(value, b) <= 0;
			case TriggerMatch.V_ChangeTo:
				return numbers ? dv == da : value == a;
			}
			return false;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value of the variable named op, or op itself.
		/// </summary>
		private string Operand(string op)
		{
			Variable v = op.Length == 0 ? null : pageControl.application.GetVariable(op);
			return v == null ? op : v.GetString();
		}

		// ------------------------------------------------------------------------
		private static bool Number(string text, out double d)
		{
			string s = text.Trim();
			if (s.StartsWith("0x") || s.StartsWith("0X"))
			{
				long l;
				bool ok = long.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out l);
				d = l;
				return ok;
			}
			return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The variables that name stands for: one, or with a "*" the instances 1 to count.
		/// A name that does not resolve gives a null entry.
		/// </summary>
		private Variable[] Resolve(string name, string count)
		{
			if (name.Length == 0)
				return new Variable[0];
			if (name.IndexOf('*') < 0)
				return new Variable[] { pageControl.application.GetVariable(name) };

			int n;
			if (!int.TryParse(count.Trim(), out n) || n < 0)
				n = 0;
			Variable[] v = new Variable[n];
			for (int i = 0; i < n; i++)
				v[i] = pageControl.application.GetVariable(name.Replace("*", (i + 1).ToString()));
			return v;
		}

		// ------------------------------------------------------------------------
		private static bool Same(Variable[] a, Variable[] b)
		{
			if (a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}

		// ------------------------------------------------------------------------
		private static void AddMonitors(Variable[] v, Connection[] done, bool wanted)
		{
			for (int i = 0; i < v.Length; i++)
				if (wanted && done[i] == null && v[i] != null && v[i].Connection != null && v[i].Connection.AddMonitor(TransactionType.Read, v[i]))
					done[i] = v[i].Connection;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A variable moved to another connection (a drive bound or unbound): its monitor moves
		/// with it.
		/// </summary>
		private void OnVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (property != VariableProperty.Connection)
				return;
			MoveMonitors(variables, monitored, monitor, sender);
			MoveMonitors(aVariables, aMonitored, aMonitor, sender);
		}

		// ------------------------------------------------------------------------
		private static void MoveMonitors(Variable[] v, Connection[] done, bool wanted, object moved)
		{
			for (int i = 0; i < v.Length; i++)
				if (v[i] == moved && done[i] != null)
				{
					done[i].RemoveMonitor(TransactionType.Read, v[i]);
					done[i] = null;
				}
			AddMonitors(v, done, wanted);
		}

		// ------------------------------------------------------------------------
		private void Unbind()
		{
			for (int i = 0; i < variables.Length; i++)
			{
				if (variables[i] == null)
					continue;
				variables[i].ValueChanged -= new VariableValueChangedEventHandler(OnValueChanged);
				variables[i].PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
				if (monitored[i] != null)
					monitored[i].RemoveMonitor(TransactionType.Read, variables[i]);
			}
			for (int i = 0; i < aVariables.Length; i++)
			{
				if (aVariables[i] == null)
					continue;
				aVariables[i].ValueChanged -= new VariableValueChangedEventHandler(OnValueChanged);
				aVariables[i].PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
				if (aMonitored[i] != null)
					aMonitored[i].RemoveMonitor(TransactionType.Read, aVariables[i]);
			}
		}

		// ------------------------------------------------------------------------
		private void OnValueChanged(Variable variable, string newValue)
		{
			UpdateATriggerStatus();
			UpdateTriggerStatus();
		}

		// ------------------------------------------------------------------------
		private void OnPropertyChanged(TriggerPatternProperty property, object newValue)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, property, newValue);
		}
	}
}
