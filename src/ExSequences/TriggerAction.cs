/*
 * Stores one configured operation for a page control and carries it out on demand. OnLoad keeps a
 * reference to the control and caches a ControlType tag chosen from the control's runtime class.
 * Execute switches on that tag, casts the stored reference back to the concrete class, and
 * switches again on Action. Depending on the action, it changes one property, rebinds a variable,
 * writes a variable or starts a command, reading its arguments from the Op1 and Op2 strings.
 * OnLoad therefore has to run before Execute. Each property setter raises PropertyChanged only on
 * a real change, and the static ActionDescription turns an action value into fixed display text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using Melvanex.ExVariables;
using Melvanex.ExAppEngine;
using Melvanex.ExPageControls;

namespace Melvanex.ExSequences {
    /// <summary>
    /// Trigger action types determine the action to be performed on Page Controls.
    /// </summary>
    [Serializable]
    public class TriggerAction {
        #region Members

        /// <summary>
        /// First operand, kept as text. Execute reads it as whatever the action needs: a color, a
        /// decimal number, a variable or structure name, a pattern, or display text. It starts as
        /// an empty string, which matches the DefaultValue on Op1, so XmlSerializer leaves it out
        /// of the output while it is unchanged.
        /// </summary>
        private string op1 = "";
        /// <summary>
        /// Second operand, read by fewer actions. It is the filter text for Filter and the source
        /// name or literal for Change_Variable_Value. For ChangeValue on select boxes and
        /// PageTreeView2 controls, it is a second variable binding.
        /// </summary>
        private string op2 = "";
        /// <summary>
        /// Backs the Text property, whose setter raises PropertyChanged with
        /// TriggerActionProperty.Text. The display text for ChangeText actions comes from op1, not
        /// from this field.
        /// </summary>
        private string text = "";
        /// <summary>
        /// Free-form note, exposed through Comment and reported through PropertyChanged like the
        /// other settable members.
        /// </summary>
        private string comment = "";
        /// <summary>
        /// The control this action works on, set by OnLoad. Execute casts it to the concrete class
        /// named by type, so the two fields must describe the same object.
        /// </summary>
        private PageControl pageControl;
        /// <summary>
        /// Tag chosen in OnLoad from the control's runtime class, and Execute switches on it. A tag
        /// with no branch there, such as TranView, makes every action do nothing. It has no public
        /// property, so XmlSerializer does not write it, and it is only set again when OnLoad runs.
        /// </summary>
        private ControlType type;
        /// <summary>
        /// The selected operation. PC_NoAction makes Execute return before touching the control,
        /// and any value that the control's branch does not list is ignored without an error.
        /// </summary>
        private TriggerAct action;
        /// <summary>
        /// Copied onto a PageLabel's IsVariableText when a ChangeText action runs; no other control
        /// branch reads it.
        /// </summary>
        private bool isVariableText;
        #endregion
        #region Defines
        /// <summary>
        /// Returned by ActionDescription when the action value matches none of its cases, for
        /// example an integer cast to TriggerAct that names no member.
        /// </summary>
        private const string sActionUnknown = "(unrecognized trigger action)";
        /// <summary>
        /// The strings from here down are the display texts that ActionDescription returns, one per
        /// action. They are shown as they stand, so editing one changes what users read but not
        /// what Execute does.
        /// </summary>
        private const string sNOACTION = "Take no action";
        private const string sENABLE = "Enable enables the page control.";
        private const string sDISABLE = "Disable diables the page control.";
        private const string sVISIBLE = "Makes the page control visible.";
        private const string sINVISIBLE = "Makes the page control invisible.";
        private const string sCOLOR1 = "Change the page control's primary color.";
        private const string sCOLOR2 = "Change the page control's secondary color.";
        /// <summary>
        /// Describes PC_ChangeValue. In Execute this action mostly rebinds the control to the
        /// variable named in Op1. It sets the image file for picture boxes and checks or unchecks
        /// check boxes for the plus and minus tokens.
        /// </summary>
        private const string sCVALUE = "ChangeValue changes the control value or variable.";
        private const string sCTEXT = "ChangeText changes the control display text.";
        private const string sCSELECTION = "ChangeSelection changes the values or variables for selection boxes.";
        private const string sCSCALE = "ChangeScale changes the control's variable scale.";
        private const string sCMASK = "ChangeMask changes the control's mask.";
        private const string sCPATTERN = "ChangePATTERN changes the control's pattern.";
        private const string sCFORMAT = "ChangeFormat changes the display format for the control.";
        /// <summary>
        /// Describes PC_ChangeVariableValue. In Execute it writes the variable bound to an edit
        /// box, spin box or meter, and it moves the selection of a select box.
        /// </summary>
        private const string sVARIABLEVALUE = "Change the value of the control variable.";
        private const string sGVARIABLEVALUE = "Gets the value of the control variable and puts it in variable in Op1.";
        /// <summary>
        /// Describes PC_Change_Variable_Value. In Execute, Op2 may also carry a ~ or | prefix that
        /// clears or sets bits in the target instead of replacing it.
        /// </summary>
        private const string sC_VARIABLEVALUE = "Sets the value of variable in Op1 to the value in Op2.";
        /// <summary>
        /// The digits 0 to 5 match the six Filter0 to Filter5 properties that Execute can set on a
        /// select box.
        /// </summary>
        private const string sFILTER = "Designated Filter (Op1 0-5) filters out all variables that don't contain the text in Op2.";
        private const string sCHANGEX = "Change the control location X value.";
        private const string sCHANGEY = "Change the control location Y value.";
        private const string sCHANGEWIDTH = "Change the control width value.";
        private const string sCHANGEHEIGHT = "Change the control height value.";
        private const string sCHANGEMAXCOUNT = "Change the maximum number of selections in a select box.";
        private const string sRUN = "Runs the sequence as defined in the page control.";
        /// <summary>
        /// Execute compares Op1 with "T" exactly, so lowercase or longer text stops the blinking.
        /// </summary>
        private const string sBLINK = "Blink makes the LED blink when Op1 is T and stops it otherwise.";
        private const string sSTARTPOINT = "Change the control's start point (minimum) to Op1.";
        private const string sENDPOINT = "Change the control's end point (maximum) to Op1.";
        /// <summary>
        /// Both structure actions look up a variable structure by name through the application and
        /// change that structure, not the page control itself.
        /// </summary>
        private const string sENABLE_VC = "Enables the variable structure named in Op1.";
        private const string sDISABLE_VC = "Disables (skips) the variable structure named in Op1.";
        /// <summary>
        /// The four scope texts pair with the only actions that the scope branch of Execute
        /// handles.
        /// </summary>
        private const string sSETSCOPE = "Sets the scope to its high-speed mode.";
        private const string sSTOP = "Stops the scope.";
        private const string sAUTO = "Sets the scope to auto trigger mode.";
        private const string sSINGLE = "Sets the scope to single trigger mode.";
        #endregion
        #region Delegates/Events

        /// <summary>
        /// Raised after a property's field has been updated. It carries this instance, the property
        /// id and the new value boxed as object. Setting a property to the value it already holds
        /// raises nothing.
        /// </summary>
        public event TriggerActionPropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public TriggerAction() {
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        public void Dispose() {
        }

        /// <summary>
        /// Default call for onLoad actions.
        /// </summary>
        /// <param name="pageControl">Page control to which this behavior applies.</param>
        public void OnLoad(Melvanex.ExPageControls.PageControl pageControl) {
            // Stored before classification, so the reference is kept even when no class test below
            // matches and type keeps whatever value it had.
            this.pageControl = pageControl;
            // The is tests run in order and the first match wins. A control class that derives
            // from another class in this chain takes the tag of whichever test comes first, so a
            // new class has to be tested above its base class.
            if (pageControl is PageLabel) {
                this.type = ControlType.Label;
            }
            else if (pageControl is PageEditBox) {
                this.type = ControlType.EditBox;
            }
            else if (pageControl is PageEditBar) {
                this.type = ControlType.EditBar;
            }
            else if (pageControl is PageCheckBox) {
                this.type = ControlType.CheckBox;
            }
            else if (pageControl is PageMonitor) {
                this.type = ControlType.Monitor;
            }
            else if (pageControl is PageGroupBox) {
                this.type = ControlType.GroupBox;
            }
            else if (pageControl is PagePanel) {
                this.type = ControlType.Panel;
            }
            else if (pageControl is PageLed) {
                this.type = ControlType.LED;
            }
            else if (pageControl is PageSelectBox) {
                this.type = ControlType.SelectBox;
            }
            else if (pageControl is PageEnumMonitor) {
                this.type = ControlType.EnumMonitor;
            }
            else if (pageControl is PageTreeView) {
                this.type = ControlType.TreeView;
            }
            else if (pageControl is PageTreeView2) {
                // PageTreeView2 has its own tag because its ChangeValue branch also sets a second
                // variable binding from Op2, which the PageTreeView branch does not.
                this.type = ControlType.TreeView2;
            }
            else if (pageControl is PageButton) {
                this.type = ControlType.Button;
            }
            else if (pageControl is PageScope) {
                // Scope is the one tag whose Execute branch calls commands without clearing and
                // restoring UpdatePage around them.
                this.type = ControlType.Scope;
            }
            else if (pageControl is PagePictureBox) {
                // A picture box responds only to ChangeValue in Execute, which takes Op1 as its
                // image file.
                this.type = ControlType.PictureBox;
            }
            else if (pageControl is PageSpinBox) {
                this.type = ControlType.SpinBox;
            }
            else if (pageControl is PageRadioButton) {
                this.type = ControlType.RadioButton;
            }
            else if (pageControl is PageMeter) {
                this.type = ControlType.Meter;
            }
            else if (pageControl is PageTranView) {
                // Execute has no branch for it, so its actions do nothing.
                this.type = ControlType.TranView;
            }
        }

        /// <summary>
        /// Type of operation to be performed on the parent page control.
        /// </summary>
        public TriggerAct Action {
            get {
                return this.action;
            }
            set {
                // Assigning the action it already has does nothing and raises no event, so
                // listeners only hear about real changes.
                if (this.action != value) {
                    this.action = value;
                    // The event carries the new value only; a listener that needs the previous
                    // action has to remember it itself.
                    this.OnPropertyChanged(TriggerActionProperty.Action, value);
                }
            }
        }
        /// <summary>
        /// Operand 1.
        /// </summary>
        [DefaultValue("")]
        public string Op1 {
            get {
                return this.op1;
            }
            set {
                // String != compares contents, so assigning an equal string from another source
                // does not raise the event.
                if (this.op1 != value) {
                    this.op1 = value;
                    this.OnPropertyChanged(TriggerActionProperty.Op1, value);
                }
            }
        }
        /// <summary>
        /// Operand 2
        /// </summary>
        [DefaultValue("")]
        public string Op2 {
            get {
                return this.op2;
            }
            set {
                // Same change check as Op1; the event is reported under TriggerActionProperty.Op2.
                if (this.op2 != value) {
                    this.op2 = value;
                    this.OnPropertyChanged(TriggerActionProperty.Op2, value);
                }
            }
        }
        /// <summary>
        /// Displayed text.
        /// </summary>
        [DefaultValue("")]
        public string Text {
            get {
                return this.text;
            }
            set {
                // Raises TriggerActionProperty.Text only for a string whose contents differ from
                // the stored one.
                if (this.text != value) {
                    this.text = value;
                    this.OnPropertyChanged(TriggerActionProperty.Text, value);
                }
            }
        }
        /// <summary>
        /// Comment.
        /// </summary>
        [DefaultValue("")]
        public string Comment {
            get {
                return this.comment;
            }
            set {
                // Comment changes are reported the same way, under TriggerActionProperty.Comment.
                if (this.comment != value) {
                    this.comment = value;
                    this.OnPropertyChanged(TriggerActionProperty.Comment, value);
                }
            }
        }
        /// <summary>
        /// If true, Text is used as a variable name to be evaluated.
        /// </summary>
        [DefaultValue(false)]
        public bool IsVariableText {
            get {
                return this.isVariableText;
            }
            set {
                // The bool is boxed into the event's object argument, so listeners must unbox it
                // as bool.
                if (this.isVariableText != value) {
                    this.isVariableText = value;
                    this.OnPropertyChanged(TriggerActionProperty.IsVariableText, value);
                }
            }
        }
        /// <summary>
        /// Override of PropertyChanged event handler.
        /// </summary>
        /// <param name="property"></param>
        /// <param name="newValue"></param>
        private void OnPropertyChanged(TriggerActionProperty property, object newValue) {
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException, so the call is skipped.
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, property, newValue);
            }
        }

        /// <summary>
        /// Public method called when executing the action.
        /// </summary>
        public void Execute() {
            // Returning here, before any cast, lets a no-op action run even when OnLoad has not
            // stored a control yet.
            if (this.action == TriggerAct.PC_NoAction) return;
            //Deal with local helper variables.
            Melvanex.ExVariables.Variable variable = null;
            Melvanex.ExVariables.Variable otherVariable = null;
            Melvanex.ExVariables.Vcollection vc = null;

            //Deal with each control type separately.
            switch (this.type) {
                //################################################
                case ControlType.Label:
                //All instances where PageLabel is dealt with...
                PageLabel pl = (PageLabel)pageControl;
                // UpdatePage is cleared before the property writes and set true after them, so
                // every change in this branch happens while the flag is false. If a Convert call
                // below throws, the line that sets it back is not reached.
                pl.UpdatePage = false;
                switch (this.Action) {
                    // Enable and Disable only set Enabled, and the visibility cases after them
                    // work the same way through Visible; every control branch except the scope and
                    // the picture box repeats this pattern.
                    case TriggerAct.PC_Enable:
                        pl.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        pl.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        pl.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        pl.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        // Colors are passed as the raw Op1 text. How that text becomes a color is
                        // decided by the control's ForeColor and BackColor properties.
                        pl.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        pl.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        // Convert.ToInt32 reads Op1 as a decimal integer, so Op1 "120" moves the
                        // label to X = 120 and keeps its Y. Text that is not a number, including
                        // the empty default, throws FormatException, and values beyond the Int32
                        // range throw OverflowException.
                        pl.Location = new Point(Convert.ToInt32(this.op1), pl.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        pl.Location = new Point(pl.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        // Width and height each change one dimension and keep the other, like the
                        // location cases: Op1 "80" on a 200 x 30 label gives 80 x 30.
                        pl.Size = new Size(Convert.ToInt32(this.op1), pl.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        pl.Size = new Size(pl.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_ChangeText:
                        // The flag is copied before the text is set, so the label already has the
                        // new mode when its Text changes.
                        pl.IsVariableText = isVariableText;
                        // Op1 may embed one variable as <*name*>, which is replaced by that
                        // variable's current string. For Op1 "Temp <*T1*> C", the scan finds '<'
                        // at i = 5 and collects "T1" from index 7 up to the '*' at 9. It then
                        // builds "Temp " + value + " C", so a value of 42 shows "Temp 42 C".
                        if (this.op1.Contains("<*")) {//is a varibale inside a normal string
                            string vn = "";
                            for (int i = 0; i < this.op1.Length; i++) {
                                // Stopping one short of the end keeps op1[i + 1] inside the
                                // string.
                                if (i < this.op1.Length - 1) {
                                    if (this.op1[i] == '<' && this.op1[i + 1] == '*') {//<*variable name*
                                        // Scanning starts just past the two-character opener.
                                        int j = i + 2;//next character after the symbol <*
                                        for (; j < this.op1.Length; j++) {
                                            // The first '*' ends the name. The character after it
                                            // is skipped by the j + 2 offset below, whatever that
                                            // character is.
                                            if (this.op1[j] == '*') { //the symbol *>
                                                break;
                                                //break because *> is two characters
                                                //also ignore if there is no '>' after '*'                                                  
                                            }
                                            // Every character between the opener and the closing
                                            // '*' becomes part of the name, spaces included, so
                                            // "<* T1*>" looks up " T1".
                                            vn = vn + this.op1[j].ToString();
                                        }//collect the variable name inside the vn
                                        // j below the length means the inner loop stopped on a
                                        // '*'. If the loop ran off the end instead, no closing '*'
                                        // exists and this token sets no text.
                                        if (j < this.op1.Length) {//find the symbol '*'
                                            //this is the string that we want to return
                                            variable = pageControl.application.GetVariable(vn);
                                            // A name that does not resolve shows Op1 unchanged,
                                            // markers included. This break, like the one after the
                                            // substitution, leaves the outer scan loop, so at most
                                            // one token per Op1 is processed.
                                            if (variable == null)
                                            {
                                                pl.Text = this.op1;
                                                break;
                                            }
                                            // Substring(j + 2, Length - (j + 2)) is the tail after
                                            // the closing pair. When the pair ends the string,
                                            // that length is 0 and the tail is empty.
                                            pl.Text = this.op1.Substring(0, i) + variable.GetString() + this.op1.Substring(j + 2, this.op1.Length - (j + 2));
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else { pl.Text = this.op1; }
                        break;
                }
                // Restores the flag once the action has been applied.
                pl.UpdatePage = true;
                break;

                 //################################################
                case ControlType.LED:
                //All instances where PageLed is dealt with...
                PageLed led = (PageLed)pageControl;
                // The LED branch uses the same flag bracket around its writes as the label branch.
                led.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        led.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        led.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        led.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        led.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeValue:
                        // ChangeValue rebinds the LED to the variable named in Op1; it does not
                        // write any value.
                        led.VariableName = this.op1;
                        break;
                    case TriggerAct.PC_ChangePattern:
                        // The pattern is handed to the LED as the raw Op1 text.
                        led.Pattern = this.op1;
                        break;
                    case TriggerAct.PC_Blink:
                        // Blink is cleared first and set again only when Op1 is exactly "T". So
                        // "t", "True" or an empty Op1 all stop blinking.
                        led.Blink = false;
                        if (this.op1 == "T")
                            led.Blink = true;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        led.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        led.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        led.Location = new Point(Convert.ToInt32(this.op1), led.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        led.Location = new Point(led.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        led.Size = new Size(Convert.ToInt32(this.op1), led.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        led.Size = new Size(led.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    // Format and GetVariableValue are listed for the LED but have empty bodies, so
                    // they change nothing.
                    case TriggerAct.PC_ChangeFormat:
                        break;
                    case TriggerAct.PC_GetVariableValue:
                        break;
                }
                led.UpdatePage = true;

                break;

                //################################################
                case ControlType.EditBox:
                //All instances where PageEditBox is dealt with...
                PageEditBox eb = (PageEditBox)pageControl;
                eb.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        eb.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        eb.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        eb.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        eb.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeValue:
                        // Rebinds the edit box to the variable named in Op1 without writing any
                        // value.
                        eb.VariableName = this.op1;
                        break;
                    case TriggerAct.PC_ChangeVariableValue:
                        // Op1 is tried first as a variable name. If it resolves, the bound
                        // variable gets that variable's string; if not, Op1 itself is written. For
                        // example, Op1 "Speed" copies the value of Speed, while Op1 "25", which
                        // names no variable, writes "25".
                        variable = pageControl.application.GetVariable(this.op1);
                        // The target is the variable currently bound to the edit box. If that name
                        // does not resolve, the action does nothing.
                        otherVariable = pageControl.application.GetVariable(eb.VariableName);
                        if (otherVariable == null)
                            break;
                        if (variable == null)
                        {
                            // The literal goes through SetValue as a string; converting it to the
                            // variable's own type is left to Variable.
                            otherVariable.SetValue(this.op1);
                        }
                        else
                        {
                            otherVariable.SetValue(variable.GetString());
                        }
                        break;
                    case TriggerAct.PC_ChangeScale:
                        // Scale and format are stored as Op1 text, and the edit box decides how to
                        // use them.
                        eb.DisplayScale = this.op1;
                        break;
                    case TriggerAct.PC_ChangeFormat:
                        eb.DisplayFormat = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        eb.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        eb.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        eb.Location = new Point(Convert.ToInt32(this.op1), eb.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        eb.Location = new Point(eb.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        eb.Size = new Size(Convert.ToInt32(this.op1), eb.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        eb.Size = new Size(eb.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    // Unlike ChangeVariableValue, this writes the variable named in Op1, whatever
                    // the edit box is bound to. Nothing happens when that name does not resolve.
                    // Op2 is tried first as a source variable name; otherwise it is a literal with
                    // an optional bit prefix.
                    case TriggerAct.PC_Change_Variable_Value:
                        variable = pageControl.application.GetVariable(this.op1);
                        otherVariable = pageControl.application.GetVariable(this.op2);
                        if (variable != null)
                        {
                            if (otherVariable == null)
                            {
                                // A leading ~ clears bits: with a current value of 255 and Op2
                                // "~3", the result is 255 & ~3 = 252.
                                if (this.op2.StartsWith("~"))
                                {
                                    // Convert.ToUInt16 throws FormatException for non-numeric text
                                    // after the prefix and OverflowException for values above
                                    // 65535. Because ~ promotes the ushort to int, the result
                                    // passed to SetValue is an int.
                                    variable.SetValue(variable.GetUint16() & ~(Convert.ToUInt16(this.op2.TrimStart(new char[] { '~' }))));
                                }
                                else if (this.op2.StartsWith("|"))
                                {
                                    variable.SetValue(variable.GetUint16() | (Convert.ToUInt16(this.op2.TrimStart(new char[] { '|' }))));
                                }
                                else
                                {
                                    // Any other Op2 text, an empty one included, is written
                                    // literally.
                                    variable.SetValue(this.op2);
                                }
                            }
                            else
                            {
                                variable.SetValue(otherVariable.GetString());
                            }
                        }
                        break;
                    // The remaining cases are accepted for edit boxes but have empty bodies, so
                    // they change nothing.
                    case TriggerAct.PC_ChangeStartPoint:
                        break;
                    case TriggerAct.PC_ChangeEndPoint:
                        break;
                    case TriggerAct.PC_ChangeText:
                        break;
                    case TriggerAct.PC_ChangeSelection:
                        break;
                    case TriggerAct.PC_ChangeMask:
                        break;
                    case TriggerAct.PC_ChangePattern:
                        break;
                    case TriggerAct.PC_GetVariableValue:
                        break;
                    case TriggerAct.PC_Filter:
                        break;
                    case TriggerAct.PC_Run:
                        break;
                }
                eb.UpdatePage = true;

                break;

                //################################################
                case ControlType.EditBar:
                //All instances where PageEditBar is dealt with...
                PageEditBar epb = (PageEditBar)pageControl;
                epb.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        epb.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        epb.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        epb.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        epb.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeValue:
                        epb.VariableName = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        epb.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        epb.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeStartPoint:
                        // Start and end points go to Minimum and Maximum as Op1 text, without
                        // being parsed here.
                        epb.Minimum = this.op1;
                        break;
                    case TriggerAct.PC_ChangeEndPoint:
                        epb.Maximum = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        epb.Location = new Point(Convert.ToInt32(this.op1), epb.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        epb.Location = new Point(epb.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        // Edit bar size and location use the same Convert.ToInt32 parsing and
                        // exceptions as the label.
                        epb.Size = new Size(Convert.ToInt32(this.op1), epb.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        epb.Size = new Size(epb.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    // Edit bars list these actions with empty bodies. ChangeVariableValue
                    // therefore writes nothing here, unlike on an edit box.
                    case TriggerAct.PC_ChangeVariableValue:
                        break;
                    case TriggerAct.PC_ChangeText:
                        break;
                    case TriggerAct.PC_ChangeScale:
                        break;
                    case TriggerAct.PC_ChangeSelection:
                        break;
                    case TriggerAct.PC_ChangeMask:
                        break;
                    case TriggerAct.PC_ChangePattern:
                        break;
                    case TriggerAct.PC_ChangeFormat:
                        break;
                    case TriggerAct.PC_GetVariableValue:
                        break;
                }
                epb.UpdatePage = true;
                break;

                //################################################
                case ControlType.Monitor:
                //All instances where PageMonitor is dealt with...
                PageMonitor mon = (PageMonitor)pageControl;
                mon.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        mon.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        mon.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        mon.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        mon.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeValue:
                        // A monitor can be rebound, rescaled and reformatted from Op1 text, but
                        // none of its cases writes a variable.
                        mon.VariableName = this.op1;
                        break;
                    case TriggerAct.PC_ChangeScale:
                        mon.DisplayScale = this.op1;
                        break;
                    case TriggerAct.PC_ChangeFormat:
                        mon.DisplayFormat = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        mon.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        mon.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        mon.Location = new Point(Convert.ToInt32(this.op1), mon.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        mon.Location = new Point(mon.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        mon.Size = new Size(Convert.ToInt32(this.op1), mon.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        mon.Size = new Size(mon.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    // These monitor cases have empty bodies.
                    case TriggerAct.PC_ChangeVariableValue:
                        break;
                    case TriggerAct.PC_ChangeStartPoint:
                        break;
                    case TriggerAct.PC_ChangeEndPoint:
                        break;
                    case TriggerAct.PC_ChangeText:
                        break;
                    case TriggerAct.PC_ChangeSelection:
                        break;
                    case TriggerAct.PC_ChangeMask:
                        break;
                    case TriggerAct.PC_ChangePattern:
                        break;
                    case TriggerAct.PC_GetVariableValue:
                        break;
                }
                mon.UpdatePage = true;
                break;

                //################################################
                case ControlType.EnumMonitor:
                //All instances where PageEnumMonitor is dealt with...
                PageEnumMonitor enmon = (PageEnumMonitor)pageControl;
                enmon.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        enmon.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        enmon.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        enmon.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        enmon.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeValue:
                        enmon.VariableName = this.op1;
                        break;
                    case TriggerAct.PC_ChangeSelection:
                        // The list of entries offered by the enum monitor is replaced as a whole
                        // by the Op1 text.
                        enmon.VariablesList = this.op1;
                        break;
                    case TriggerAct.PC_ChangeMask:
                        // The mask is handed over as Op1 text without any check here.
                        enmon.Mask = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        enmon.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        enmon.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        enmon.Location = new Point(Convert.ToInt32(this.op1), enmon.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        enmon.Location = new Point(enmon.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        enmon.Size = new Size(Convert.ToInt32(this.op1), enmon.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        enmon.Size = new Size(enmon.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_ChangeVariableValue:
                        break;
                    case TriggerAct.PC_ChangeStartPoint:
                        break;
                    case TriggerAct.PC_ChangeEndPoint:
                        break;
                    case TriggerAct.PC_ChangeText:
                        break;
                    case TriggerAct.PC_ChangeScale:
                        break;
                    case TriggerAct.PC_ChangePattern:
                        break;
                    case TriggerAct.PC_ChangeFormat:
                        break;
                    case TriggerAct.PC_GetVariableValue:
                        break;
                }
                enmon.UpdatePage = true;
                break;

                //################################################
                case ControlType.SelectBox:
                //All instances where PageSelectBox is dealt with...
                PageSelectBox sb = (PageSelectBox)pageControl;
                sb.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        sb.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        sb.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        sb.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        sb.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeVariableValue:
                        // This moves the selection rather than writing a variable. If Op1 names a
                        // variable, its Int16 value becomes the index; otherwise Op1 itself is
                        // parsed, so Op1 "3" selects index 3. Non-numeric text throws
                        // FormatException, and values outside -32768 to 32767 throw
                        // OverflowException.
                        variable = pageControl.application.GetVariable(this.op1);
                        //if op1 is not a variable then it should be a number and we will set the variable to this number
                        if (variable == null)
                            sb.SetSelectedIndex(Convert.ToInt16( this.op1));
                        else
                            sb.SetSelectedIndex(variable.GetInt16());
                        break;
                    case TriggerAct.PC_GetVariableValue:
                        //This loop is to set a variable to contain the value of a select box selection.
                        variable = pageControl.application.GetVariable(this.op1);
                        // The index is read even when Op1 names no variable. It is written only
                        // when the lookup succeeded, and it is passed to SetValue as an int.
                        int sel = sb.GetSelectedIndex();
                        if (variable != null)
                            variable.SetValue(sel);
                        break;
                    case TriggerAct.PC_ChangeValue:
                        // Op2 names the second variable and Op1 the main one. Both bindings are
                        // replaced by one action, the second one first.
                        sb.Variable2Name = this.op2;
                        sb.VariableName = this.op1;
                        break;
                    case TriggerAct.PC_ChangeSelection:
                        // Replaces the select box's list of entries with the Op1 text.
                        sb.VariablesList = this.op1;
                        break;
                    case TriggerAct.PC_Filter:
                        // Op1 must be exactly one of the strings "0" to "5". Op1 "2" with Op2
                        // "Temp" sets Filter2 to "Temp", while "6", " 2" or an empty Op1 change no
                        // filter. Op2 is stored as given, even when empty.
                        if (this.op1 == "0")
                            sb.Filter0 = this.op2;
                        else
                            if (this.op1 == "1")
                                sb.Filter1 = this.op2;
                            else
                                if (this.op1 == "2")
                                    sb.Filter2 = this.op2;
                                else
                                    if (this.op1 == "3")
                                        sb.Filter3 = this.op2;
                                    else
                                        if (this.op1 == "4")
                                            sb.Filter4 = this.op2;
                                        else
                                            if (this.op1 == "5")
                                                sb.Filter5 = this.op2;
                        break;
                    case TriggerAct.PC_ChangeMask:
                        sb.Mask = this.op1;
                        break;
                    case TriggerAct.PC_Enable_VC:
                        // The structure is found by name through the application and changed
                        // there, not on the select box. Setting Skip to false enables it, and an
                        // unknown name is ignored.
                        vc = pageControl.application.GetStructure(this.op1);
                        if (vc != null)
                            vc.Skip = false;
                        break;
                    case TriggerAct.PC_Disable_VC:
                        // Setting Skip to true is what disables the structure; an unknown name
                        // again does nothing.
                        vc = pageControl.application.GetStructure(this.op1);
                        if (vc != null)
                            vc.Skip = true;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        sb.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        sb.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        sb.Location = new Point(Convert.ToInt32(this.op1), sb.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        sb.Location = new Point(sb.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        sb.Size = new Size(Convert.ToInt32(this.op1), sb.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        sb.Size = new Size(sb.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_MaxCount:
                        // MaxCount is parsed as Int16, so Op1 "8" sets it to 8. Text that is not a
                        // number, or one outside the Int16 range, throws.
                        sb.MaxCount = Convert.ToInt16(this.op1);
                        break;
                    case TriggerAct.PC_Change_Variable_Value:
                            // Same rules as the edit box's Change_Variable_Value: the target is
                            // the variable named in Op1. Op2 is a source name, a ~ or | bit value,
                            // or a literal.
                            variable = pageControl.application.GetVariable(this.op1);
                            otherVariable = pageControl.application.GetVariable(this.op2);
                            if (variable != null) {
                                if (otherVariable == null) {
                                    if (this.op2.StartsWith("~")) {
                                        variable.SetValue(variable.GetUint16() & ~(Convert.ToUInt16(this.op2.TrimStart(new char[] { '~' }))));
                                    }
                                    else if (this.op2.StartsWith("|")) {
                                        variable.SetValue(variable.GetUint16() | (Convert.ToUInt16(this.op2.TrimStart(new char[] { '|' }))));
                                    }
                                    else {
                                        variable.SetValue(this.op2);
                                    }
                                }
                                else {
                                    variable.SetValue(otherVariable.GetString());
                                }
                            }
                            break;
                }
                sb.UpdatePage = true;
                break;

                //#######################################################################################
                case ControlType.CheckBox:
                //All instances where PageCheckbox box is dealt with...
                PageCheckBox cb = (PageCheckBox)pageControl;
                cb.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        cb.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        cb.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        cb.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        cb.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeText:
                        // The caption becomes Op1 as given. Unlike a label, no <*name*>
                        // substitution is done.
                        cb.Text = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        cb.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        cb.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        cb.Location = new Point(Convert.ToInt32(this.op1), cb.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        cb.Location = new Point(cb.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        cb.Size = new Size(Convert.ToInt32(this.op1), cb.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        cb.Size = new Size(cb.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_ChangeValue:
                        // Op1 "-" or "-AM" unchecks the box and "+" or "+AM" checks it, through
                        // OnCheckBoxCheckUnCheck, and the comparison is exact. Any other text, for
                        // example "Pump1", is taken as the name of a new bound variable instead.
                        if ((op1 == "-") || (op1 == "-AM")) cb.OnCheckBoxCheckUnCheck(false);
                        else if ((op1 == "+") || (op1 == "+AM")) cb.OnCheckBoxCheckUnCheck(true);
                        else cb.VariableName = this.op1;
                        break;
                    case TriggerAct.PC_ChangePattern:
                        // The pattern is handed to the check box as Op1 text.
                        cb.Pattern = this.op1;
                        break;
                    case TriggerAct.PC_Enable_VC:
                        // Check boxes, radio buttons and select boxes all handle the two structure
                        // actions in the same way, by name through the application.
                        vc = pageControl.application.GetStructure(this.op1);
                        if (vc != null)
                            vc.Skip = false;
                        break;
                    case TriggerAct.PC_Disable_VC:
                        vc = pageControl.application.GetStructure(this.op1);
                        if (vc != null)
                            vc.Skip = true;
                        break;
                    case TriggerAct.PC_Change_Variable_Value:
                            // Same Op1 target and Op2 source, bit prefix or literal rules as on
                            // the edit box.
                            variable = pageControl.application.GetVariable(this.op1);
                            otherVariable = pageControl.application.GetVariable(this.op2);
                            if (variable != null) {
                                if (otherVariable == null) {
                                    if (this.op2.StartsWith("~")) {
                                        variable.SetValue(variable.GetUint16() & ~(Convert.ToUInt16(this.op2.TrimStart(new char[] { '~' }))));
                                    }
                                    else if (this.op2.StartsWith("|")) {
                                        variable.SetValue(variable.GetUint16() | (Convert.ToUInt16(this.op2.TrimStart(new char[] { '|' }))));
                                    }
                                    else {
                                        variable.SetValue(this.op2);
                                    }
                                }
                                else {
                                    variable.SetValue(otherVariable.GetString());
                                }
                            }
                            break;

                }
                cb.UpdatePage = true;
                break;
                

                //#######################################################################################
                case ControlType.RadioButton:
                //All instances where PageRadioButton is dealt with...
                PageRadioButton rb = (PageRadioButton)pageControl;
                rb.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        rb.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        rb.Enabled = false; ;
                        break;
                    case TriggerAct.PC_Visible:
                        rb.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        rb.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeText:
                        // The radio button caption becomes Op1 with no variable substitution.
                        rb.Text = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        rb.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        rb.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        rb.Location = new Point(Convert.ToInt32(this.op1), rb.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        rb.Location = new Point(rb.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        rb.Size = new Size(Convert.ToInt32(this.op1), rb.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        rb.Size = new Size(rb.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Enable_VC:
                        vc = pageControl.application.GetStructure(this.op1);
                        if (vc != null)
                            vc.Skip = false;
                        break;
                    case TriggerAct.PC_Disable_VC:
                        vc = pageControl.application.GetStructure(this.op1);
                        if (vc != null)
                            vc.Skip = true;
                        break;
                    case TriggerAct.PC_Change_Variable_Value:
                            // Same Op1 target and Op2 source, bit prefix or literal rules as on
                            // the edit box.
                            variable = pageControl.application.GetVariable(this.op1);
                            otherVariable = pageControl.application.GetVariable(this.op2);
                            if (variable != null) {
                                if (otherVariable == null) {
                                    if (this.op2.StartsWith("~")) {
                                        variable.SetValue(variable.GetUint16() & ~(Convert.ToUInt16(this.op2.TrimStart(new char[] { '~' }))));
                                    }
                                    else if (this.op2.StartsWith("|")) {
                                        variable.SetValue(variable.GetUint16() | (Convert.ToUInt16(this.op2.TrimStart(new char[] { '|' }))));
                                    }
                                    else {
                                        variable.SetValue(this.op2);
                                    }
                                }
                                else {
                                    variable.SetValue(otherVariable.GetString());
                                }
                            }
                            break;
                }
                rb.UpdatePage = true;
                break;
                
                //#######################################################################################
                case ControlType.TreeView:
                //All instances where PageTreeView is dealt with...
                PageTreeView tree = (PageTreeView)pageControl;
                tree.UpdatePage = false;
                switch(this.Action)
                {
                case TriggerAct.PC_Enable:
                       tree.Enabled = true;
                       break;
                case TriggerAct.PC_Disable:
                       tree.Enabled = false;;
                       break;
                case TriggerAct.PC_Visible:
                       tree.Visible = true; 
                       break;
                case TriggerAct.PC_Invisible:
                       tree.Visible = false;
                       break;
                case TriggerAct.PC_ChangeValue:
                       // Tree views take binding, list and mask changes as Op1 text.
                       tree.VariableName = this.op1;
                       break;
                case TriggerAct.PC_ChangeSelection:
                       tree.VariablesList = this.op1;
                       break;
                case TriggerAct.PC_ChangeMask:
                       tree.Mask = this.op1;
                       break;
                case TriggerAct.PC_ChangeColor1:
                       tree.ForeColor = this.op1;
                       break;
                case TriggerAct.PC_ChangeColor2:
                       tree.BackColor = this.op1;
                       break;
                        case TriggerAct.PC_Change_X:
                            // Tree location and size use the same Convert.ToInt32 parsing as the
                            // other controls, so non-numeric Op1 throws and leaves UpdatePage
                            // false.
                            tree.Location = new Point(Convert.ToInt32(this.op1), tree.Location.Y);
                       break;
                    case TriggerAct.PC_Change_Y:
                            tree.Location = new Point(tree.Location.X, Convert.ToInt32(this.op1));
                       break;
                    case TriggerAct.PC_Change_Width:
                            tree.Size = new Size(Convert.ToInt32(this.op1), tree.Size.Height);
                       break;
                    case TriggerAct.PC_Change_Height:
                            tree.Size = new Size(tree.Size.Width, Convert.ToInt32(this.op1));
                       break;
                    // These tree view cases have empty bodies.
                    case TriggerAct.PC_ChangeVariableValue:
                       break;
                    case TriggerAct.PC_ChangeStartPoint:
                       break;
                    case TriggerAct.PC_ChangeEndPoint:
                       break;
                    case TriggerAct.PC_ChangeText:
                       break;
                    case TriggerAct.PC_ChangeScale:
                       break;
                    case TriggerAct.PC_ChangePattern:
                       break;
                    case TriggerAct.PC_ChangeFormat:
                       break;
                    case TriggerAct.PC_GetVariableValue:
                       break;
                }
                tree.UpdatePage = true;
                break;

                //#######################################################################################
                case ControlType.TreeView2:
                //All instances where PageTreeView2 is dealt with...
                PageTreeView2 tree2 = (PageTreeView2)pageControl;
                tree2.UpdatePage = false;
                switch(this.Action)
                {
                    case TriggerAct.PC_Enable:
                            tree2.Enabled = true;
                       break;
                    case TriggerAct.PC_Disable:
                            tree2.Enabled = false; ;
                       break;
                    case TriggerAct.PC_Visible:
                            tree2.Visible = true;
                       break;
                    case TriggerAct.PC_Invisible:
                            tree2.Visible = false;
                       break;
                    case TriggerAct.PC_ChangeValue:
                            // PageTreeView2 binds two variables: Op1 as the main one and Op2 as
                            // the second, set in that order, the reverse of the select box.
                            tree2.VariableName = this.op1;
                            tree2.Variable2Name = this.op2;
                       break;
                    case TriggerAct.PC_ChangeSelection:
                            tree2.VariablesList = this.op1;
                       break;
                    case TriggerAct.PC_ChangeMask:
                            tree2.Mask = this.op1;
                       break;
                    case TriggerAct.PC_ChangeColor1:
                            tree2.ForeColor = this.op1;
                       break;
                    case TriggerAct.PC_ChangeColor2:
                            tree2.BackColor = this.op1;
                       break;
                    case TriggerAct.PC_Change_X:
                            tree2.Location = new Point(Convert.ToInt32(this.op1), tree2.Location.Y);
                       break;
                    case TriggerAct.PC_Change_Y:
                            tree2.Location = new Point(tree2.Location.X, Convert.ToInt32(this.op1));
                       break;
                    case TriggerAct.PC_Change_Width:
                            tree2.Size = new Size(Convert.ToInt32(this.op1), tree2.Size.Height);
                       break;
                    case TriggerAct.PC_Change_Height:
                            tree2.Size = new Size(tree2.Size.Width, Convert.ToInt32(this.op1));
                       break;
                    // These PageTreeView2 cases have empty bodies.
                    case TriggerAct.PC_ChangeVariableValue:
                       break;
                    case TriggerAct.PC_ChangeStartPoint:
                       break;
                    case TriggerAct.PC_ChangeEndPoint:
                       break;
                    case TriggerAct.PC_ChangeText:
                       break;
                    case TriggerAct.PC_ChangeScale:
                       break;
                    case TriggerAct.PC_ChangePattern:
                       break;
                    case TriggerAct.PC_ChangeFormat:
                       break;
                    case TriggerAct.PC_GetVariableValue:
                       break;
                }
                tree2.UpdatePage = true;
                break;
                    
                //#######################################################################################
                case ControlType.Button:
                //All instances where PageButton is dealt with...
                PageButton but = (PageButton)pageControl;
                but.UpdatePage = false;
                switch(this.Action)
                {
                    case TriggerAct.PC_Enable:
                            but.Enabled = true;
                       break;
                    case TriggerAct.PC_Disable:
                            but.Enabled = false; ;
                       break;
                    case TriggerAct.PC_Visible:
                            but.Visible = true;
                       break;
                    case TriggerAct.PC_Invisible:
                            but.Visible = false;
                       break;
                    case TriggerAct.PC_ChangeText:
                            // The button caption becomes Op1 with no variable substitution.
                            but.Text = this.op1;
                       break;
                    case TriggerAct.PC_ChangeColor1:
                            but.ForeColor = this.op1;
                       break;
                    case TriggerAct.PC_ChangeColor2:
                            but.BackColor = this.op1;
                       break;
                    case TriggerAct.PC_Change_X:
                            but.Location = new Point(Convert.ToInt32(this.op1), but.Location.Y);
                       break;
                    case TriggerAct.PC_Change_Y:
                            but.Location = new Point(but.Location.X, Convert.ToInt32(this.op1));
                       break;
                    case TriggerAct.PC_Change_Width:
                            but.Size = new Size(Convert.ToInt32(this.op1), but.Size.Height);
                       break;
                    case TriggerAct.PC_Change_Height:
                            but.Size = new Size(but.Size.Width, Convert.ToInt32(this.op1));
                       break;
                    // Only the button branch gives Run an effect; the edit box lists it with an
                    // empty body, and the other controls do not list it.
                    case TriggerAct.PC_Run:
                        //Run the sequence associated with this button.
                        but.Sequence.StartSequence();
                        break;
                }
                but.UpdatePage = true;
                break;

                //#######################################################################################
                case ControlType.Scope:
                //All instances where PageScope is dealt with...
                PageScope scop = (PageScope)pageControl;
                // The scope branch leaves UpdatePage alone and ignores Op1 and Op2. Each of its
                // four actions is a single call on the scope with no arguments.
                switch (this.Action) {
                    case TriggerAct.PC_SetScope:
                        scop.SetHSScope();
                        break;
                    case TriggerAct.PC_Stop:
                        scop.ScopeStop();
                        break;
                    case TriggerAct.PC_Auto:
                        scop.ScopeAuto();
                        break;
                    case TriggerAct.PC_Single:
                        scop.ScopeSingle();
                        break;
                }
                break;
                
                //#######################################################################################
                case ControlType.GroupBox:
                //All instances where PageGroupBox is dealt with...
                PageGroupBox gb = (PageGroupBox)pageControl;
                gb.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        gb.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        gb.Enabled = false;;
                        break;
                    case TriggerAct.PC_Visible:
                        gb.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        gb.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeText:
                        // For a group box, ChangeText sets its Title. It has no color cases, so
                        // color actions leave it unchanged.
                        gb.Title = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        gb.Location = new Point(Convert.ToInt32(this.op1), gb.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        gb.Location = new Point(gb.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        gb.Size = new Size(Convert.ToInt32(this.op1), gb.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        gb.Size = new Size(gb.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    // Value and range actions are listed for group boxes but have empty bodies.
                    case TriggerAct.PC_ChangeValue:
                        break;
                    case TriggerAct.PC_ChangeVariableValue:
                        break;
                    case TriggerAct.PC_ChangeStartPoint:
                        break;
                    case TriggerAct.PC_ChangeEndPoint:
                        break;
                }
                gb.UpdatePage = true;
                break;

                //#######################################################################################
                case ControlType.Panel:
                //All instances where PagePanel is dealt with...
                PagePanel panel = (PagePanel)pageControl;
                panel.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        panel.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        panel.Enabled = false;;
                        break;
                    case TriggerAct.PC_Visible:
                        panel.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        panel.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        // Panel colors map to the two gradient ends: Color1 sets
                        // GradientStartColor and Color2 sets GradientEndColor.
                        panel.GradientStartColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        panel.GradientEndColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        panel.Location = new Point(Convert.ToInt32(this.op1), panel.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        panel.Location = new Point(panel.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        panel.Size = new Size(Convert.ToInt32(this.op1), panel.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        panel.Size = new Size(panel.Size.Width, Convert.ToInt32(this.op1));
                        break;
                }
                panel.UpdatePage = true;
                break;

                //#######################################################################################
                case ControlType.PictureBox:
                //All instances where PictureBox is dealt with...
                PagePictureBox pic = (PagePictureBox)pageControl;
                pic.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_ChangeValue:
                        // ChangeValue is the only action a picture box handles. Op1 becomes its
                        // ImageFile, and every other action leaves it alone.
                        pic.ImageFile = this.op1;
                        break;
                }
                pic.UpdatePage = true;
                break;

                //#######################################################################################
                case ControlType.SpinBox:
                //All instances where PageSpinBox is dealt with...
                PageSpinBox spnbx = (PageSpinBox)pageControl;
                spnbx.UpdatePage = false;
                switch (this.Action) {
                    case TriggerAct.PC_Enable:
                        spnbx.Enabled = true;
                        break;
                    case TriggerAct.PC_Disable:
                        spnbx.Enabled = false;;
                        break;
                    case TriggerAct.PC_Visible:
                        spnbx.Visible = true;
                        break;
                    case TriggerAct.PC_Invisible:
                        spnbx.Visible = false;
                        break;
                    case TriggerAct.PC_ChangeValue:
                        // Rebinds the spin box to the variable named in Op1 without writing any
                        // value.
                        spnbx.VariableName = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor1:
                        spnbx.ForeColor = this.op1;
                        break;
                    case TriggerAct.PC_ChangeColor2:
                        spnbx.BackColor = this.op1;
                        break;
                    case TriggerAct.PC_Change_X:
                        spnbx.Location = new Point(Convert.ToInt32(this.op1), spnbx.Location.Y);
                        break;
                    case TriggerAct.PC_Change_Y:
                        spnbx.Location = new Point(spnbx.Location.X, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_Change_Width:
                        spnbx.Size = new Size(Convert.ToInt32(this.op1), spnbx.Size.Height);
                        break;
                    case TriggerAct.PC_Change_Height:
                        spnbx.Size = new Size(spnbx.Size.Width, Convert.ToInt32(this.op1));
                        break;
                    case TriggerAct.PC_ChangeVariableValue:
                            // This follows the same rule as the edit box: a name in Op1 is copied,
                            // and anything else is written literally. A spin box whose bound
                            // variable name does not resolve is left alone.
                            variable = pageControl.application.GetVariable(this.op1);
                        
                            // The target is looked up by the spin box's current VariableName each
                            // time. A ChangeValue action run earlier therefore changes which
                            // variable this writes.
                            otherVariable = pageControl.application.GetVariable(spnbx.VariableName);
                            if (otherVariable == null)
                                break;
                            //if op1 is not a variable then it should be a number and we will set the variable to this number
                            if (variable == null)
                                otherVariable.SetValue(this.op1);
                            else
                                otherVariable.SetValue(variable.GetString());

                        break;
                    case TriggerAct.PC_ChangeScale:
                        // The scale is handed over as Op1 text.
                        spnbx.DisplayScale = this.op1;
                        break;
                    case TriggerAct.PC_ChangeStartPoint:
                        break;
                    case TriggerAct.PC_ChangeEndPoint:
                        break;
                    case TriggerAct.PC_ChangeText:
                        break;
                    case TriggerAct.PC_ChangeSelection:
                        break;
                    case TriggerAct.PC_ChangeMask:
                        break;
                    case TriggerAct.PC_ChangePattern:
                        break;
                    case TriggerAct.PC_ChangeFormat:
                        break;
                    case TriggerAct.PC_GetVariableValue:
                        break;
                }
                spnbx.UpdatePage = true;
                break;
                //#######################################################################################
                case ControlType.Meter:
                //All instances where PageMeter is dealt with...
                PageMeter mtr = (PageMeter)pageControl;
                mtr.UpdatePage = false;
                switch (this.Action) {
                        case TriggerAct.PC_Enable:
                            mtr.Enabled = true;
                            break;
                    case TriggerAct.PC_Disable:
                            mtr.Enabled = false;;
                            break;
                        case TriggerAct.PC_Visible:
                            mtr.Visible = true;
                            break;
                        case TriggerAct.PC_Invisible:
                            mtr.Visible = false;
                            break;
                        case TriggerAct.PC_ChangeValue:
                            mtr.VariableName = this.op1;
                            break;
                        case TriggerAct.PC_ChangeColor1:
                            // Meter colors go to StartColor and EndColor, and start and end points
                            // to Minimum and Maximum, all as Op1 text.
                            mtr.StartColor = this.op1;
                            break;
                        case TriggerAct.PC_ChangeColor2:
                            mtr.EndColor = this.op1;
                            break;
                        case TriggerAct.PC_ChangeStartPoint:
                            mtr.Minimum = this.op1;
                            break;
                        case TriggerAct.PC_ChangeEndPoint:
                            mtr.Maximum = this.op1;
                            break;
                        case TriggerAct.PC_Change_X:
                            mtr.Location = new Point(Convert.ToInt32(this.op1), mtr.Location.Y);
                            break;
                        case TriggerAct.PC_Change_Y:
                            mtr.Location = new Point(mtr.Location.X, Convert.ToInt32(this.op1));
                            break;
                        case TriggerAct.PC_Change_Width:
                            mtr.Size = new Size(Convert.ToInt32(this.op1), mtr.Size.Height);
                            break;
                        case TriggerAct.PC_Change_Height:
                            mtr.Size = new Size(mtr.Size.Width, Convert.ToInt32(this.op1));
                            break;
                        case TriggerAct.PC_ChangeVariableValue:
                            // This is the same rule as the spin box. When the bound variable does
                            // not resolve, nothing is written.
                            variable = pageControl.application.GetVariable(this.op1);
                            
                            // As with the spin box, the target follows the meter's current
                            // VariableName, so rebinding with ChangeValue first redirects later
                            // writes.
                            otherVariable = pageControl.application.GetVariable(mtr.VariableName);
                            if (otherVariable == null)
                                break;
                            //if op1 is not a variable then it should be a number and we will set the variable to this number
                            if (variable == null)
                                otherVariable.SetValue(this.op1);
                            else
                                otherVariable.SetValue(variable.GetString());
                            break;
                        // These meter cases have empty bodies.
                        case TriggerAct.PC_ChangeText:
                            break;
                        case TriggerAct.PC_ChangeScale:
                            break;
                        case TriggerAct.PC_ChangeSelection:
                            break;
                        case TriggerAct.PC_ChangeMask:
                            break;
                        case TriggerAct.PC_ChangePattern:
                            break;
                        case TriggerAct.PC_ChangeFormat:
                            break;
                        case TriggerAct.PC_GetVariableValue:
                            break;
                    }
            // Restores the meter's flag once the action has been applied.
            mtr.UpdatePage = true;
            break;
            }
        }

        /// <summary>
        /// Returns a user-readable description of the TriggerAct enumeration.
        /// </summary>
        /// <param name="triggerAction">TriggerAct enumeration.</param>
        /// <returns>User-readable description of the TriggerAct enumeration.</returns>
        public static string ActionDescription(TriggerAct triggerAction) {
            // Starts with the fallback text, so a value with no case below returns it.
            string description = sActionUnknown;

            // Static and reads no instance state; each case copies one of the constants declared
            // above.
            switch (triggerAction) {
                case TriggerAct.PC_NoAction:
                    description = sNOACTION;
                    break;
                case TriggerAct.PC_Enable:
                    description = sENABLE;
                    break;
                case TriggerAct.PC_Disable:
                    description = sDISABLE;
                    break;
                case TriggerAct.PC_Visible:
                    description = sVISIBLE;
                    break;
                case TriggerAct.PC_Invisible:
                    description = sINVISIBLE;
                    break;
                case TriggerAct.PC_ChangeColor1:
                    description = sCOLOR1;
                    break;
                case TriggerAct.PC_ChangeColor2:
                    description = sCOLOR2;
                    break;
                case TriggerAct.PC_ChangeValue:
                    description = sCVALUE;
                    break;
                case TriggerAct.PC_ChangeText:
                    description = sCTEXT;
                    break;
                case TriggerAct.PC_ChangeSelection:
                    description = sCSELECTION;
                    break;
                case TriggerAct.PC_ChangeScale:
                    description = sCSCALE;
                    break;
                case TriggerAct.PC_ChangeMask:
                    description = sCMASK;
                    break;
                case TriggerAct.PC_ChangePattern:
                    description = sCPATTERN;
                    break;
                case TriggerAct.PC_ChangeFormat:
                    description = sCFORMAT;
                    break;
                case TriggerAct.PC_ChangeVariableValue:
                    description = sVARIABLEVALUE;
                    break;
                case TriggerAct.PC_GetVariableValue:
                    description = sGVARIABLEVALUE;
                    break;
                case TriggerAct.PC_Change_Variable_Value:
                    description = sC_VARIABLEVALUE;
                    break;
                case TriggerAct.PC_Filter:
                    description = sFILTER;
                    break;
                case TriggerAct.PC_Change_X:
                    description = sCHANGEX;
                    break;
                case TriggerAct.PC_Change_Y:
                    description = sCHANGEY;
                    break;
                case TriggerAct.PC_Change_Width:
                    description = sCHANGEWIDTH;
                    break;
                case TriggerAct.PC_Change_Height:
                    description = sCHANGEHEIGHT;
                    break;
                case TriggerAct.PC_Change_MaxCount:
                    description = sCHANGEMAXCOUNT;
                    break;
                case TriggerAct.PC_Run:
                    description = sRUN;
                    break;
                case TriggerAct.PC_Blink:
                    description = sBLINK;
                    break;
                case TriggerAct.PC_ChangeStartPoint:
                    description = sSTARTPOINT;
                    break;
                case TriggerAct.PC_ChangeEndPoint:
                    description = sENDPOINT;
                    break;
                case TriggerAct.PC_Enable_VC:
                    description = sENABLE_VC;
                    break;
                case TriggerAct.PC_Disable_VC:
                    description = sDISABLE_VC;
                    break;
                case TriggerAct.PC_SetScope:
                    description = sSETSCOPE;
                    break;
                case TriggerAct.PC_Stop:
                    description = sSTOP;
                    break;
                case TriggerAct.PC_Auto:
                    description = sAUTO;
                    break;
                case TriggerAct.PC_Single:
                    description = sSINGLE;
                    break;
            }
            // The result is always one of the constant strings, never null.
            return description;
        }
    }
}
