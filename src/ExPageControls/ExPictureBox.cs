/*
 * Shows a picture on a page: PagePictureBox wraps an ExPictureBox, loads it from the ImageFile
 * path, and reloads that image whenever the application reports a drive or page being opened or
 * closed. OnLoad subscribes to the application events and does the first load with the application
 * known, and Dispose unsubscribes before releasing the picture box and the trigger variable. The
 * right-click menu is rebuilt at each popup and offers delete and properties entries only in edit
 * or design mode.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Melvanex.ExPageControls
{
	[Serializable()]
	public class PagePictureBox : PageControl
	{
		private ExPictureBox	pictureBox;
		private string			imageFile = "";
		private Melvanex.ExSequences.TriggerVariable triggerVariable;
		#region Control Methods
		public PagePictureBox()
		{
			triggerVariable = new Melvanex.ExSequences.TriggerVariable();
			childControls	= new PageControls();

			pictureBox					= new ExPictureBox();
			pictureBox.ContextMenu		= new ContextMenu();
			pictureBox.ContextMenu.Popup += new EventHandler(this.OnContextMenuPopup);

			// SetControl hands the picture box to the base class; OnLoad later loads the image
			// again once the application is known, which the "~" prefix needs.
			SetControl(pictureBox);
		}
		
		public override void Dispose()
		{
			// The handler is attached only in OnLoad, so a control that was never loaded has no
			// application and nothing to detach.
			if (application != null)
				application.ui.AppEvent -= new Melvanex.ExForms.ApplicationEventHandler(OnApplicationEvent);
			pictureBox.Dispose();
			triggerVariable.Dispose();
		}
		
		public override void OnLoad(Melvanex.ExForms.ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new Melvanex.ExForms.ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			UpdatePictureBox();
		}

		#endregion
		#region PageControl Properties
		[XmlIgnore] 
		public override string	TypeName  {  get { return "PictureBox"; } }
		#endregion
		#region Properties
		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get { return pictureBox.BorderStyle;  }
			set
			{
				if(pictureBox.BorderStyle != value)
				{
					pictureBox.BorderStyle = value;
					OnPropertyChanged(this, PageControlProperty.BorderStyle, (object)value, true);
				}
			}
		}

		public PictureBoxSizeMode SizeMode
		{
			get { return pictureBox.SizeMode;  }
			set
			{
				if(pictureBox.SizeMode != value)
				{
					pictureBox.SizeMode = value;
					OnPropertyChanged(this, PageControlProperty.Size, (object)value, true);				
				}
			}
		}

		public string ImageFile
		{
			get { return imageFile; }
			set
			{
				if(imageFile != value)
				{
					imageFile = value;
					// Reloads at once, so a new path replaces the shown image; a path that cannot
					// be loaded leaves the old image visible.
					UpdatePictureBox();
					if(updatePage)
						OnPropertyChanged(this, PageControlProperty.Text, (object)value, true);
				}
			}
		}

		public Melvanex.ExSequences.TriggerVariable TriggerVariable
		{
			get { return triggerVariable; }
			set { triggerVariable = value; OnPropertyChanged(this, PageControlProperty.TriggerVariable, (object)value, true); }
		}

		[XmlIgnore]
		public bool UpdatePage
		{
			get { return updatePage; }
			set { updatePage = value; }
		}

		#endregion
		#region UI Event / Connection Event Handlers
		/// <summary>
		/// Only the four open/close events reload the image; the object argument is not looked at.
		/// </summary>
		private void OnApplicationEvent(Melvanex.ExForms.ApplicationEvent appEvent, object obj)
		{
			switch(appEvent)
			{
				case Melvanex.ExForms.ApplicationEvent.OpenedDrive:	 
				case Melvanex.ExForms.ApplicationEvent.OpenedPage:	
				case Melvanex.ExForms.ApplicationEvent.ClosedDrive:
				case Melvanex.ExForms.ApplicationEvent.ClosedPage:
					UpdatePictureBox();
					break;
				default:
					return;
			}
		}
	
		#endregion
		#region Protected Context Menu Methods
		
		protected void OnContextMenuPopup(Object sender, EventArgs e)
		{
			pictureBox.ContextMenu.MenuItems.Clear();

			// Outside edit mode and without design mode the menu stays empty; the delete entry and
			// its separator appear only in edit mode.
			if(application.ui.allowDesignMode || isEditMode)
			{			
				if(isEditMode)
				{
					pictureBox.ContextMenu.MenuItems.AddRange(new MenuItem[] {
																  new MenuItem("Delete PictureBox", new EventHandler(this.OnDelete)),
																  new MenuItem("-")});
				}
				pictureBox.ContextMenu.MenuItems.Add(new MenuItem("PictureBox Properties", new EventHandler(this.OnProperties)));
			}
		}
		
		/// <summary>
		/// Saves the current image as BMP into memory and writes its bytes as uppercase hex, two
		/// characters per byte (0x0A gives "a", padded to "0a", then upper-cased to "0A"), to
		/// bmpHexStuff.bin in the current working directory, replacing any earlier content.
		/// </summary>
		private void OnCreateHexString(Object sender, EventArgs e)
		{
			Bitmap bm = (Bitmap)pictureBox.Image;
			byte[] byteArray = null;
			using (MemoryStream ms = new MemoryStream())
			{
				bm.Save(ms, ImageFormat.Bmp);
				ms.Seek(0, System.IO.SeekOrigin.Begin);
				byteArray = ms.ToArray();
			}

			string hexString = "";

			foreach (byte b in byteArray)
			{
				hexString += b.ToString("x").PadLeft(2, '0');
			}

			hexString = hexString.ToUpper();

			using (StreamWriter SW=new StreamWriter("bmpHexStuff.bin")) 
			{
				SW.Write(hexString);
			}
		}
		#endregion
		#region Private Methods
		private void UpdatePictureBox()
		{
			// When page updates are on, the trigger variable is reloaded before the image.
			string filename = "";
			if(updatePage)
				triggerVariable.OnLoad(this);

			// Names beginning with "~" are resolved relative to the program's directory; others are
			// used as they are.
			if(imageFile.StartsWith("~") && application != null)
				filename = application.ui.ExeDirectory + imageFile.Substring(1);
			else
				filename = imageFile;

			// An empty or missing path makes the Bitmap constructor throw; the exception is
			// swallowed, so the previous image stays.
			try
			{
				pictureBox.Image = new Bitmap(filename, true);
			}
			catch
			{}
		}
		#endregion
		#region Public Methods
		public void OnProperties(Object sender, System.EventArgs e)
		{	
			PagePictureBoxPropertiesDlg dlg = new PagePictureBoxPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}

		#endregion
	}

	public class ExPictureBox : System.Windows.Forms.PictureBox
	{
		public ExPictureBox()
		{
			this.Name			= "PictureBox";
			BorderStyle			= BorderStyle.Fixed3D;
			CausesValidation	= true;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground (e);
		}
		
		/// <summary>
		/// Invalidate repaints the whole control after a resize so scaled size modes redraw the
		/// image at the new size.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			Invalidate();
		}

	}
}
