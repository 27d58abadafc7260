/*
 * Shows the value of one bound variable as text in a Label-derived control on a page, and keeps a
 * read monitor registered on that variable's connection only while the connection is online or
 * active and the control and its tab are visible. The bound variable and the optional format,
 * scale and offset variables are found by name from the application, drives or pages. Change
 * events on each of them feed UpdateMonitor, which rebuilds the text. Application events for
 * opened or closed drives and pages fill or clear these bindings, and connection status events
 * drive UpdateMonitorStatus. BLOB variables are decoded from a byte range set by StartIndex,
 * EndIndex, VarType and the EtherCAT byte-order flag.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

using Melvanex.ExLibs;
using Melvanex.ExMath;
using Melvanex.ExSequences;
using Melvanex.ExInterfaces;
using Melvanex.ExDrives;
using Melvanex.BelteTia;
using Melvanex.ExVariables;
using Melvanex.ExForms;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// PageMonitor
	/// </summary>
	[Serializable()]
	public class PageMonitor : PageControl
	{
		#region Private Data Member

		private ExMonitor monitor = null;				// display label
		private Variable variable = null;				// bound variable
		private Variable formatVariable = null;			// display format variable
		private Variable scaleVariable = null;			// display scale variable
		private Variable offsetVariable = null;			// display offset variable
		/// <summary>
		/// Set from AddMonitor's result in UpdateMonitorStatus; each removal path checks it first
		/// and then resets it to false.
		/// </summary>
		private bool monitoring = false;				// register monitor with connection
		private TriggerVariable triggerVariable = null;	// trigger from register variable

		private string variableName = "";				// variable name
		private string format = "";						// display format
		/// <summary>
		/// Besides a variable name, UpdateMonitor also reads this as a byte selector B1 to B4 or H1
		/// to H4, an X format code, or a numeric constant.
		/// </summary>
		private string scale = "";						// display scalesvariable name
		private string offset = "";						// display offset as variable or constant

		/// <summary>
		/// These four settings only take effect when the bound variable is a BLOB: vartype picks
		/// how the slice from startIndex to endIndex, inclusive, is decoded, and etherCAT picks the
		/// byte order.
		/// </summary>
		private VarType vartype = VarType.STRING;		// only for EtherCAT
		private uint startIndex = 0;						// only for EtherCAT
		private uint endIndex = 0;							// only for etherCAT
		private bool etherCAT = false;					// Ethercat display

		private Color textColor = SystemColors.ControlText;	// text color

		#endregion	

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
	public PageMonitor() : base()
		{
			triggerVariable = new TriggerVariable();

			monitor = new ExMonitor();
			// The menu starts empty; OnContextMenuPopup rebuilds its items on every popup.
			monitor.ContextMenu = new ContextMenu();
			monitor.ContextMenu.Popup +=new EventHandler(OnContextMenuPopup);
			SetControl(monitor);
		}
		#endregion
		#region Public Methods

		public override void Dispose()
		{
			// Detaches from application events and drops the read monitor. It then passes null to
			// each setter so every handler on the bound variables and the connection is unhooked
			// before the label is disposed.
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			if (monitoring && variable.Connection != null)
				variable.Connection.RemoveMonitor(TransactionType.Read, variable);
			monitoring = false;
			SetVariable(null);
			SetFormatVariable(null);
			SetScaleVariable(null);
			SetOffsetVariable(null);
			monitor.Dispose();
		if (triggerVariable != null) triggerVariable.Dispose();
		}

		/// <summary>
		/// On Application Load
		/// </summary>
		public override void OnLoad(Melvanex.ExForms.ExApplication application)
		{
			base.OnLoad(application);

			// Subscribes before resolving names, so drives or pages opened later can still fill
			// bindings that are not found now; the first lookup uses the application as the
			// variable owner.
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			CheckOpenedVariables(application);
			// Draws the first text once every binding that can be found is set.
			UpdateMonitor();
			
		}
		#endregion

		#region Public Properties

		[XmlIgnore]
		public override string TypeName{ get {return "Monitor";} }
		[XmlIgnore]
		public override bool IsVisible
		{ 
			get {return isVisible;}
			set	
			{
				base.IsVisible = value;
				// Re-evaluated so that hiding the control unregisters the read monitor and showing
				// it registers the monitor again.
				UpdateMonitorStatus();
			}
		}
		[XmlIgnore]
		public override bool IsTabVisible
		{ 
			get {return isTabVisible;}
			set	
			{
				base.IsTabVisible = value;
				UpdateMonitorStatus();
			}
		}
		[XmlIgnore]
		public bool Visible
		{
			get	{return monitor.Visible;}
			set	{monitor.Visible = value;}
		}
		[DefaultValue("")]
		public string VariableName
		{
			set	
			{
				// Only a real change notifies the page and rebinds. While no application is loaded
				// the name is just stored, and OnLoad resolves it later.
				if (variableName != value)
				{
					variableName = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Variable, (object) value, true);
					
					if (application != null)
					{
						// Whatever GetVariable returns goes through SetVariable's "as Variable"
						// cast, so a name that yields no Variable ends as no binding.
						SetVariable(application.GetVariable(variableName));
						UpdateMonitor();
					}
				}
			}
			get {return variableName;}
		}
		[DefaultValue("")]
		public string DisplayFormat
		{
			get {return format;}
			set	
			{
				if (format != value)
				{
					format = value;
					if (updatePage)
						OnPropertyChanged(this,PageControlProperty.DisplayFormat, (Object) value, true);

					if (application != null)
					{
					
						// If the lookup yields no Variable, formatVariable becomes null and
						// UpdateMonitor uses the text itself as a numeric format string.
						SetFormatVariable(application.GetVariable(format));
						UpdateMonitor();
					}
				}
			}
		}
		[DefaultValue("")]
		public string DisplayScale
		{
			get {return scale;}
			set	
			{
				if (scale != value)
				{
					scale = value;
					if (updatePage)
						OnPropertyChanged(this,PageControlProperty.DisplayScale, (Object) value, true);

					if (application != null)
					{
						// If no variable is found, the string stays for UpdateMonitor to read as a
						// byte selector, X code or constant factor.
						SetScaleVariable(application.GetVariable(scale));
						UpdateMonitor();
					}
				}
			}
		}
		[DefaultValue("")]
		public string DisplayOffset
		{
			get {return offset;}
			set	
			{
				if (offset != value)
				{
					offset = value;
					if (updatePage)
						OnPropertyChanged(this,PageControlProperty.Offset, (Object) value, true);

					if (application != null)
					{
						// If no variable is found, UpdateMonitor parses the text as a constant to
						// add.
						SetOffsetVariable(application.GetVariable(offset));
						UpdateMonitor();
					}
				}
			}
		}
		/// <summary>
		/// This default matches what ExMonitor's constructor sets, so XmlSerializer leaves the
		/// value out while it is unchanged.
		/// </summary>
		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get	{return monitor.BorderStyle;}
			set	
			{
				if (monitor.BorderStyle != value)
				{
					monitor.BorderStyle = value;
					if (updatePage)
						OnPropertyChanged(this,PageControlProperty.BorderStyle, (Object) value, true);
				}
			}
		}
		[DefaultValue(ContentAlignment.MiddleRight)]
		public ContentAlignment TextAlign
		{
			get	{return monitor.TextAlign;}
			set	
			{
				if (monitor.TextAlign != value)
				{
					monitor.TextAlign = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TextAlign, (Object) value, true);
				}
			}
		}
		[DefaultValue("ControlText")]
		public override string ForeColor
		{
			get {return textColor.Name;}
			set	
			{
				// Compared as a Color, so a name that resolves to the current color causes no
				// notification or redraw.
				Color newColor = ColorFromName(value);
				if (textColor != newColor)
				{
					textColor = newColor;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.ForeColor, (Object) value, true);

					if (application != null)
						UpdateMonitor();
				}
			}
		}
		[XmlIgnore]
		public bool UpdatePage 
		{   
			get {return updatePage;} 
			set {updatePage = value;} 
		}
		public TriggerVariable TriggerVariable
		{   
			get {return triggerVariable;} 
			// Unlike the other setters, this one notifies the page whether or not updatePage is
			// set.
			set { triggerVariable = value; OnPropertyChanged(this,PageControlProperty.TriggerVariable, (Object) value, true);} 
		}
		[XmlIgnore]
		public bool Enabled{ get{return monitor.Enabled;} set{monitor.Enabled = value;} }

		[DefaultValue(VarType.STRING)]
		public VarType VarType
		{
			get {return vartype;}
			set	
			{
				// Like StartIndex, EndIndex and EtherCAT, a change is reported to the page as
				// PageControlProperty.Variable, and it only changes the text for BLOB variables.
				if (vartype == value) return;
				vartype = value;
				if (updatePage)
					OnPropertyChanged(this, PageControlProperty.Variable, (Object) value, true);
				if (application != null)
				{
					UpdateMonitor();
				}
				
			}
		}
		[DefaultValue(0)]
		public uint StartIndex
		{
			get {return startIndex;}
			set	
			{
				if (startIndex == value) return;
				startIndex = value;
				if (updatePage)
					OnPropertyChanged(this, PageControlProperty.Variable, (Object) value, true);
				if (application != null)
				{
					UpdateMonitor();
				}
				
			}
		}
		[DefaultValue(0)]
		public uint EndIndex
		{
			get {return endIndex;}
			set	
			{
				if (endIndex == value) return;
				endIndex = value;
				if (updatePage)
					OnPropertyChanged(this, PageControlProperty.Variable, (Object) value, true);
				if (application != null)
				{
					UpdateMonitor();
				}
				
			}
		}
		[DefaultValue(false)]
		public bool EtherCAT
		{
			get {return etherCAT;}
			set	
			{
				if (etherCAT == value) return;
				etherCAT = value;
				if (updatePage)
					OnPropertyChanged(this, PageControlProperty.Variable, (Object) value, true);
				if (application != null)
				{
					UpdateMonitor();
				}
				
			}
		}

		#endregion
		#region Private Methods	

		/// <summary>
		/// Update Monitor Statu
		/// </summary>
		private void UpdateMonitorStatus()
		{
			// The connection counts as active only in the ONLINE or ACTIVE state; any other state,
			// or a missing variable or connection, counts as inactive.
			bool connectionActive = false;

			if (variable != null && variable.Connection != null)
			{
				ConnectionStatus status = variable.Connection.Status;
				if (status == ConnectionStatus.ONLINE || status == ConnectionStatus.ACTIVE)	
					connectionActive = true;
			}
			
			// Registers once when all three conditions hold. Because monitoring takes AddMonitor's
			// result, a failed add is tried again on the next status pass.
			if (!monitoring && connectionActive && isVisible && isTabVisible)
				monitoring = variable.Connection.AddMonitor(TransactionType.Read, variable);
				
			// Any one failing condition drops the registration, so a hidden tab stops the reads
			// even while the connection is online.
			if (!isVisible || !connectionActive || !isTabVisible)
			{
				if (monitoring && variable.Connection != null)
					variable.Connection.RemoveMonitor(TransactionType.Read, variable);
				monitoring = false;
			}
			// Each trigger pattern re-evaluates its status on every pass, whether or not the
			// monitor registration changed.
			if (triggerVariable != null) 
			{
				ArrayList list = triggerVariable.Items;
				for (int i = 0;i< list.Count ;i++)
				{
					TriggerPattern p =(TriggerPattern) list[i];
					p.UpdateATriggerStatus();
					p.UpdateTriggerStatus();
				}
			}

			// Worked cases: a variable with an empty DriveId stays enabled without any connection;
			// a variable with a DriveId is enabled only while its connection is active; no
			// variable means disabled.
			this.IsEnabled	= (variable != null && (connectionActive || variable.DriveId.Length == 0));
			
		}
		/// <summary>
		/// On Application Event
		/// </summary>
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			// Casts obj to Drive or PagePage according to the event kind; other events are
			// ignored.
			switch(appEvent)
			{
				case ApplicationEvent.OpenedDrive:
					CheckOpenedVariables((Drive) obj);
					UpdateMonitor();
					break;
				case ApplicationEvent.ClosedDrive:
					CheckClosedVariables((Drive) obj);
					UpdateMonitor();
					break;
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((PagePage) obj);
					UpdateMonitor();
					break;
				case ApplicationEvent.ClosedPage:
					CheckClosedVariables((PagePage) obj);
					UpdateMonitor();
					break;
			}
		}
		/// <summary>
		/// Fills only the bindings that are still empty by looking up their stored names in the
		/// newly opened owner, so a binding found earlier is never replaced.
		/// </summary>
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (offsetVariable == null)
				SetOffsetVariable(owner.GetVariable(offset));
			if (formatVariable == null)
				SetFormatVariable(owner.GetVariable(format));
			if (scaleVariable == null)
				SetScaleVariable(owner.GetVariable(scale));
			if (variable == null)
				SetVariable(owner.GetVariable(variableName));
		}
		/// <summary>
		/// Clears only the bindings whose variable belongs to the closing owner; the stored names
		/// stay, so a later open can bind them again.
		/// </summary>
		private void CheckClosedVariables(IVariableOwner owner)
		{
			if (offsetVariable != null && (owner.HasVariable(offsetVariable)))
				SetOffsetVariable(null);
			if (formatVariable != null && (owner.HasVariable(formatVariable)))
				SetFormatVariable(null);
			if (scaleVariable != null && (owner.HasVariable(scaleVariable)))
				SetScaleVariable(null);
			if (variable != null && (owner.HasVariable(variable)))
				SetVariable(null);
		}
		private void SetVariable(object obj)
		{
			// Unhooks from the old variable and, if it was monitored on a live connection,
			// unregisters it before the field is replaced.
			if (variable != null)
			{
				variable.PropertyChanged-=new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);				
				variable.ValueChanged-=new VariableValueChangedEventHandler(OnVariableValueChanged);
				
				if (variable.Connection != null)
				{
					variable.Connection.ConnectionEvent -= new ConnectionEventHandler(OnConnectionEvent);
					if (monitoring)
					{
						ConnectionStatus status = variable.Connection.Status;
						if (status == ConnectionStatus.ONLINE || status == ConnectionStatus.ACTIVE)	
							variable.Connection.RemoveMonitor(TransactionType.Read, variable);
					}
					monitoring = false;
				}

				variable = null;
			}
			// Any object that is not a Variable, including null, leaves no binding.
			variable = obj as Variable;
			if (variable != null)
			{
				// disable if connection type not good
				if (variable.Connection != null)
				{
					int driveTypeNumb = variable.Connection.Drive.DriveTypeNumb;
					// A limit of -1 skips that check. Example: with MinDriveType 3 and a drive
					// type of 2, the control is disabled and the method returns early. The
					// variable then stays in the field, but no handlers are attached and no status
					// pass runs.
					if (variable.MinDriveType != -1 && driveTypeNumb < variable.MinDriveType)
					{
						IsEnabled = false;
						return;
					}
					if (variable.MaxDriveType != -1 && driveTypeNumb > variable.MaxDriveType)
					{
						IsEnabled = false;
						return;
					}
				}

				variable.PropertyChanged+=new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);				
				variable.ValueChanged+=new VariableValueChangedEventHandler(OnVariableValueChanged);
				if (variable.Connection != null) 
				{
					variable.Connection.ConnectionEvent += new ConnectionEventHandler(OnConnectionEvent);
				}
				
			}
			// Reruns registration and enablement for the new binding, or for none.
			UpdateMonitorStatus();
			// run monitor initially for things that never update
			if (variable != null && variable.DriveId.Length == 0)
				UpdateMonitor();

		}
		private void SetFormatVariable(object obj)
		{
			// Format, scale and offset variables get the same handler pair as the main one, so a
			// change in any of them redraws the text; they are not registered for reads here.
			if (formatVariable != null)
			{
				formatVariable.PropertyChanged-=new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);				
				formatVariable.ValueChanged-=new VariableValueChangedEventHandler(OnVariableValueChanged);
				formatVariable = null;
			}
			
			formatVariable = obj as Variable;
			
			if (formatVariable != null)
			{
				formatVariable.PropertyChanged+=new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);				
				formatVariable.ValueChanged+=new VariableValueChangedEventHandler(OnVariableValueChanged);
			}
		}
		private void SetScaleVariable(object obj)
		{
			if (scaleVariable != null)
			{
				scaleVariable.PropertyChanged-=new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);				
				scaleVariable.ValueChanged-=new VariableValueChangedEventHandler(OnVariableValueChanged);
				scaleVariable = null;
			}
			
			scaleVariable = obj as Variable;
			if (scaleVariable != null)
			{
				scaleVariable.PropertyChanged+=new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);				
				scaleVariable.ValueChanged+=new VariableValueChangedEventHandler(OnVariableValueChanged);
			}
		}
		private void SetOffsetVariable(object obj)
		{
			if (offsetVariable != null)
			{
				offsetVariable.PropertyChanged-=new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);				
				offsetVariable.ValueChanged-=new VariableValueChangedEventHandler(OnVariableValueChanged);
				offsetVariable = null;
			}
			
			offsetVariable = obj as Variable;
			if (offsetVariable != null)
			{
				offsetVariable.PropertyChanged+=new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);				
				offsetVariable.ValueChanged+=new VariableValueChangedEventHandler(OnVariableValueChanged);
			}
		}
		/// <summary>
		/// The new value itself is ignored; UpdateMonitor reads every binding again.
		/// </summary>
		private void OnVariableValueChanged(Variable v, string newValue)
		{
			UpdateMonitor();
		}

		private void OnVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			// listen for connection changes
			if (sender == (object) variable)
			{
				if (property == VariableProperty.Connection)
				{
					// When the bound variable moves to a new connection, status events from that
					// connection are hooked here; the read monitor is registered again on it.
					Connection c = obj as Connection;
					monitoring = false;
					if (c != null)
						c.ConnectionEvent += new ConnectionEventHandler(OnConnectionEvent);
					UpdateMonitorStatus();
				}
			}		
			// Any property change on any bound variable, not only a connection change, redraws the
			// text.
			UpdateMonitor();
		}	
		private void OnConnectionEvent(Connection dc, ConnectionEventID e, object obj)
		{
			// Only status events lead to a new registration pass.
			if (e == ConnectionEventID.Status)
				UpdateMonitorStatus();
		}	

		/// <summary>
		/// Update Monitor
		/// </summary>
		private void UpdateMonitor()
		{
			// Builds the text in stages: raw value into d, then scale, then offset, then format.
			// Several cases set the text and return early.
			double d = 0;
			Utility u = new Utility();

			// make sure trigger variable is ready first
			if (updatePage) 
				triggerVariable.OnLoad(this);
			monitor.ForeColor = textColor;
			
			// nothing to display
			if (variable == null)
			{
				monitor.Text = "";
				return;
			}

			// get stuff
			if (variable.VarType == VarType.STRING)
			{
				// STRING variables are shown as they are, with no scale, offset or format.
				monitor.Text = variable.GetString();
				return;
			}
			else if (variable.VarType == VarType.BLOB)
			{

				
				byte[] d_all;
				byte[] d_slice = new byte[256];
				// The range is inclusive: StartIndex 4 and EndIndex 7 give ldata 4. An EndIndex
				// below StartIndex gives a blank text.
				int ldata = (int)endIndex - (int)startIndex + 1;

				if(ldata < 1)
				{
					monitor.Text = "";
					return;
				}
				d_all = variable.GetBlob();

				if(d_all == null)
				{
					// With no blob data, the previous text is left in place.
					return;
				}
					
				// Copies the selected bytes into a 256 byte buffer. A range past the end of the
				// block or longer than the buffer is cut short there.
				ldata = Math.Min(ldata, Math.Min(d_slice.Length, d_all.Length - (int)startIndex));
				// Example: a 10-byte blob with StartIndex 8 and EndIndex 11 copies only 2 bytes,
				// and slice bytes 2 and 3 stay zero.
				for (int row = 0; row < ldata; row ++)
				{
					d_slice[row] = d_all[startIndex + row];
				}
			
				// Unlisted types leave d at 0, which still passes through scale, offset and
				// format.
				switch(vartype)
				{
					case VarType.UINT32:
						// With EtherCAT set, bytes 01 02 03 04 give 0x04030201. In the other
						// order, the same bytes give 0x03040102.
						if(etherCAT)
							d = Convert.ToDouble((Convert.ToUInt32(d_slice[3]) << 24 ) + (Convert.ToUInt32(d_slice[2]) << 16 ) + (Convert.ToUInt32(d_slice[1]) << 8)    + (Convert.ToUInt32(d_slice[0])));
						else
							d = Convert.ToDouble((Convert.ToUInt32(d_slice[2]) << 24 ) + (Convert.ToUInt32(d_slice[3]) << 16 ) + (Convert.ToUInt32(d_slice[0]) << 8)    + (Convert.ToUInt32(d_slice[1])));
						break;
					case VarType.INT32:
						// The shift of the top byte reaches the sign bit, so FF FF FF FF with
						// EtherCAT set gives -1.
						if(etherCAT)
							d = Convert.ToDouble((Convert.ToInt32(d_slice[3]) << 24) + (Convert.ToInt32(d_slice[2]) << 16) + (Convert.ToInt32(d_slice[1]) << 8)    + (Convert.ToInt32(d_slice[0])));
						else
							d = Convert.ToDouble((Convert.ToInt32(d_slice[2]) << 24) + (Convert.ToInt32(d_slice[3]) << 16) + (Convert.ToInt32(d_slice[0]) << 8)    + (Convert.ToInt32(d_slice[1])));
						break;
					case VarType.UINT16:
						// EtherCAT order reads 34 12 as 0x1234; the other order reads 12 34 as
						// 0x1234.
						if(etherCAT)
							d = Convert.ToDouble(((UInt16)((Convert.ToUInt16(d_slice[1]) << 8) + Convert.ToUInt16(d_slice[0]))));
						else
							d = Convert.ToDouble(((UInt16)((Convert.ToUInt16(d_slice[0]) << 8) + Convert.ToUInt16(d_slice[1]))));
						break;
					case VarType.UINT8:
						d = Convert.ToDouble((d_slice[0]));
						break;
					case VarType.INT16:
						// The Int16 cast reads the 16-bit sum as signed, so FF FE in the
						// non-EtherCAT order gives -2.
						if(etherCAT)
							d = Convert.ToDouble(((Int16)((Convert.ToInt16(d_slice[1]) << 8) + Convert.ToInt16(d_slice[0]))));
						else
							d = Convert.ToDouble(((Int16)((Convert.ToInt16(d_slice[0]) << 8) + Convert.ToInt16(d_slice[1]))));
						break;
					case VarType.INT8:
						// The SByte cast makes 0xFF read as -1.
						d = Convert.ToDouble(((SByte)Convert.ToInt16(d_slice[0])));
						break;
					case VarType.STRING:
						string str = "";
						for(int row2 = 0; row2 < ldata; row2 ++)
						{
							// Keeps only printable ASCII from 0x20 to 0x7E and drops every other
							// byte, then returns without scale, offset or format.
							if(d_slice[row2] >= 0x20 && d_slice[row2] <= 0x7e)
							{
								str += ((char)(d_slice[row2])).ToString();
							}
						}
						monitor.Text = str;							
						return;
					default:
						break;
				}
			}

			else
			{
				// Every other variable type supplies its value directly as a double.
				d = variable.GetDouble();
			}
			// scale
			try
			{
				
				// Precedence: a bound scale variable multiplies. B1 to B4 replace d with one byte
				// of the value truncated to uint, while H1 to H4 show that byte as two hex digits
				// and stop. An X code formats the whole uint, and any other non-empty text is
				// parsed as a constant factor. Example: 0x12345678 with B3 gives 0x34 (52), and
				// with H3 it shows 34.
				if (scaleVariable != null)
				{
					d *= scaleVariable.GetDouble();
				}
				else if (scale == "B4" || scale == "H4")
				{
					uint n = (uint)d;
					n &= 0xff000000;
					n >>= 24;
					if (scale == "B4")
					{
						d = n;
					}
					else
					{
						monitor.Text = String.Format("{0:X2}", (byte) n);
						return;
					}
				}
				else if (scale == "B3" || scale == "H3")
				{
					uint n = (uint)d;
					n &= 0x00ff0000;
					n >>= 16;
					if (scale == "B3")
					{
						d = n; 
					}
					else
					{
						monitor.Text = String.Format("{0:X2}", (byte)n);
						return;
					}
				}
				else if (scale == "B2" || scale == "H2")
				{
					
					uint n = (uint)d;
					n &= 0x0000ff00;
					n >>= 8;
					if (scale == "B2")
					{
						d = n;
					}
					else
					{
						monitor.Text = String.Format("{0:X2}", (byte) n);
						return;
					}
					
				}
				else if (scale == "B1" || scale == "H1")
				{
					uint n = (uint)d;
					n &= 0x000000ff;
					if (scale == "B1")
					{
						d = n;
					}
					else
					{
						monitor.Text = String.Format("{0:X2}", (byte) n);
						return;
					}
				}
				else if (scale.StartsWith("X"))
				{
					// Format as user and return string
					uint n = (uint)d;				
					// Example: scale X8 builds {0:X8}, so 255 shows as 000000FF.
					String hexFormat = "{0:" + scale + "}";
					monitor.Text = String.Format(hexFormat, n);	
					return;
				}
				// if defined and not a variable, try a constant value
				else if (scale.Length != 0)
				{
					// If this or any earlier step in the block throws, the empty catch leaves d as
					// it stood and goes on to the offset step.
					d *= u.ToDouble(scale);
				}
			}
			catch
			{
			}
			
			// offset
			try
			{
				// The offset is added after scaling, so value 10, scale 2 and offset 5 show 25. A
				// failure here is swallowed the same way, and d is still formatted.
				if (offsetVariable != null)
				{
					d += offsetVariable.GetDouble();
				}
				else if (offset.Length != 0)
				{
					d += u.ToDouble(offset);
				}
			}
			catch
			{
			}
			
			
			// and format
			if (formatVariable != null)
			{

				// The format variable's string value is used as a .NET numeric format string, as
				// is the DisplayFormat text below; for example, F2 shows 3.14159 as 3.14.
				monitor.Text = d.ToString(formatVariable.GetString());
			}
			else if(format.Length != 0)
			{	

				monitor.Text = d.ToString(format);
				
			}
			else
			{
				// With no format, the default double text of the current culture is shown.
				monitor.Text = d.ToString();
			}
			   		      	
		}
		#endregion
		#region Context Menu

		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			// Rebuilt on every popup, so the items follow the current variable, user profile and
			// edit mode.
			monitor.ContextMenu.MenuItems.Clear();

			// show MBID during runtime if defined
			if (variable != null && (variable.IsDriveVariable))
			{

				if (application.ui.userProfile.ShowMBID)
				{
					String info;
					// A DriveId of 65535 switches this item to the EtherCAT index text instead of
					// the Modbus ID.
					if(variable.DriveId != "65535")
						info =  "Modbus ID: " + variable.DriveId;
					else
						info = "EtherCAT Index: " + variable.Index + "." + variable.SubIndex;
					
					monitor.ContextMenu.MenuItems.AddRange(
						new MenuItem[] {	
										   new MenuItem(info)});
				}

				// Left out when Index is empty or the DriveId is 65535.
				if (application.ui.userProfile.ShowCOIndex && variable.Index != "" && variable.DriveId != "65535")
				{
					String index_info = "CAN Open Index: " + variable.Index + "." + variable.SubIndex;

					monitor.ContextMenu.MenuItems.AddRange(
						new MenuItem[] {
										   new MenuItem(index_info)});
				}
			}



			// show control options
			if (application.ui.allowDesignMode || isEditMode)
			{
				// Delete and a separator appear only in edit mode; Monitor Properties appears
				// whenever design mode is allowed or editing is on.
				if (isEditMode)
					monitor.ContextMenu.MenuItems.AddRange(
						new MenuItem[] {	
										   new MenuItem("Delete Monitor", new EventHandler(OnDelete)),
										   new MenuItem("-") });
				monitor.ContextMenu.MenuItems.AddRange(
					new MenuItem[] {	new MenuItem("Monitor Properties", new EventHandler(OnProperties))});
			}
		}
		protected void OnProperties(object sender, EventArgs e)
		{
			// The dialog runs modally and is disposed once it closes.
			PageMonitorPropertiesDlg dlg = new PageMonitorPropertiesDlg(this,application);
			dlg.ShowDialog();
			dlg.Dispose();
		}

		#endregion
	}
	/// <summary>
	/// ExLabel
	/// </summary>
	public class ExMonitor: Label
	{
		public ExMonitor()
		{
			// These defaults match the DefaultValue attributes on PageMonitor's BorderStyle and
			// TextAlign.
			this.Name = "Monitor";
			BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		}
	}
}
