using System;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// One step on NetworkActionDlg's action stack: the action, the object it acts on and a
	/// progress index. It is a class, so a step peeked from the stack is changed in place.
	/// </summary>
	public class ActionState
	{
		/// <summary>
		/// Action of this step.
		/// </summary>
		public NetworkAction action;
		/// <summary>
		/// Object the action works on (network, connection, drive, variable ...).
		/// </summary>
		public object obj;
		/// <summary>
		/// Progress of the step; starts at 0.
		/// </summary>
		public int index;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public ActionState(NetworkAction action, object obj)
		{
			this.action = action;
			this.obj = obj;
		}
	}
}
