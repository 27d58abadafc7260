/*
 * Checks trigger patterns, their actions on page controls, their editing dialogs, and sequences of
 * steps, on small in-memory applications and, for drive variables, on a drive session from
 * DriveMenuTests. A pattern compares a variable with operands, optionally joined by And or Or to a
 * second condition. When the condition holds, the pattern runs its actions on the control it was
 * loaded with. Controls are loaded into the application before their trigger variable is loaded
 * with the control. Sequences run on later message-loop turns, so tests pump messages while
 * waiting for them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.BelteTia;
using Melvanex.ExForms;
using Melvanex.ExPageControls;
using Melvanex.ExSequences;
using Melvanex.ExVariables;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// Trigger patterns and their actions on page controls, their editor, and sequences.
	/// </summary>
	public class TriggersTests
	{
		/// <summary>
		/// An application holding the INT32 variables Application.X, Y, A1, A2 and Z.
		/// </summary>
		private static ExApplication App()
		{
			// All five variables keep their default value, which reads as "0" further on.
			ExApplication app = new ExApplication ();
			app.OnLoad ( new Tritex () );
			foreach ( string name in new[] { "X", "Y", "A1", "A2", "Z" } )
			{
				Variable v = new Variable ();
				v.Name = name;
				v.VarType = VarType.INT32;
				app.Vcollection.Variables.Add ( v );
			}
			return app;
		}

		/// <summary>
		/// The control is loaded into the application first, and the triggers are then loaded with
		/// that control.
		/// </summary>
		private static T Loaded<T>( T control, ExApplication app, TriggerVariable triggers ) where T : PageControl
		{
			control.OnLoad ( app );
			triggers.OnLoad ( control );
			return control;
		}

		private static TriggerAction Act( TriggerAct act, string op1, string op2 = "" )
		{
			TriggerAction a = new TriggerAction ();
			a.Action = act;
			a.Op1 = op1;
			a.Op2 = op2;
			return a;
		}

		[Fact]
		public void EditedLabelTriggerSurvivesSavingAndFollowsTheVariable()
		{
			ExApplication app = App ();
			PageLabel label = new PageLabel ();
			label.OnLoad ( app );
			label.TriggerVariable.OnLoad ( label );

			// The editor builds one pattern with a colour action and a text action; btnAddAction
			// is clicked once per action, and each action's fields are filled after its click.
			using ( TriggerPatternEditorDlg dlg = new TriggerPatternEditorDlg ( label.TriggerVariable, label, null ) )
			{
				dlg.Show ();
				Application.DoEvents ();
				MainFormTests.Field<Button> ( dlg, "btnAddPattern" ).PerformClick ();
				MainFormTests.Field<ComboBox> ( dlg, "match" ).SelectedItem = TriggerMatch.V_Greater;
				MainFormTests.Field<TextBox> ( dlg, "op1" ).Text = "Application.X";
				MainFormTests.Field<TextBox> ( dlg, "op2" ).Text = "10";
				MainFormTests.Field<ComboBox> ( dlg, "andOr" ).SelectedItem = TriggerAndOr.And;
				MainFormTests.Field<Button> ( dlg, "btnAddAction" ).PerformClick ();
				MainFormTests.Field<ComboBox> ( dlg, "action" ).SelectedItem = TriggerAct.PC_ChangeColor1;
				Assert.Equal ( TriggerAction.ActionDescription ( TriggerAct.PC_ChangeColor1 ), MainFormTests.Field<Label> ( dlg, "actionDescription" ).Text );
				MainFormTests.Field<TextBox> ( dlg, "actionOp1" ).Text = "Red";
				MainFormTests.Field<Button> ( dlg, "btnAddAction" ).PerformClick ();
				MainFormTests.Field<ComboBox> ( dlg, "action" ).SelectedItem = TriggerAct.PC_ChangeText;
				MainFormTests.Field<TextBox> ( dlg, "actionOp1" ).Text = "High <*Application.X*>";

				// the And condition through TriggerAndOrDlg, answered while it is shown
				Timer answer = new Timer ();
				answer.Interval = 50;
				answer.Tick += delegate
				{
					foreach ( Form f in Application.OpenForms )
					{
						if ( f is TriggerAndOrDlg )
						{
							answer.Stop ();
							MainFormTests.Field<TextBox> ( f, "op1" ).Text = "Application.Y";
							MainFormTests.Field<TextBox> ( f, "op2" ).Text = "1";
							MainFormTests.Field<Button> ( f, "btnOK" ).PerformClick ();
							return;
						}
					}
				};
				answer.Start ();
				MainFormTests.Field<Button> ( dlg, "btnAndOr" ).PerformClick ();
				answer.Dispose ();
			}

			// saved with the label and read back
			XmlSerializer xs = new XmlSerializer ( typeof ( PageLabel ) );
			StringWriter w = new StringWriter ();
			xs.Serialize ( w, label );
			// The original's triggers are disposed, which leaves the read copy to respond to the
			// variable changes below.
			label.TriggerVariable.Dispose ();
			PageLabel read = (PageLabel)xs.Deserialize ( new StringReader ( w.ToString () ) );
			// The And operand comes back from XML, so the dialog's answer was stored in the
			// pattern.
			TriggerPattern p = (TriggerPattern)read.TriggerVariable.Items[0];
			Assert.Equal ( "Application.Y", p.AOp1 );
			Loaded ( read, app, read.TriggerVariable );

			// X = 12 fulfils the main condition X > 10.
			app.GetVariable ( "Application.X" ).SetValue ( 12 );
			Assert.NotEqual ( "Red", read.ForeColor );			// And: Y is not 1
			// With Y = 1 both conditions hold: the colour becomes Red and the text's placeholder
			// is filled with X.
			app.GetVariable ( "Application.Y" ).SetValue ( 1 );
			Assert.Equal ( "Red", read.ForeColor );
			Assert.Equal ( "High 12", read.Text );
		}

		[Fact]
		public void EachMatchRuleHoldsExactlyAtItsEdges()
		{
			ExApplication app = App ();
			TriggerPattern p = new TriggerPattern ();
			p.Op1 = "Application.X";
			// The single action disables the label, so Enabled turning false shows that the
			// pattern held.
			p.Actions.Add ( Act ( TriggerAct.PC_Disable, "" ) );
			PageLabel label = new PageLabel ();
			label.TriggerVariable.Items.Add ( p );
			Loaded ( label, app, label.TriggerVariable );
			Variable x = app.GetVariable ( "Application.X" );

			// match, op2, op3, bit pattern, value, holds
			object[][] cases = {
				new object[] { TriggerMatch.V_Equal, "10", "", false, 10, true },
				new object[] { TriggerMatch.V_Equal, "10", "", false, 11, false },
				new object[] { TriggerMatch.V_Not_Equal, "10", "", false, 10, false },
				new object[] { TriggerMatch.V_Greater, "10", "", false, 10, false },
				new object[] { TriggerMatch.V_Greater, "10", "", false, 11, true },
				new object[] { TriggerMatch.V_Less, "10", "", false, 10, false },
				new object[] { TriggerMatch.V_Range, "10", "20", false, 10, true },
				new object[] { TriggerMatch.V_Range, "10", "20", false, 20, true },
				new object[] { TriggerMatch.V_Range, "10", "20", false, 21, false },
				new object[] { TriggerMatch.V_Range, "10", "20", false, 9, false },
				new object[] { TriggerMatch.V_Equal, "0x6", "", true, 7, true },
				new object[] { TriggerMatch.V_Equal, "0x6", "", true, 5, false },
				new object[] { TriggerMatch.V_Not_Equal, "6", "", true, 5, true },
				new object[] { TriggerMatch.V_Greater, "Application.Z", "", false, 4, true },	// Z is 0
			};
			// With BitPattern, Equal checks that every bit of Op2 is set (7 AND 6 = 6 holds, 5 AND
			// 6 = 4 fails), and Not_Equal 6 holds for 5.
			foreach ( object[] c in cases )
			{
				// Before each case X is set to -1000 and the label is re-enabled, so whatever
				// -1000 triggered is undone and only the case's own value decides.
				p.Match = (TriggerMatch)c[0];
				p.Op2 = (string)c[1];
				p.Op3 = (string)c[2];
				p.BitPattern = (bool)c[3];
				x.SetValue ( -1000 );
				label.Enabled = true;
				x.SetValue ( (int)c[4] );
				// On failure the message lists the case's fields.
				Assert.True ( (bool)c[5] == !label.Enabled, string.Join ( " ", c ) );
			}

			// "*" stands for the instances 1 to Op4: A2 holds
			p.Op1 = "Application.A*";
			p.Op4 = "2";
			p.Match = TriggerMatch.V_Equal;
			p.Op2 = "10";
			// OnLoad is called again after the operands change, which binds the pattern to the new
			// variables.
			label.TriggerVariable.OnLoad ( label );
			label.Enabled = true;
			app.GetVariable ( "Application.A2" ).SetValue ( 10 );
			Assert.False ( label.Enabled );

			// Or: the main condition fails, the second holds
			p.AndOr = TriggerAndOr.Or;
			p.AOp1 = "Application.Y";
			p.AOp2 = "1";
			label.TriggerVariable.OnLoad ( label );
			// A2 = 3 makes the main condition fail, so Y = 1 alone disables the label.
			app.GetVariable ( "Application.A2" ).SetValue ( 3 );
			label.Enabled = true;
			app.GetVariable ( "Application.Y" ).SetValue ( 1 );
			Assert.False ( label.Enabled );
		}

		[Fact]
		public void ChangeToRunsOnlyWhenTheValueBecomesOp2()
		{
			ExApplication app = App ();
			Variable x = app.GetVariable ( "Application.X" );
			x.SetValue ( 5 );
			TriggerPattern p = new TriggerPattern ();
			p.Op1 = "Application.X";
			p.Match = TriggerMatch.V_ChangeTo;
			p.Op2 = "5";
			p.Actions.Add ( Act ( TriggerAct.PC_Disable, "" ) );
			PageLabel label = new PageLabel ();
			label.TriggerVariable.Items.Add ( p );
			Loaded ( label, app, label.TriggerVariable );
			Assert.True ( label.Enabled );		// already 5 when bound: no change

			// Going to 6 and back to 5 is a change to Op2, which disables the label.
			x.SetValue ( 6 );
			x.SetValue ( 5 );
			Assert.False ( label.Enabled );
			label.Enabled = true;
			p.UpdateATriggerStatus ();			// a refresh without a change
			p.UpdateTriggerStatus ();
			Assert.True ( label.Enabled );
		}

		[Fact]
		public void ActionsEnableAndWriteThroughTheirControl()
		{
			ExApplication app = App ();
			// Y starts at 1 so that the OR action and the copy to Z have a known starting value.
			app.GetVariable ( "Application.Y" ).SetValue ( 1 );
			TriggerPattern p = new TriggerPattern ();
			p.Op1 = "Application.X";
			p.Match = TriggerMatch.V_Equal;
			p.Op2 = "1";
			// Actions run in list order: enable, then Y | 4, then copy Y to Z.
			p.Actions.Add ( Act ( TriggerAct.PC_Enable, "" ) );
			p.Actions.Add ( Act ( TriggerAct.PC_Change_Variable_Value, "Application.Y", "|4" ) );
			p.Actions.Add ( Act ( TriggerAct.PC_Change_Variable_Value, "Application.Z", "Application.Y" ) );
			PageCheckBox box = new PageCheckBox ();
			TriggerVariable triggers = new TriggerVariable ();
			triggers.Items.Add ( p );
			Loaded ( box, app, triggers );
			// The box is disabled after loading so that the PC_Enable action can be seen.
			box.Enabled = false;

			app.GetVariable ( "Application.X" ).SetValue ( 1 );
			Assert.True ( box.Enabled );
			// Y was 1, and "|4" gives 1 | 4 = 5; Z copies Y after that and is also 5.
			Assert.Equal ( "5", app.GetVariable ( "Application.Y" ).GetString () );
			Assert.Equal ( "5", app.GetVariable ( "Application.Z" ).GetString () );

			// A value written through an edit box, spin box or meter that is bound to no variable
			// goes nowhere.
			foreach ( PageControl unbound in new PageControl[] { new PageEditBox (), new PageSpinBox (), new PageMeter () } )
			{
				// Each unbound control only has to execute the write without throwing; no
				// assertion follows.
				unbound.OnLoad ( app );
				TriggerAction write = Act ( TriggerAct.PC_ChangeVariableValue, "7" );
				write.OnLoad ( unbound );
				write.Execute ();
			}

			// Disabling a radio button refreshes it without running its triggers over again.
			TriggerPattern off = new TriggerPattern () { Op1 = "Application.A1", Match = TriggerMatch.V_Equal, Op2 = "1" };
			off.Actions.Add ( Act ( TriggerAct.PC_Disable, "" ) );
			PageRadioButton radio = new PageRadioButton ();
			radio.TriggerVariable.Items.Add ( off );
			radio.OnLoad ( app );
			app.GetVariable ( "Application.A1" ).SetValue ( 1 );
			Assert.False ( radio.Enabled );
		}

		[Fact]
		public void TriggerLoadedBeforeItsDriveIsBoundFollowsTheDrive()
		{
			using ( DriveMenuTests drive = new DriveMenuTests () )
			{
				drive.StartStandIn ( "" );
				drive.OpenSample ();
				TriggerPattern p = new TriggerPattern ();
				p.Op1 = "Drive.Status.Velocity";
				p.Match = TriggerMatch.V_Greater;
				p.Op2 = "40";
				p.Monitor = true;
				p.Actions.Add ( Act ( TriggerAct.PC_ChangeColor1, "Red" ) );
				PageLabel label = new PageLabel ();
				label.TriggerVariable.Items.Add ( p );
				// The pattern is loaded before ScanDrives binds the drive, and must still pick up
				// the drive's variable afterwards.
				Loaded ( label, drive.ui.application, label.TriggerVariable );

				drive.Execute ( NetworkAction.ScanDrives, null );
				// The command's answer is checked first, then the label is polled for up to 5000
				// ms.
				Assert.Equal ( "ok", drive.Command ( "set 10 41" ) );
				Assert.True ( DriveMenuTests.WaitFor ( () => label.ForeColor == "Red", 5000 ) );
			}
		}

		private static SequenceStep Step( StepAction action, string op1, string op2 = "" )
		{
			SequenceStep s = new SequenceStep ();
			s.Action = action;
			s.Op1 = op1;
			s.Op2 = op2;
			return s;
		}

		[Fact]
		public void SequenceRunsItsStepsInOrderAndStopsOnAFailingWait()
		{
			ExApplication app = App ();
			PageButton button = new PageButton ();
			button.OnLoad ( app );
			Sequence seq = button.Sequence;
			seq.OnLoad ( button );
			seq.Add ( Step ( StepAction.SetVariable, "Application.X", "7" ) );
			seq.Add ( Step ( StepAction.WaitCondition, "Application.X=7", "1000" ) );
			seq.Add ( Step ( StepAction.WaitTime, "100" ) );
			seq.Add ( Step ( StepAction.SetVariable, "Application.Y", "Application.X" ) );
			seq.Add ( Step ( StepAction.WaitCondition, "Application.Y>7", "200" ) );
			seq.Add ( Step ( StepAction.SetVariable, "Application.Z", "1" ) );
			List<string> seen = new List<string> ();
			// Executing-step events are recorded by their Op1, and other events by name.
			seq.SequenceEvent += ( s, e, obj ) => seen.Add ( e == SequenceNotification.ExecutingStep ? ( (SequenceStep)obj ).Op1 : e.ToString () );

			DateTime started = DateTime.Now;
			seq.StartSequence ();
			Assert.Equal ( SequenceStatus.Executing, seq.Status );
			// StartSequence returns at once with the first step still pending.
			Assert.Equal ( "0", app.GetVariable ( "Application.X" ).GetString () );	// runs on later ticks
			// Messages are pumped for at most five seconds while the sequence runs.
			while ( seq.Status == SequenceStatus.Executing && DateTime.Now - started < TimeSpan.FromSeconds ( 5 ) )
				Application.DoEvents ();

			// Y = X copies 7, so Y > 7 never holds and its 200 ms wait ends in a fault; the last
			// step, which sets Z, never runs.
			Assert.Equal ( SequenceStatus.Faulted, seq.Status );
			// 100 ms from the timed wait plus 200 ms from the failing wait give at least 300 ms.
			Assert.True ( DateTime.Now - started >= TimeSpan.FromMilliseconds ( 300 ) );
			Assert.Equal ( "7", app.GetVariable ( "Application.Y" ).GetString () );
			Assert.Equal ( "0", app.GetVariable ( "Application.Z" ).GetString () );
			Assert.Equal ( new[] { "Started", "Application.X", "Application.X=7", "100", "Application.Y", "Application.Y>7", "Faulted" }, seen );
		}

		[Fact]
		public void WaitConditionReadsItsDriveVariableUntilItHolds()
		{
			using ( DriveMenuTests drive = new DriveMenuTests () )
			{
				drive.ScanSample ( "" );
				PageButton button = new PageButton ();
				button.OnLoad ( drive.ui.application );
				Sequence seq = button.Sequence;
				// The wait allows 10000 ms, and setting the velocity to 61 makes the condition
				// hold.
				seq.Add ( Step ( StepAction.WaitCondition, "Drive.Status.Velocity>60", "10000" ) );
				seq.StartSequence ();
				Assert.Equal ( "ok", drive.Command ( "set 10 61" ) );
				Assert.True ( DriveMenuTests.WaitFor ( () => seq.Status != SequenceStatus.Executing, 12000 ) );
				// Ending Inactive rather than Faulted shows that the condition held before the
				// timeout.
				Assert.Equal ( SequenceStatus.Inactive, seq.Status );
			}
		}

		[Fact]
		public void EditorsKeepTheirOwnSelectionAndMatch()
		{
			Sequence seq = new Sequence ();
			seq.Add ( Step ( StepAction.SetVariable, "Application.X", "1" ) );
			seq.Add ( Step ( StepAction.WaitTime, "10" ) );
			using ( SequenceEditorDlg dlg = new SequenceEditorDlg ( seq, null ) )
			{
				dlg.Show ();
				Application.DoEvents ();
				ListView list = MainFormTests.Field<ListView> ( dlg, "stepList" );
				// Selecting item 1 and then item 0 leaves the description on the first step's
				// SetVariable action.
				list.Items[1].Selected = true;
				list.Items[0].Selected = true;
				Assert.Equal ( SequenceStep.ActionDescription ( StepAction.SetVariable ), MainFormTests.Field<Label> ( dlg, "actionDescription" ).Text );
			}

			using ( TriggerPatternEditorDlg editor = new TriggerPatternEditorDlg () )
			using ( TriggerAndOrDlg dlg = new TriggerAndOrDlg ( editor, null ) )
			{
				// The editor's match is ChangeTo before the And/Or dialog opens; after OK it is
				// expected to be V_Equal.
				editor.tMatch = TriggerMatch.V_ChangeTo;
				dlg.Show ();
				Application.DoEvents ();
				MainFormTests.Field<Button> ( dlg, "btnOK" ).PerformClick ();
				Assert.Equal ( TriggerMatch.V_Equal, editor.tMatch );
			}
		}
	}
}
