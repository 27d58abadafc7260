using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;
using Melvanex.ExSequences;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A page control that runs its sequence of steps when clicked.
	/// </summary>
	[Serializable]
	public class PageButton : PageControl
	{
		private Button button;
		private Variable textVariable;
		private string text = "";
		private Sequence sequence = new Sequence();
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageButton()
		{
			button = new Button();
			button.Name = "Button";
			button.ContextMenu = new ContextMenu();
			button.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			SetControl(button);
			control.Click += delegate { if (!IsEditMode) sequence.StartSequence(); };
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stops the sequence and releases the button.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetTextVariable(null);
			button.Dispose();
			sequence.Dispose();
			triggerVariable.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the button, its sequence and its triggers to the application.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			sequence.OnLoad(this);
			triggerVariable.OnLoad(this);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			if (textVariable == null)
				SetTextVariable(application.GetVariable(text));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Button"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The caption, or a variable's design name whose display name is shown.
		/// </summary>
		[DefaultValue("")]
		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Text, value, true);
					SetTextVariable(application == null ? null : application.GetVariable(text));
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The flat style of the button.
		/// </summary>
		[DefaultValue(FlatStyle.Standard)]
		public FlatStyle FlatStyle
		{
			get { return button.FlatStyle; }
			set
			{
				if (button.FlatStyle != value)
				{
					button.FlatStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.FlatStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The alignment of the caption.
		/// </summary>
		[DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment TextAlign
		{
			get { return button.TextAlign; }
			set
			{
				if (button.TextAlign != value)
				{
					button.TextAlign = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TextAlign, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Whether the hosted control takes input; set by trigger actions.
		/// </summary>
		[XmlIgnore]
		public bool Enabled
		{
			get { return control.Enabled; }
			set { control.Enabled = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Whether the hosted control is shown; set by trigger actions.
		/// </summary>
		[XmlIgnore]
		public bool Visible
		{
			get { return control.Visible; }
			set { control.Visible = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If false, property changes are not reported to the page (trigger actions clear it).
		/// </summary>
		[XmlIgnore]
		public bool UpdatePage
		{
			get { return updatePage; }
			set { updatePage = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The steps run when the button is clicked.
		/// </summary>
		public Sequence Sequence
		{
			get { return sequence; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The trigger patterns of this control.
		/// </summary>
		public TriggerVariable TriggerVariable
		{
			get { return triggerVariable; }
			set
			{
				if (triggerVariable != value)
				{
					triggerVariable = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TriggerVariable, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					if (textVariable == null)
						SetTextVariable(((IVariableOwner)obj).GetVariable(text));
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					if (textVariable != null && ((IVariableOwner)obj).HasVariable(textVariable))
						SetTextVariable(null);
					break;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the variable's display name, or the text itself when it names no variable.
		/// </summary>
		private void SetTextVariable(Variable v)
		{
			if (textVariable != null)
				textVariable.PropertyChanged -= new VariablePropertyChangedEventHandler(OnTextVariablePropertyChanged);
			textVariable = v;
			if (textVariable != null)
			{
				textVariable.PropertyChanged += new VariablePropertyChangedEventHandler(OnTextVariablePropertyChanged);
				button.Text = textVariable.DisplayName;
			}
			else
				button.Text = IsVariableIdString(text) ? "" : text;
		}

		// ------------------------------------------------------------------------
		private void OnTextVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (property == VariableProperty.DisplayName)
				button.Text = (string)obj;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: in design mode, Delete and the properties dialog.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			button.ContextMenu.MenuItems.Clear();
			if (application.ui.allowDesignMode || isEditMode)
			{
				if (isEditMode)
					button.ContextMenu.MenuItems.AddRange(new MenuItem[] {
						new MenuItem("Delete Button", new EventHandler(OnDelete)),
						new MenuItem("-") });
				button.ContextMenu.MenuItems.Add(new MenuItem("Button Properties", new EventHandler(OnProperties)));
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the button's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageButtonPropertiesDlg dlg = new PageButtonPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}
}
