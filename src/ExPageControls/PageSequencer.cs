using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExForms;
using Melvanex.ExSequences;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The Sequencer monitor: shows the Status Text of the step that a sequence of a button on
	/// its page runs, and when the sequence completed or faulted.
	/// </summary>
	[Serializable]
	public class PageSequencer : PageControl
	{
		private Label label;
		private ArrayList sequences = new ArrayList();	// the sequences followed

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageSequencer()
		{
			label = new Label();
			label.Name = "Sequencer";
			label.BorderStyle = BorderStyle.Fixed3D;
			label.Size = new Size(250, 23);	// room for a step's Status Text
			label.ContextMenu = new ContextMenu();
			label.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			SetControl(label);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stops following the sequences and releases the label.
		/// </summary>
		public override void Dispose()
		{
			Unhook();
			label.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the monitor to the application and follows the sequences of its page.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			Hook();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Sequencer"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page is designed; on each change the page's sequences are followed
		/// again, as buttons may have come or gone.
		/// </summary>
		[XmlIgnore]
		public override bool IsEditMode
		{
			get { return isEditMode; }
			set
			{
				base.IsEditMode = value;
				Hook();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Follows the sequences of the buttons on the page, in containers too.
		/// </summary>
		private void Hook()
		{
			Unhook();
			PagePage page = GetPage();
			if (page != null)
				Hook(page.PageControls);
		}

		// ------------------------------------------------------------------------
		private void Hook(PageControls controls)
		{
			foreach (PageControl pc in controls)
			{
				if (pc is PageButton)
				{
					Sequence sequence = ((PageButton)pc).Sequence;
					sequence.SequenceEvent += new SequenceEventHandler(OnSequenceEvent);
					sequences.Add(sequence);
				}
				if (pc.ChildControls != null)
					Hook(pc.ChildControls);
			}
		}

		// ------------------------------------------------------------------------
		private void Unhook()
		{
			foreach (Sequence sequence in sequences)
				sequence.SequenceEvent -= new SequenceEventHandler(OnSequenceEvent);
			sequences.Clear();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the running step's Status Text, or the end of the sequence.
		/// </summary>
		private void OnSequenceEvent(Sequence sequence, SequenceNotification e, object obj)
		{
			switch (e)
			{
				case SequenceNotification.ExecutingStep:
					label.Text = ((SequenceStep)obj).Text;
					break;
				case SequenceNotification.Completed:
					label.Text = "Sequence completed";
					break;
				case SequenceNotification.Faulted:
					label.Text = "Sequence faulted: " + obj;
					break;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: Delete in design mode.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			label.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				label.ContextMenu.MenuItems.Add(new MenuItem("Delete Sequencer", new EventHandler(OnDelete)));
		}
	}
}
