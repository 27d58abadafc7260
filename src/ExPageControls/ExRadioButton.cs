/*
 * Binds a radio button to bits of a numeric variable: the button is checked when the variable's
 * value, masked, equals a pattern, and clicking it writes the pattern into the masked bits.
 * Pattern, mask and caption can each be a literal or the name of another variable, whose changes
 * then refresh the button. Variables are looked up by name on load and whenever a drive or page
 * opens, and released when the drive or page that owns them closes. While the variable's
 * connection is online or active and the button is visible, a read monitor is registered on that
 * connection; with IsAutoUpdate set, values the control writes itself also go to the drive.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using Melvanex.ExForms;
using Melvanex.ExVariables;
using Melvanex.BelteTia;
using Melvanex.ExInterfaces;
using Melvanex.ExMath;
using Melvanex.ExSequences;
using ExVars = Melvanex.ExVariables;
using ExDrives = Melvanex.ExDrives;
using ExComm = Melvanex.ExCommunication;

namespace Melvanex.ExPageControls
{
	[Serializable()]
	public class PageRadioButton : PageControl
	{
		private ExRadioButton		radioButton;
		private Variable			variable;
		private Variable			textVariable;
		private Variable			patternVariable, maskVariable;
		private string				variableName = "";
		private string				text		 = "";
		/// <summary>
		/// Pattern and mask hold either a decimal number or a variable name; when a variable of
		/// that name is bound it takes precedence over the literal.
		/// </summary>
		private string				pattern		 = "0";
		private string				mask		 = "";
		/// <summary>
		/// True only while this control is itself changing the variable, so OnVariableValueChanged
		/// can tell a click or default reset from an outside change.
		/// </summary>
		private bool				selfModifying = false;
		private TriggerVariable		triggerVariable;
		private bool				isAutoUpdate = false;
		/// <summary>
		/// Records whether AddMonitor succeeded for the current variable; it decides whether
		/// RemoveMonitor is called later.
		/// </summary>
		private bool				monitoring = false;

		#region PageControl Methods
		public PageRadioButton()
		{
			triggerVariable     = new TriggerVariable();
			radioButton			= new ExRadioButton();

			radioButton.ContextMenu = new ContextMenu();
			radioButton.ContextMenu.Popup += new EventHandler(this.OnContextMenuPopup);
			radioButton.Click     += new EventHandler(this.OnRadioButtonClicked);

			SetControl(radioButton);
		}

		public override void Dispose()
		{
			if(application != null)
				application.ui.AppEvent -= new Melvanex.ExForms.ApplicationEventHandler(OnApplicationEvent);
			// Passing null to each setter detaches every event handler and drops the read monitor
			// before the button is disposed.
			SetVariable(null);
			SetTextVariable(null);
			SetPatternVariable(null);
			SetMaskVariable(null);
			radioButton.Dispose();
			if(triggerVariable != null)
				triggerVariable.Dispose();
		}

		public override void OnLoad(Melvanex.ExForms.ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new Melvanex.ExForms.ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);

			// The application is the first owner used to resolve the names; drives or pages opened
			// later fill any bindings that stayed empty.
			CheckOpenedVariables(application);
			UpdateRadioButton();
		}

		#endregion
		#region PageControl Properties
		[XmlIgnore]
		public override string TypeName  {  get  {  return "RadioButton"; } }
		[XmlIgnore]
		public override bool IsVisible
		{
			get  {  return isVisible;  } 
			set
			{
				// Visibility changes go through UpdateRadioStatus so the read monitor is held only
				// while the button can be seen.
				base.IsVisible = value;
				UpdateRadioStatus();
			}
		}
		
		[XmlIgnore] 
		public override bool IsTabVisible
		{
			get	 { return isTabVisible; }
			set
			{
				// The same holds for tab visibility: a button on a hidden tab drops its monitor.
				base.IsTabVisible = value;
				UpdateRadioStatus();
			}
		}
		#endregion
		#region Properties
		[DefaultValue("")]
		public string Text
		{
			get  {  return text;  }
			set
			{
				if(text != value)
				{
					text = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.Text, value, true);

					// The caption is re-resolved each time the text changes; if no variable has
					// that name, the text itself is shown.
					if(application != null)
						SetTextVariable(application.GetVariable(text));
				}
			}
		}

		[DefaultValue("")]
		public string VariableName
		{
			get  {  return variableName;  }
			set
			{
				if(variableName != value)
				{
					variableName = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.Variable, value, true);

					if(application != null)
					{
						// Rebinding goes through SetVariable so the old variable's handlers and
						// monitor are released first.
						SetVariable(application.GetVariable(variableName));
						UpdateRadioButton();
					}
				}
			}
		}

		[DefaultValue("0")]
		public string Pattern
		{
			get	 { return pattern; }
			set
			{
				if(pattern != value)
				{
					pattern = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.Pattern, value, true);

					if(application != null)
					{
						SetPatternVariable(application.GetVariable(pattern));
						UpdateRadioButton();
					}
				}
			}
		}

		[DefaultValue("")]
		public string Mask
		{
			get	 { return mask; }
			set
			{
				if(mask != value)
				{
					mask = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.Mask, value, true);
					if(application != null)
					{
						SetMaskVariable(application.GetVariable(mask));
						UpdateRadioButton();
					}
				}
			}
		}

		[DefaultValue(false)]
		public bool IsAutoUpdate
		{
			get	 { return isAutoUpdate; }
			set
			{
				if(isAutoUpdate != value)
				{
					isAutoUpdate = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.AutoUpdate, (object)value, true);
				}
			}
		}
		
		[DefaultValue(Appearance.Normal)]
		public Appearance Appearance
		{
			get	 { return radioButton.Appearance; }
			set
			{
				if(radioButton.Appearance != value)
				{
					radioButton.Appearance = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.Appearance, (object)value, true);
				}
			}
		}
		
		[DefaultValue(FlatStyle.Standard)]
		public FlatStyle FlatStyle
		{
			get	 { return radioButton.FlatStyle; }
			set
			{
				if(radioButton.FlatStyle != value)
				{
					radioButton.FlatStyle = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.FlatStyle, (object)value, true);
				}
			}
		}
		
		[DefaultValue(ContentAlignment.MiddleLeft)]
		public ContentAlignment TextAlign
		{
			get	 { return radioButton.TextAlign; }
			set
			{
				if(radioButton.TextAlign != value)
				{
					radioButton.TextAlign = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.TextAlign, (object)value, true);
				}
			}
		}
		
		[DefaultValue(ContentAlignment.MiddleLeft)]
		public ContentAlignment CheckAlign
		{
			get	 { return radioButton.CheckAlign; }
			set
			{
				if(radioButton.CheckAlign != value)
				{
					radioButton.CheckAlign = value;
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.CheckAlign, (object)value, true);
				}
			}
		}

		[XmlIgnore]
		public bool Enabled
		{
			get	 { return radioButton.Enabled; }
			set
			{
				radioButton.Enabled = value;
				// UpdateRadioButton can turn Enabled back off right after this when the variable
				// is read-only or writes are barred.
				UpdateRadioButton();
			}
		}

		[XmlIgnore]
		public bool Visible
		{
			get	 { return radioButton.Visible; }
			set	 { radioButton.Visible = value; }
		}

		[XmlIgnore]
		public bool UpdatePage
		{
			get { return updatePage; }
			set { updatePage = value; }
		}
		public TriggerVariable	TriggerVariable
		{
			get { return triggerVariable; }
			set { triggerVariable = value; OnPropertyChanged(this, PageControlProperty.TriggerVariable, (object)value, true); }
		}
		#endregion

		#region UI Event / Connection Event Handlers

		private void OnApplicationEvent(Melvanex.ExForms.ApplicationEvent appEvent, object obj)
		{
			switch(appEvent)
			{
				// The object argument is cast to a Drive for drive events and to a PagePage for
				// page events; both serve as variable owners.
				case Melvanex.ExForms.ApplicationEvent.OpenedDrive:	 
					CheckOpenedVariables((ExDrives.Drive)obj);
					UpdateRadioButton();
					break;
				case Melvanex.ExForms.ApplicationEvent.OpenedPage:	 
					CheckOpenedVariables((PagePage)obj);
					UpdateRadioButton();
					break;
				case Melvanex.ExForms.ApplicationEvent.ClosedDrive:	
					CheckClosedVariables((ExDrives.Drive)obj);
					UpdateRadioButton();
					break;
				case Melvanex.ExForms.ApplicationEvent.ClosedPage:
					CheckClosedVariables((PagePage)obj); 
					UpdateRadioButton();
					break;
				default:
					return;
			}
		}
		/// <summary>
		/// Only fills bindings that are still empty, so a variable bound earlier is kept even if
		/// this owner has one of the same name; each of the four strings is offered as a name.
		/// </summary>
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if(textVariable == null)
				SetTextVariable(owner.GetVariable(text));
			if(patternVariable == null)
				SetPatternVariable(owner.GetVariable(pattern));
			if(maskVariable == null)
				SetMaskVariable(owner.GetVariable(mask));

			if(variable == null)
				SetVariable(owner.GetVariable(variableName));
		}

		/// <summary>
		/// Drops only the bindings whose variable belongs to the closing owner; the others stay
		/// bound.
		/// </summary>
		private void CheckClosedVariables(IVariableOwner owner)
		{
			if(textVariable != null && owner.HasVariable(textVariable))
				SetTextVariable(null);
			if(patternVariable != null && owner.HasVariable(patternVariable))
				SetPatternVariable(null);
			if(maskVariable != null && owner.HasVariable(maskVariable))
				SetMaskVariable(null);
			if(variable != null && owner.HasVariable(variable))
				SetVariable(null);
		}
		
		/// <summary>
		/// Unbinds the old variable (value and connection handlers, read monitor) before binding
		/// the new one. A MinDriveType or MaxDriveType of -1 means no bound; with MinDriveType 3
		/// and a drive of type 2 the control is disabled and the method returns before the value
		/// handler is attached or monitoring starts. Otherwise the control is enabled exactly when
		/// a variable is bound.
		/// </summary>
		private void SetVariable(Variable v)
		{
			if(variable != null)
			{
				variable.ValueChanged -= new VariableValueChangedEventHandler(OnVariableValueChanged);
				if(variable.Connection != null)
					variable.Connection.ConnectionEvent -= new ConnectionEventHandler(this.OnConnectionEvent);
				if(monitoring && variable.Connection != null)
					variable.Connection.RemoveMonitor(TransactionType.Read, variable);
				monitoring = false;
				variable = null;
			}
		
			variable = v;
			if(variable != null)
			{
				if(variable.Connection != null)
				{
					int dt = variable.Connection.Drive.DriveTypeNumb;
					variable.Connection.ConnectionEvent += new ConnectionEventHandler(this.OnConnectionEvent);
					if(variable.MinDriveType != -1 && dt < variable.MinDriveType)
					{
						IsEnabled = false;
						return;
					}
					if(variable.MaxDriveType != -1 && dt > variable.MaxDriveType)
					{
						IsEnabled = false;
						return;
					}
				}
				variable.ValueChanged += new VariableValueChangedEventHandler(OnVariableValueChanged);
			}
			
			UpdateRadioStatus();
			IsEnabled = (variable != null);
		}

		private void SetPatternVariable(Variable v)
		{
			if(patternVariable != null)
			{
				patternVariable.ValueChanged -= new VariableValueChangedEventHandler(OnPatternVariableValueChanged);
				patternVariable = null;
			}
		
			patternVariable = v;
			if(patternVariable != null)
			{
				patternVariable.ValueChanged += new VariableValueChangedEventHandler(OnPatternVariableValueChanged);
			}
		}

		private void SetMaskVariable(Variable v)
		{
			if(maskVariable != null)
			{
				maskVariable.ValueChanged -= new VariableValueChangedEventHandler(OnMaskVariableValueChanged);
				maskVariable = null;
			}
		
			maskVariable = v;
			if(maskVariable != null)
			{
				maskVariable.ValueChanged += new VariableValueChangedEventHandler(OnMaskVariableValueChanged);
			}
		}

		/// <summary>
		/// The caption comes from the variable's DisplayName; without a variable the literal text
		/// is shown, blanked when IsVariableIdString accepts it.
		/// </summary>
		private void SetTextVariable(Variable v)
		{
			if(textVariable != null)
			{
				textVariable.PropertyChanged -= new VariablePropertyChangedEventHandler(OnTextVariablePropertyChanged);
				textVariable = null;
			}
	
			textVariable = v;
			if(textVariable != null)
			{
				textVariable.PropertyChanged += new VariablePropertyChangedEventHandler(OnTextVariablePropertyChanged);
				radioButton.Text = textVariable.DisplayName;
			}
			if(textVariable == null)
				radioButton.Text = (IsVariableIdString(text) ? "" : text);
		}

		/// <summary>
		/// When the change came from this control's own click or default reset and IsAutoUpdate is
		/// on, the new value is also written to the drive.
		/// </summary>
		private void OnVariableValueChanged(Variable v, string newValue)
		{
			UpdateRadioButton();
			if(selfModifying && isAutoUpdate)
				variable.WriteToDrive();
		}
		private void OnPatternVariableValueChanged(Variable v, string newValue)
		{
			UpdateRadioButton();
		}

		private void OnMaskVariableValueChanged(Variable v, string newValue)
		{
			UpdateRadioButton();
		}

		/// <summary>
		/// Only a DisplayName change updates the caption; other property changes are ignored.
		/// </summary>
		private void OnTextVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			switch(property)
			{
				case VariableProperty.DisplayName:
					radioButton.Text = (string)obj;
					break;
			}
		}
		
		private void UpdateRadioStatus()
		{
			// The read monitor is registered only while the link is up and the button is on screen,
			// and removed otherwise (as PageMonitor does).
			if(monitoring && variable != null && variable.Connection != null)
				variable.Connection.RemoveMonitor(TransactionType.Read, variable);
			// Each call starts from no monitor and registers one only if every check below passes;
			// AddMonitor's result is kept so a failed registration is not removed later.
			monitoring = false;
			if(variable						 == null)							return;
			if(variable.Connection			 == null)							return;
			if(variable.Connection.Status	 != ConnectionStatus.ONLINE && 
			variable.Connection.Status		 != ConnectionStatus.ACTIVE)		return;
			if(!isVisible)														return;
			if(!isTabVisible)													return; 
			if(variable.Connection.Network.ui.IsDownloading)					return;
			monitoring = variable.Connection.AddMonitor(TransactionType.Read, variable);
		}

		private void OnConnectionEvent(Melvanex.BelteTia.Connection dc, ConnectionEventID e, object obj)
		{
			switch(e)
			{
				case ConnectionEventID.Status:
					UpdateRadioStatus();
					break;
			}
		}
		
		/// <summary>
		/// Recomputes the checked state from the bound variable, then re-evaluates the trigger
		/// statuses. Without a bound variable the check state is left as it is.
		/// </summary>
		private void UpdateRadioButton()
		{
			if(updatePage)
				triggerVariable.OnLoad(this);

			PagePage parentPage = Page;
			if(variable						 != null)
			{
				// Disabled when the variable is read-only, when writes are barred or a download
				// runs and the page is not writeable, or when the variable is write-protected and
				// commissioning is allowed neither by the ui nor by the application.
				if(variable.Access == VarAccess.READ_ONLY ||
					((!application.AllowWrites || application.Download) && parentPage != null && !parentPage.IsWriteable) ||
					(variable.Access == VarAccess.READ_WRITE_PROTECTED && !application.ui.allowCommissioning && !application.AllowCommissioning))
				{
					radioButton.Enabled = false;
				}

				// Defaults are pattern 0 and a mask of all 32 bits, so with no mask the button is
				// checked only when the whole value equals the pattern. A string that fails to
				// convert stops parsing there and leaves the remaining values at these defaults.
				uint val	 = 0;
				uint pat     = 0;
				uint mask    = 0xFFFFFFFF;
				try
				{
					val = variable.GetUint32();
					if(patternVariable != null)
						pat = patternVariable.GetUint32();
					else if(pattern.Length != 0)
						pat = Convert.ToUInt32(pattern);

					if(maskVariable != null)
						mask = maskVariable.GetUint32();
					else if(this.mask.Length != 0)
						mask = Convert.ToUInt32(this.mask);
				}
				catch
				{}

				// Example: value 0x0B, mask 0x03 and pattern 3 give 0x0B & 0x03 = 3, so the button
				// is checked; with pattern 1 it is unchecked.
				radioButton.Checked = ((val & mask) == pat);
			}

			// The trigger patterns are re-evaluated on every refresh, even when no variable is
			// bound, but not on one that a trigger action makes while page updates are off.
			if(triggerVariable != null && updatePage)
			{
				System.Collections.ArrayList items = triggerVariable.Items;
				for(int i = 0; i < items.Count; ++i)
				{
					Melvanex.ExSequences.TriggerPattern trigger = (Melvanex.ExSequences.TriggerPattern)items[i];
					trigger.UpdateATriggerStatus();
					trigger.UpdateTriggerStatus();
				}
			}
		}

		protected void OnRadioButtonClicked(Object sender, EventArgs e)
		{
			// A click does nothing unless a variable is bound and a pattern, literal or variable,
			// is available; an empty mask means all bits.
			if(variable != null	 
				&& (patternVariable != null || pattern.Length != 0))
			{
				// Both flags are cleared again even if a conversion throws, since the catch is
				// empty and the reset follows it.
				selfModifying = true;
				variable.Updating = true;
				try
				{
					uint val = variable.GetUint32();
					// The local pattern and mask shadow the fields, hence this.pattern and
					// this.mask below.
					uint pattern;
					if(patternVariable != null)
						pattern = patternVariable.GetUint32();
					else
						pattern = Convert.ToUInt32(this.pattern);

					uint mask = 0xFFFFFFFF;
					if(maskVariable != null)
						mask = maskVariable.GetUint32();
					else if(this.mask.Length != 0)
						mask = Convert.ToUInt32(this.mask);

					// Clears the masked bits and sets them from the pattern; pattern bits outside
					// the mask are dropped. Example: value 0x0B, mask 0x03, pattern 1 gives 0x08 |
					// 0x01 = 0x09, which UpdateRadioButton then reads as checked.
					val &= ~mask;
					val |= (pattern & mask);

					variable.SetValue(val);
				}
				catch
				{}
				variable.Updating = false;
				selfModifying = false;
			}
		}

		private void OnReadFromDrive(Object sender, EventArgs e)
		{
			variable.ReadFromDrive();
		}

		private void OnWriteToDrive(Object sender, EventArgs e)
		{
			variable.WriteToDrive();
		}

		#endregion
		#region Protected Context Menu Methods

		/// <summary>
		/// Rebuilt on each popup: delete in edit mode, otherwise drive read/write and default-value
		/// entries that depend on the bound variable, plus the properties entry whenever design
		/// mode is allowed.
		/// </summary>
		protected void OnContextMenuPopup(Object sender, EventArgs e)
		{
			radioButton.ContextMenu.MenuItems.Clear();

			if(isEditMode)
			{
				radioButton.ContextMenu.MenuItems.Add(new MenuItem("Delete RadioButton", new EventHandler(this.OnDelete)));
			}
			else if(variable != null)
			{
				if(variable.IsDriveVariable)
				{
					radioButton.ContextMenu.MenuItems.AddRange(new MenuItem[] {
																			  new MenuItem("Write current value to connected drive", new EventHandler(this.OnWriteToDrive)),
																			  new MenuItem("Read value from connected drive", new EventHandler(this.OnReadFromDrive))});
				}
				if(variable.DefaultValue.Length != 0)
					radioButton.ContextMenu.MenuItems.Add(new MenuItem("Set default value", new EventHandler(this.OnSetDefaultValue)));
			}

			if(application.ui.allowDesignMode)
			{
				radioButton.ContextMenu.MenuItems.AddRange(new MenuItem[] {
																			  new MenuItem("-"),
																			  new MenuItem("RadioButton Properties", new EventHandler(this.OnProperties)) });
			}
		}
		
		/// <summary>
		/// Resets only the masked bits to the variable's default value; value 0x0B, mask 0x03 and
		/// default 0 give 0x08. If the value, default or mask cannot be converted, the method
		/// returns without writing.
		/// </summary>
		private void OnSetDefaultValue(Object sender, EventArgs e)
		{
			uint val, mask = uint.MaxValue, def;

			try
			{
				val = variable.GetUint32();
				def = Convert.ToUInt32(variable.DefaultValue);

				if(maskVariable != null)
					mask = maskVariable.GetUint32();
				else if(this.mask.Length != 0)
					mask = Convert.ToUInt32(this.mask);
			}
			catch{	return; }

			variable.Updating = true;
			// As with a click, selfModifying lets an auto-update write the result to the drive.
			selfModifying = true;
			
			variable.SetValue((val & ~mask) | (def & mask));
			
			selfModifying = false;
			variable.Updating = false;
		}

		#endregion
		#region Public Methods
		public void OnProperties(Object sender, System.EventArgs e)
		{	
			PageRadioButtonPropertiesDlg dlg = new PageRadioButtonPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
		#endregion
	}

	public class ExRadioButton : System.Windows.Forms.RadioButton
	{
		public ExRadioButton()
		{ 
			this.Name	   = "RadioButton";
		}
	}
}
