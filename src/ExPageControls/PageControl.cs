using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExForms;

namespace Melvanex.ExPageControls
{
    /// <summary>
    /// STOP is member 0, so an unset ScopeMode reads as STOP.
    /// </summary>
    public enum ScopeMode
    {
        STOP,
        NORMAL,
        AUTO,
        SINGLE,
    }

    /// <summary>
    /// Tabbed is 0 and is the value of an unset HostMode.
    /// </summary>
    public enum HostMode
    {
        Tabbed,
        Floating,
        DockedLeft,
        DockedRight,
        DockedTop,
        DockedBottom,
        FreeFloating,
    }

    /// <summary>
    /// Commands passed down a page's controls; handlers receive the payload as an untyped value.
    /// </summary>
    public enum PageControlCommand
    {
        Write,
        PageLoad,
        ResyncTabOrder
    }

    /// <summary>
    /// Member values are implicit positions from 0, so inserting or reordering members renumbers
    /// every later one, including END.
    /// </summary>
    public enum PageControlProperty
    {
        IsModified, FileName, ControlAdded, ControlRemoved, IsEditMode, IsVisible, IsTabVisible, IsEnabled, IsDetailMode, Name,
        Description, ToolTip, IsDetail, IsListable, GroupOrder, Location, Size, Anchor, Text, Title, Font, BackColor, ForeColor,
        BorderStyle, IsVariableText, IsVariableTitle, Variable, AutoUpdate, Refreshable, FastRefresh, ModifiedColor, ReadOnly,
        DisplayScale, DisplayFormat, Scale, Offset, DropDownStyle, CheckAlign, Pattern, AutoUpdateBit, Mask, Appearance,
        ContentAlignment, AutoCheck, TextAlign, FlatStyle, Minimum, Maximum, Nsegments, TickStyle, TicksPerSegment, VariableList,
        MatchAnyBit, ShowUnmatchedValues, Horizontal, GradientMode, StartColor, EndColor, Centered, OnColor, OffColor, Blink,
        Delay, Circular, Solid, Gradient, AutoScroll, IsApplicationPage, Designer, FloatLocation, FloatSize, DockSize, FormBorderStyle,
        ShowTitleBar, MinimizeBox, MaximizeBox, StartPosition, HostMode, ActionStep, Alignment, Multiline, ShowToolBar, ShowStatusBar,
        ShowGrid, ShowLegend, InitialMode, InitialVariable, DataBufferSize, Timebase, TriggerChannel, TriggerVariable, TriggerName,
        TriggerScaleName, TriggerLevel, FallingEdge, TraceLineWidth, GridLineWidth, TitleColor, TitleBackgroundColor, PlotBackgroundColor,
        GridColor, LegendColor, GridOpacity, LegendOpacity, ChannelName, ChannelVscale, ChannelVoffset, ChannelVariable,
        ChannelScale, Vscale, Voffset, Hide, DisplayValue, Color, Variable1, Variable2, Variable3, Variable4, Color1, Color2,
        Color3, Color4, ScaleCount, IsVariables, IsName, AutoScaling, HighSpeed, SampleRate, TimeBase, Validation,
        IsGroupList, IsDescription, ArrayVariable, IsRestricted, DisplayName, MaxCount, Increment,
        /// <summary>
        /// END stays last; add new properties above it.
        /// </summary>
        END
    }

    public delegate void PageControlCommandEventHandler(PageControl sender, PageControlCommand command, object value);
    public delegate void PageControlPropertyChangedEventHandler(PageControl sender, PageControlProperty property,
        object newValue, bool isXmlProperty);

	/// <summary>
	/// Base of every page element: it holds the hosted Windows Forms control, the common layout
	/// and text properties, and the flags that the page sets (visible, tab visible, edit mode).
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(PageButton)), XmlInclude(typeof(PageCheckBox)), XmlInclude(typeof(PageEditBar)),
	 XmlInclude(typeof(PageEditBox)), XmlInclude(typeof(PageEnumMonitor)), XmlInclude(typeof(PageGroupBox)),
	 XmlInclude(typeof(PageLabel)), XmlInclude(typeof(PageLed)), XmlInclude(typeof(PageMeter)),
	 XmlInclude(typeof(PageMonitor)), XmlInclude(typeof(PagePanel)), XmlInclude(typeof(PagePictureBox)),
	 XmlInclude(typeof(PageRadioButton)), XmlInclude(typeof(PageScope)), XmlInclude(typeof(PageSelectBox)),
	 XmlInclude(typeof(PageSpinBox)), XmlInclude(typeof(PageTabControl)), XmlInclude(typeof(PageTabPage)),
	 XmlInclude(typeof(PageTranView)), XmlInclude(typeof(PageTreeView)), XmlInclude(typeof(PageTreeView2)),
	 XmlInclude(typeof(PageSequencer))]
	public abstract class PageControl : IDisposable
	{
		/// <summary>
		/// The application this element was loaded into; null until OnLoad.
		/// </summary>
		[XmlIgnore]
		public ExApplication application;
		protected bool isVisible = false;
		protected bool isTabVisible = true;
		protected bool isEnabled = true;
		protected bool isEditMode = false;
		protected bool updatePage = true;
		protected bool deleting = false;
		protected PageControls childControls;
		protected Control control;
		protected string toolTip = "";
		private string name = "";
		private string description = "";
		private bool isDetail = false;
		private string backColor = "Control";
		private string foreColor = "ControlText";

		/// <summary>
		/// Raised when a property changes; the hosts and the page listen to it.
		/// </summary>
		public event PageControlPropertyChangedEventHandler PropertyChanged;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Creates an element with no hosted control; subclasses call SetControl.
		/// </summary>
		public PageControl()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the element.
		/// </summary>
		public virtual void Dispose()
		{
			if (childControls != null)
				foreach (PageControl pc in childControls)
					pc.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the element to the application it is shown in.
		/// </summary>
		public virtual void OnLoad(ExApplication application)
		{
			this.application = application;
			if (childControls != null)
				foreach (PageControl pc in childControls)
				{
					// Read from a page file, a child is not yet on its container's control.
					if (pc.control.Parent != control)
						control.Controls.Add(pc.control);
					pc.OnLoad(application);
				}
			SetToolTip();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Handles a command passed down the page.
		/// </summary>
		public virtual void OnCommandEvent(PageControl sender, PageControlCommand e, object obj)
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The kind of element, e.g. "Monitor".
		/// </summary>
		[XmlIgnore]
		public abstract string TypeName { get; }

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page holding the element is shown.
		/// </summary>
		[XmlIgnore]
		public virtual bool IsVisible
		{
			get { return isVisible; }
			set
			{
				isVisible = value;
				if (childControls != null)
					foreach (PageControl pc in childControls)
						pc.IsVisible = value;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// False while the element sits on a tab page that is not selected.
		/// </summary>
		[XmlIgnore]
		public virtual bool IsTabVisible
		{
			get { return isTabVisible; }
			set
			{
				isTabVisible = value;
				if (childControls != null)
					foreach (PageControl pc in childControls)
						pc.IsTabVisible = value;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// False while the element's variable cannot be used.
		/// </summary>
		[XmlIgnore]
		public bool IsEnabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				// In edit mode the control stays enabled so that its menu still opens.
				if (control != null)
					control.Enabled = isEnabled || isEditMode;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page is being designed.
		/// </summary>
		[XmlIgnore]
		public virtual bool IsEditMode
		{
			get { return isEditMode; }
			set
			{
				if (isEditMode != value)
				{
					isEditMode = value;
					if (control != null && !isEnabled)
						control.Enabled = isEditMode;
					if (childControls != null)
						foreach (PageControl pc in childControls)
							pc.IsEditMode = value;
					OnPropertyChanged(this, PageControlProperty.IsEditMode, value, false);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The internal name that identifies the element in the page file.
		/// </summary>
		public string Name
		{
			get { return name; }
			set
			{
				if (name != value)
				{
					name = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.Name, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A description of the element.
		/// </summary>
		public string Description
		{
			get { return description; }
			set
			{
				if (description != value)
				{
					description = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.Description, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown when the mouse hovers over the element.
		/// </summary>
		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				if (toolTip != value)
				{
					toolTip = value;
					SetToolTip();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.ToolTip, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True for an element shown only in the page's detail mode.
		/// </summary>
		public bool IsDetail
		{
			get { return isDetail; }
			set
			{
				if (isDetail != value)
				{
					isDetail = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.IsDetail, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The position of the hosted control.
		/// </summary>
		public Point Location
		{
			get { return control == null ? Point.Empty : control.Location; }
			set
			{
				if (control != null && control.Location != value)
				{
					control.Location = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.Location, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The size of the hosted control.
		/// </summary>
		public Size Size
		{
			get { return control == null ? Size.Empty : control.Size; }
			set
			{
				if (control != null && control.Size != value)
				{
					control.Size = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.Size, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The font of the hosted control.
		/// </summary>
		[XmlIgnore]
		public Font Font
		{
			get { return control == null ? null : control.Font; }
			set
			{
				if (control != null && value != null && !control.Font.Equals(value))
				{
					control.Font = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.Font, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The font as the page file keeps it (e.g. "Arial, 9.75pt, style=Bold").
		/// </summary>
		[XmlElement("Font"), Browsable(false)]
		public string FontText
		{
			get { return Font == null ? null : TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(Font); }
			set { if (!string.IsNullOrEmpty(value)) Font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The anchoring of the hosted control.
		/// </summary>
		public AnchorStyles Anchor
		{
			get { return control == null ? AnchorStyles.Top | AnchorStyles.Left : control.Anchor; }
			set
			{
				if (control != null && control.Anchor != value)
				{
					control.Anchor = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.Anchor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The background colour name (a Color.Name).
		/// </summary>
		public string BackColor
		{
			get { return backColor; }
			set
			{
				if (backColor != value)
				{
					backColor = value;
					if (control != null) control.BackColor = ColorFromName(value);
					if (updatePage) OnPropertyChanged(this, PageControlProperty.BackColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text colour name (a Color.Name).
		/// </summary>
		public virtual string ForeColor
		{
			get { return foreColor; }
			set
			{
				if (foreColor != value)
				{
					foreColor = value;
					if (control != null) control.ForeColor = ColorFromName(value);
					if (updatePage) OnPropertyChanged(this, PageControlProperty.ForeColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The elements held by a container (group box children, tab pages).
		/// </summary>
		[XmlIgnore]
		public PageControls ChildControls
		{
			get { return childControls; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The hosted Windows Forms control.
		/// </summary>
		[XmlIgnore]
		public Control Control
		{
			get { return control; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The page that holds the element.
		/// </summary>
		[XmlIgnore]
		public PagePage Page
		{
			get { return GetPage(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Registers the hosted control.
		/// </summary>
		protected void SetControl(Control c)
		{
			control = c;
			control.Tag = this;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the tool tip on the hosted control.
		/// </summary>
		protected virtual void SetToolTip()
		{
			PagePage page = GetPage();
			if (page != null && page != this)
				page.ToolTipControl.SetToolTip(control, toolTip);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Finds the page that holds the element, or null.
		/// </summary>
		public PagePage GetPage()
		{
			for (Control c = control; c != null; c = c.Parent)
				if (c.Tag is PagePage)
					return (PagePage)c.Tag;
			return null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Raises PropertyChanged.
		/// </summary>
		protected virtual void OnPropertyChanged(PageControl sender, PageControlProperty property, object newValue, bool isXmlProperty)
		{
			if (PropertyChanged != null) PropertyChanged(sender, property, newValue, isXmlProperty);
			// A page being read from its file (no application yet) is not modified.
			if (isXmlProperty && updatePage && application != null && property != PageControlProperty.IsModified
				&& property != PageControlProperty.FileName)
			{
				PagePage page = GetPage();
				if (page != null)
					page.IsModified = true;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The "Delete" menu item: removes the element from its page.
		/// </summary>
		protected void OnDelete(object sender, EventArgs e)
		{
			if (!isEditMode)
				return;
			PagePage page = GetPage();
			Control parent = control.Parent;
			if (parent != null)
			{
				if (parent.Tag is PageControl && ((PageControl)parent.Tag).childControls != null)
					((PageControl)parent.Tag).childControls.Remove(this);
				parent.Controls.Remove(control);
			}
			// While deleting, the containers leave their children to this method.
			deleting = true;
			if (childControls != null)
			{
				foreach (PageControl pc in childControls)
					pc.Dispose();
				childControls.Clear();
			}
			Dispose();
			if (page != null)
				page.OnPropertyChanged(page, PageControlProperty.ControlRemoved, this, true);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown when the element is a list item (the design "Control" list): its name.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Turns a Color.Name (known, system or hex ARGB name) back into a Color.
		/// </summary>
		public static Color ColorFromName(string name)
		{
			if (string.IsNullOrEmpty(name))
				return Color.Empty;
			Color c = Color.FromName(name);
			int argb;
			if (!c.IsKnownColor && int.TryParse(name, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
				return Color.FromArgb(argb);
			return c;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the text is a variable or structure identifier.
		/// </summary>
		public static bool IsVariableIdString(string text)
		{
			if (text == null || text.IndexOf(' ') >= 0)
				return false;
			return text.StartsWith("Application.") || text.StartsWith("Drive.") || text.StartsWith("Page.");
		}
	}
}
