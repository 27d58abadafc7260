using System;
using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// The scope page control: four channels traced against a time base, with a trigger; the
	/// Grid draws its legend from these fields.
	/// </summary>
	[Serializable]
	public class PageScope : PageControl
	{
		internal Variable triggerVariable;
		internal ScopeMode mode = ScopeMode.STOP;
		internal double timebase = 0.001;
		internal bool fallingEdge = false;
		internal double triggerLevel = 0;
		internal Channel[] channels;
		internal bool autoScaling = false;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Creates a stopped scope with four unbound channels.
		/// </summary>
		public PageScope() : base()
		{
			channels = new Channel[] { new Channel(), new Channel(), new Channel(), new Channel() };
			// TODO [scope] the scope display and its Grid
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The kind of element.
		/// </summary>
		public override string TypeName
		{
			get { return "Scope"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Switches the scope to high-speed sampling.
		/// </summary>
		public void SetHSScope()
		{
			// TODO [scope]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stops tracing (mode STOP).
		/// </summary>
		public void ScopeStop()
		{
			// TODO [scope]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Traces continuously, triggered or not (mode AUTO).
		/// </summary>
		public void ScopeAuto()
		{
			// TODO [scope]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Traces once on the next trigger (mode SINGLE).
		/// </summary>
		public void ScopeSingle()
		{
			// TODO [scope]
		}
	}
}
