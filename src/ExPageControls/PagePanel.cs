using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Melvanex.ExForms;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A page control that draws a gradient background panel; other controls can be put on it.
	/// </summary>
	[Serializable]
	public class PagePanel : PageControl
	{
		private ExPanel panel;
		private string gradientStartColor = "Control";
		private string gradientEndColor = "Control";

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PagePanel()
		{
			childControls = new PageControls();
			panel = new ExPanel();
			panel.ContextMenu = new ContextMenu();
			panel.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			SetControl(panel);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the panel and, unless it is being deleted, the controls on it.
		/// </summary>
		public override void Dispose()
		{
			if (!deleting)
				base.Dispose();
			panel.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Panel"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name at the start of the gradient.
		/// </summary>
		[DefaultValue("Control")]
		public string GradientStartColor
		{
			get { return gradientStartColor; }
			set
			{
				if (gradientStartColor != value)
				{
					gradientStartColor = value;
					panel.StartColor = ColorFromName(value);
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.StartColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name at the end of the gradient.
		/// </summary>
		[DefaultValue("Control")]
		public string GradientEndColor
		{
			get { return gradientEndColor; }
			set
			{
				if (gradientEndColor != value)
				{
					gradientEndColor = value;
					panel.EndColor = ColorFromName(value);
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.EndColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The controls on the panel.
		/// </summary>
		public PageControls PageControls
		{
			get { return childControls; }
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
		/// Passes a page load down to the controls on the panel.
		/// </summary>
		public override void OnCommandEvent(PageControl sender, PageControlCommand e, object obj)
		{
			base.OnCommandEvent(this, e, obj);
			if (e == PageControlCommand.PageLoad)
				foreach (PageControl pc in childControls)
					pc.OnCommandEvent(this, e, obj);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: Delete in design mode.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			panel.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				panel.ContextMenu.MenuItems.Add(new MenuItem("Delete Panel", new EventHandler(OnDelete)));
		}
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// The panel's drawing: a top-to-bottom gradient between two colours.
	/// </summary>
	public class ExPanel : Panel
	{
		private Color startColor = SystemColors.Control;
		private Color endColor = SystemColors.Control;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public ExPanel()
		{
			Name = "Panel";
			Size = new Size(200, 100);
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour at the top.
		/// </summary>
		public Color StartColor
		{
			get { return startColor; }
			set { startColor = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour at the bottom.
		/// </summary>
		public Color EndColor
		{
			get { return endColor; }
			set { endColor = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
				return;
			using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, startColor, endColor, LinearGradientMode.Vertical))
				e.Graphics.FillRectangle(brush, ClientRectangle);
		}
	}
}
