using System;

namespace Melvanex.ExSequences
{
	/// <summary>
	/// The kind of page control a TriggerAction is bound to; TriggerAction.OnLoad sets it and
	/// Execute casts the control by it.
	/// </summary>
	public enum ControlType
	{
		Label, EditBox, EditBar, CheckBox, Monitor, GroupBox, Panel, LED, SelectBox, EnumMonitor,
		TreeView, TreeView2, Button, Scope, PictureBox, SpinBox, RadioButton, Meter, TranView
	}
}
