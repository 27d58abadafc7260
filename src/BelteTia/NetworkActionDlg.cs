/*
 * Runs a queued sequence of network, scan and drive parameter steps behind a small progress
 * dialog, and closes itself once the queue is empty. The constructor only records the requested
 * action. The first Activated or Shown event subscribes to every network's events, expands that
 * action into ActionState entries on a stack, and starts NextAction. NextAction runs steps from
 * the top in a loop until one starts a transaction and must wait. OnNetworkEvent then matches the
 * reply against the top entry, pops it and calls NextAction again. Steps grow the plan by pushing
 * further steps in reverse of their run order, and a flag shared with the reply handler checks the
 * read-back of a save command.
 */
namespace Melvanex.BelteTia
{
    using System;
	using Melvanex.ExDrives;
	using Melvanex.ExForms;
	using Melvanex.ExVariables;
	using System.Net;
	using System.IO;
    using System.Data;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// A fixed dialog that shows the network in use, one status line and a progress bar while the
    /// queued steps run.
    /// </summary>
    public class NetworkActionDlg : Form
    {
        /// <summary>
        /// The application form; it supplies the network manager, the IsValveProduct flag that
        /// picks actuator or drive wording, the log switch and the allowCommissioning option used
        /// when pings are answered.
        /// </summary>
        Tritex ui;
        NetworkManager networkManager;
        /// <summary>
        /// Pending steps, with the top one running next. Entries are pushed in reverse of run
        /// order. A repeating step, such as a parameter read, stays beneath the step it pushed and
        /// is peeked again once that step finishes, using its index as a cursor.
        /// </summary>
        Stack actionStack;
        /// <summary>
        /// The action the dialog was opened for; OnActivated turns it into the first stack entries.
        /// </summary>
        ActionState initialState;
        /// <summary>
        /// Set when ValidateCommand queues its read or write. The next completed read of that
        /// variable warns if it is not 0, and any completed matching read or write clears the flag.
        /// </summary>
        bool validateCommand;
        internal System.Windows.Forms.ProgressBar progressBar;
        internal System.Windows.Forms.Label network;
        internal System.Windows.Forms.Label networkLabel;
        /// <summary>
        /// Closes the dialog on its first tick after EndAction; EndAction replaces the 500 ms set
        /// in InitializeComponent with 1000.
        /// </summary>
        private System.Windows.Forms.Timer actionTimer;
        private System.Windows.Forms.Label info;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only records the request; no step runs until the dialog is first activated or shown. The
        /// tick handler is attached after InitializeComponent, because the timer is created there.
        /// </summary>
        public NetworkActionDlg(Tritex ui, NetworkAction action, object obj)
        {
            this.ui = ui;
            networkManager = ui.networkManager;
            initialState = new ActionState(action, obj);

            InitializeComponent();
            // 16 is only a starting capacity; the stack grows when more steps are queued.
            actionStack = new Stack(16);
            actionTimer.Tick+=new EventHandler(OnActionTimerTick);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // actionTimer was created with components as its container, so disposing components
            // also disposes the timer.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NetworkActionDlg));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.network = new System.Windows.Forms.Label();
            this.networkLabel = new System.Windows.Forms.Label();
            this.actionTimer = new System.Windows.Forms.Timer(this.components);
            this.info = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.progressBar.Location = new System.Drawing.Point(8, 104);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(368, 24);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 0;
            this.progressBar.Visible = false;
            // 
            // network
            // 
            this.network.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.network.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.network.Location = new System.Drawing.Point(80, 8);
            this.network.Name = "network";
            this.network.Size = new System.Drawing.Size(296, 23);
            this.network.TabIndex = 2;
            this.network.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // networkLabel
            // 
            this.networkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.networkLabel.Location = new System.Drawing.Point(8, 8);
            this.networkLabel.Name = "networkLabel";
            this.networkLabel.Size = new System.Drawing.Size(80, 23);
            this.networkLabel.TabIndex = 1;
            this.networkLabel.Text = "Network:";
            this.networkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // actionTimer
            // 
            this.actionTimer.Interval = 500;
            // 
            // info
            // 
            this.info.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.info.Location = new System.Drawing.Point(24, 48);
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(336, 48);
            this.info.TabIndex = 6;
            // 
            // NetworkActionDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(386, 135);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.info,
                                                                          this.progressBar,
                                                                          this.network,
                                                                          this.networkLabel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkActionDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Closed += new System.EventHandler(this.OnClosed);
            this.Activated += new System.EventHandler(this.OnActivated);
            this.Shown += new System.EventHandler(this.OnActivated);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds the plan for initialState, sets the title and starts the run. Every entry is
        /// pushed in reverse of the order it should run, because NextAction always takes the top
        /// entry.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            // Activated also fires whenever the dialog regains focus, for instance after a
            // MessageBox closes, so the handler removes itself to build the stack only once.
            // Shown starts it where no window manager activates the dialog (Mono on bare X).
            Activated -= new EventHandler(OnActivated);
            Shown -= new EventHandler(OnActivated);
            // Each network's events go to OnNetworkEvent for the life of the dialog, and OnClosed
            // removes them. A ModbusTCP network's UDP side is subscribed separately each time a
            // step uses it.
            foreach (DataRow dr in networkManager.networksTable.Rows)
                ((Network)dr[0]).NetworkEvent += new NetworkEventHandler(OnNetworkEvent);	
            switch (initialState.action)
            {
            case NetworkAction.ConnectNetworks:
            case NetworkAction.ConnectNetwork:
                Text = "Network Connect";
                actionStack.Push(initialState);
                break;
            case NetworkAction.DisconnectNetworks:
            case NetworkAction.DisconnectNetwork:
                Text = "Network Disconnect";
                actionStack.Push(initialState);
                break;
            // ScanDrives is pushed unchanged; NextAction expands it into network scanning, the
            // connection choice and the binding of drives.
            case NetworkAction.ScanDrives:
				if (ui.IsValveProduct == true)
					Text = "Connecting Application Actuators";
				else
					Text = "Connecting Application Drives";
                actionStack.Push(initialState);
                break;
            case NetworkAction.ScanNetworks:
                Text = "Network Scan";
                actionStack.Push(initialState);
                break;
            // The steps run in the order ScanUDP (ModbusTCP only), ConnectNetwork, ScanNetwork,
            // ScanCheck. Scanned is cleared first, so ScanCheck reports the network unless a ping
            // answers during the scan.
            case NetworkAction.ScanNetwork:
                Text = "Network Scan";
                ((Network)initialState.obj).Scanned = false;
                actionStack.Push(new ActionState(NetworkAction.ScanCheck, initialState.obj));
                actionStack.Push(initialState);
                actionStack.Push(new ActionState(NetworkAction.ConnectNetwork, initialState.obj));
                if (initialState.obj is ModbusTCPNetwork)
                    actionStack.Push(new ActionState(NetworkAction.ScanUDP, initialState.obj));
                break;
            case NetworkAction.ScanConnections:
                Text = "Connection Scan";
                actionStack.Push(initialState);
                break;
            // The connection's own network is connected before the connection is pinged.
            case NetworkAction.ScanConnection:
                Text = "Connection Scan";
                actionStack.Push(initialState);
                actionStack.Push(new ActionState(NetworkAction.ConnectNetwork, ((Connection)initialState.obj).Network));
                break;
            case NetworkAction.ReadDrives:
				if (ui.IsValveProduct == true)
					Text = "Read Actuator Parameters";
				else
					Text = "Read Drive Parameters";
				int i;
                // The loop runs from the last drive down, so the first drive's steps end on top.
                // For each drive the run order is ScanNetworks, ScanDrive, ReadSystemParameters,
                // ReadParameters. With two drives, drive 0 finishes all four steps before drive 1
                // starts.
                for (i = networkManager.drivesList.Count - 1; i >=0; i--)
                {
                    Drive drive = (Drive)networkManager.drivesList[i];
                    actionStack.Push(new ActionState(NetworkAction.ReadParameters, drive));
                    actionStack.Push(new ActionState(NetworkAction.ReadSystemParameters, drive));
                    actionStack.Push(new ActionState(NetworkAction.ScanDrive, drive));
                    actionStack.Push(new ActionState(NetworkAction.ScanNetworks, null));	
                }
                break;

            case NetworkAction.ReadDrive:
				if (ui.IsValveProduct == true)
					Text = "Read Actuator Parameters";
				else
					Text = "Read Drive Parameters";
				// Same order as ReadDrives, for the one drive given: ScanNetworks, ScanDrive,
				// ReadSystemParameters, ReadParameters.
				actionStack.Push(new ActionState(NetworkAction.ReadParameters, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.ReadSystemParameters, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.ScanDrive, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.ScanNetworks, null));	
                break;

            case NetworkAction.WriteDrives:
				if (ui.IsValveProduct == true)
					Text = "Write Actuator Parameters";
				else
					Text = "Write Drive Parameters";
				// The run order per drive is ScanNetworks, ScanDrive, WriteParameters, then the
				// flash commands chosen by downloadLevels (Motor_Tuning, User_Tuning, Motor), and
				// ValidateCommand last. With only the Motor flag set, a drive runs ScanNetworks,
				// ScanDrive, WriteParameters, FlashUserParameters, ValidateCommand.
				for (i = networkManager.drivesList.Count - 1; i >=0; i--)
                {
                    Drive drive = (Drive)networkManager.drivesList[i];
                    actionStack.Push(new ActionState(NetworkAction.ValidateCommand, drive));
                    if ((networkManager.downloadLevels & (int)DownloadOptionFlags.Motor) != 0)
                        actionStack.Push(new ActionState(NetworkAction.FlashUserParameters, drive));
                    if ((networkManager.downloadLevels & (int)DownloadOptionFlags.User_Tuning) != 0)
                        actionStack.Push(new ActionState(NetworkAction.FlashParameters1, drive));
                    if ((networkManager.downloadLevels & (int)DownloadOptionFlags.Motor_Tuning) != 0)
                        actionStack.Push(new ActionState(NetworkAction.FlashParameters2, drive));
                    actionStack.Push(new ActionState(NetworkAction.WriteParameters, drive));
                    actionStack.Push(new ActionState(NetworkAction.ScanDrive, drive));
                    actionStack.Push(new ActionState(NetworkAction.ScanNetworks, null));	
                }	
                break;
            case NetworkAction.WriteParameters:
				if (ui.IsValveProduct == true)
					Text = "Write Actuator Parameters";
				else
					Text = "Write Drive Parameters";
				// The same plan as WriteDrives, for the one drive passed in.
				actionStack.Push(new ActionState(NetworkAction.ValidateCommand, initialState.obj));
                if ((networkManager.downloadLevels & (int)DownloadOptionFlags.Motor) != 0)
                    actionStack.Push(new ActionState(NetworkAction.FlashUserParameters, initialState.obj));
                if ((networkManager.downloadLevels & (int)DownloadOptionFlags.User_Tuning) != 0)
                    actionStack.Push(new ActionState(NetworkAction.FlashParameters1, initialState.obj));
                if ((networkManager.downloadLevels & (int)DownloadOptionFlags.Motor_Tuning) != 0)
                    actionStack.Push(new ActionState(NetworkAction.FlashParameters2, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.WriteParameters, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.ScanDrive, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.ScanNetworks, null));	
                break;
            case NetworkAction.WriteSystemParameters:
				if (ui.IsValveProduct == true)
					Text = "Write Actuator System Parameters";
				else
					Text = "Write Drive System Parameters";
				// The run order is ScanDrive, the system parameter writes, EnableProtectedWrite,
				// FlashSystemParameters, DisableProtectedWrite, ValidateCommand. The key write
				// comes just before the flash command and the write of 0 just after it. No
				// ScanNetworks step is queued here.
				actionStack.Push(new ActionState(NetworkAction.ValidateCommand, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.DisableProtectedWrite, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.FlashSystemParameters, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.EnableProtectedWrite, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.WriteSystemParameters, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.ScanDrive, initialState.obj));
                break;
            case NetworkAction.WriteActuatorParameters:
                Text = "Write Actuator Parameters";
                // The same plan as WriteSystemParameters, with the actuator parameter writes in
                // place of the system parameter writes.
                actionStack.Push(new ActionState(NetworkAction.ValidateCommand, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.DisableProtectedWrite, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.FlashSystemParameters, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.EnableProtectedWrite, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.WriteActuatorParameters, initialState.obj));
                actionStack.Push(new ActionState(NetworkAction.ScanDrive, initialState.obj));
                break;
            case NetworkAction.ReadVariable:
				if (ui.IsValveProduct == true)
					Text = "Read Actuator Variable";
				else
					Text = "Read Drive Variable";
				actionStack.Push(new ActionState(NetworkAction.ReadVariable, initialState.obj));
                break;
            case NetworkAction.WriteVariable:
				if (ui.IsValveProduct == true)
					Text = "Write Actuator Variable";
				else
					Text = "Write Drive Variable";
				actionStack.Push(initialState);
                break;
            }
            // Refresh draws the new title at once, because NextAction may run several steps before
            // the message loop gets control again.
            Refresh();
            NextAction();
        }

		/// <summary>
		/// Runs steps from the top of the stack until one has to wait for the network. In each
		/// case, pop = true means the step finished or rearranged the stack without waiting, so the
		/// loop peeks again. When pop stays false, a transaction or connect is under way with the
		/// step still on top; OnNetworkEvent will pop it and call back here. An empty stack ends
		/// the run through EndAction.
		/// </summary>
		private void NextAction()
		{
			while (true)
			{
				if (actionStack.Count == 0)
				{
					EndAction();
					return;
				}

				bool pop = false;
				// Peek, not Pop: each case decides whether its entry leaves the stack. Repeating
				// steps stay on it, and waiting steps are removed by OnNetworkEvent.
				ActionState actionState = (ActionState)actionStack.Peek();

				switch (actionState.action)
				{
				// The step is replaced by one ConnectNetwork per network row. They are pushed in
				// row order, so the last row connects first.
				case NetworkAction.ConnectNetworks:
				{
					actionStack.Pop();
					DataRowCollection networks = networkManager.networksTable.Rows;
					foreach (DataRow row in networks)
					{
						actionStack.Push(new ActionState(NetworkAction.ConnectNetwork, row[0]));
					}
					pop = true;
					break;
				}
				case NetworkAction.DisconnectNetworks:
				{
					// As for ConnectNetworks, the last network row is handled first.
					actionStack.Pop();
					DataRowCollection networks = networkManager.networksTable.Rows;
					foreach (DataRow row in networks)
					{
						actionStack.Push(new ActionState(NetworkAction.DisconnectNetwork, row[0]));
					}
					pop = true;
					break;
				}
				// Waits with pop false for the network's EndTimeout event. OnNetworkEvent shows an
				// error if the status in that event is not CONNECTED, then pops this entry.
				case NetworkAction.ConnectNetwork:
					network.Text = ((Network)actionState.obj).Name;
					info.Text = "Connecting...";
					Refresh();
					((Network)actionState.obj).Status = NetworkStatus.CONNECTED;
					break;
				// Waits for EndTimeout the same way; no message is shown on failure.
				case NetworkAction.DisconnectNetwork:
					network.Text = ((Network)actionState.obj).Name;
					info.Text = "Disconnecting...";
					Refresh();
					((Network)actionState.obj).Status = NetworkStatus.DISCONNECTED;
					break;
				case NetworkAction.ScanDrives:
				case NetworkAction.ScanDrive:
					// Both actions are replaced by steps that run in the order ScanDriveNetworks
					// (ScanDrives only), ScanConnections, ConnectDrives. The devices are found
					// first, then the user picks a connection if none is current, then drives are
					// bound to it.
					actionStack.Pop();
					actionStack.Push(new ActionState(NetworkAction.ConnectDrives, null));
					actionStack.Push(new ActionState(NetworkAction.ScanConnections, null));
					if (actionState.action == NetworkAction.ScanDrives)
						actionStack.Push(new ActionState(NetworkAction.ScanDriveNetworks, null));
					pop = true;
					break;
				case NetworkAction.ScanDriveNetworks:
				{
					actionStack.Pop();
                    // The foreach ends after its first pass, so at most one ScanNetworks is
                    // queued, and none when drivesList is empty.
                    foreach (Drive drive in networkManager.drivesList)
                    {
					    actionStack.Push(new ActionState(NetworkAction.ScanNetworks, null));
                        break;
                    }
					pop = true;
					break;
				}
				case NetworkAction.ScanNetworks:
				{
					actionStack.Pop();
					int i;
					// Rows are walked from last to first so the first network's steps run first.
					// For each network the order is ScanUDP (ModbusTCP only), ConnectNetwork,
					// ScanNetwork, ScanCheck. Each Scanned flag is cleared here, and a successful
					// ping in OnNetworkEvent sets it again.
					for (i = networkManager.networksTable.Rows.Count - 1; i >=0; i--)
					{
						Network tempNetwork = (Network)networkManager.networksTable.Rows[i][0];
						tempNetwork.Scanned = false;
						actionStack.Push(new ActionState(NetworkAction.ScanCheck, tempNetwork));
						actionStack.Push(new ActionState(NetworkAction.ScanNetwork, tempNetwork));
						actionStack.Push(new ActionState(NetworkAction.ConnectNetwork, tempNetwork));
						if (tempNetwork is ModbusTCPNetwork)
							actionStack.Push(new ActionState(NetworkAction.ScanUDP, tempNetwork));
					}
					pop = true;
					break;
				}
				case NetworkAction.ScanCheck:
					actionStack.Pop();
					// Runs after the network's scan. A network that no ping marked Scanned is
					// reported, and the DisconnectNetwork pushed here then disconnects it.
					if (!((Network)actionState.obj).Scanned)
					{
						if (ui.IsValveProduct == true)
							MessageBox.Show("Unable to ping connection.\n\nMake sure actuator is powered up, cables are connected to the proper ports\n\nand you are using the correct baud rate.");
						else
							MessageBox.Show("Unable to ping connection.\n\nMake sure drive is powered up, cables are connected to the proper ports\n\nand you are using the correct baud rate.");
						actionStack.Push(new ActionState(NetworkAction.DisconnectNetwork, actionState.obj));
					}
					pop = true;
					break;
				case NetworkAction.ScanNetwork:
				{
					// Stays on the stack while it hands out one ScanConnection per device address,
					// with index as its cursor, and pops itself along with the last one. pop is
					// true so the pushed ScanConnection runs at once.
					if (((Network)actionState.obj).Status == NetworkStatus.CONNECTED)
					{
						// For a serial network the index holds the next id; for ModbusTCP it holds
						// the position in the discovered address list.
						uint ipID = (uint)actionState.index;
						System.String port = "";
						System.String baud = "";
						if ( actionState.obj is ModbusTCPNetwork) {
							// TCP: each discovered address gives a scan connection with id 1, the
							// IP string in the port argument and the MAC string in the baud
							// argument. With two addresses, the first pass takes IP[0] and sets
							// index to 1. The second pass takes IP[1], sets index to 2 and pops
							// the step.
							if (((ModbusTCPNetwork)actionState.obj).IP.Count > 0) {
								if (ipID < ((ModbusTCPNetwork)actionState.obj).IP.Count) {
									port = (string)((ModbusTCPNetwork)actionState.obj).IP[(int)ipID];
									baud = (string)((ModbusTCPNetwork)actionState.obj).MAC[(int)ipID];
									ipID = 1;
									actionState.index++;
								}
								if (actionState.index >= ((ModbusTCPNetwork)actionState.obj).IP.Count)
									actionStack.Pop();
							}
							else {
								actionStack.Pop();
								pop = true;
								break;
							}
						}
						else if ( actionState.obj is ModbusNetwork) {
							// Serial ids run from FirstScanId to LastScanId inclusive, and an
							// index of 0 marks the first pass, which starts at FirstScanId. With
							// FirstScanId 1 and LastScanId 3, the passes scan ids 1, 2 and 3, and
							// the third pass pops the step.
							port = ((ModbusNetwork)actionState.obj).Port;
							baud = ((ModbusNetwork)actionState.obj).Baud.ToString();
							if (ipID == 0) {
								ipID = ((Network)actionState.obj).FirstScanId;
								actionState.index = (int)ipID;
							}
							if (ipID >= ((Network)actionState.obj).LastScanId)
								actionStack.Pop();
							else
								actionState.index++;
						}
						else {
							// Any other network type has no addresses to scan.
							actionStack.Pop();
							pop = true;
							break;
						}
						// The new ScanConnection sits above this step, or in its place after the
						// last address, and runs next. ipID is cast to a byte for the lookup.
						actionStack.Push(new ActionState(NetworkAction.ScanConnection, networkManager.connectionsTable.GetScanConnection((Network)actionState.obj, (byte)ipID, port, baud)));
					}
					else
					{
						// A network that failed to connect is skipped. The ScanCheck below then
						// reports it, because its Scanned flag is still false.
						actionStack.Pop();
					}
					pop = true;
					break;
				}
				case NetworkAction.ScanConnections:
					actionStack.Pop();
					// When connections were found but none is current, ConnectionsDlg opens
					// modally, and the loop goes on only after the user closes it.
					if (networkManager.connectionsTable.Rows.Count > 0 && networkManager.CurConnection == null) {
						ConnectionsDlg dlg = new ConnectionsDlg(ui);
						dlg.ShowDialog();
					}
					pop = true;
					break;
				case NetworkAction.ScanConnection:
					// Sends a ping and waits. OnNetworkEvent matches the reply by connection,
					// records the device or marks it OFFLINE, and pops this step so ScanNetwork
					// can hand out the next address.
					if (((Connection)actionState.obj).Network.Status == NetworkStatus.CONNECTED)
					{
						info.Text = "Scanning for connection " + ((Connection)actionState.obj).Id.ToString();
						Refresh();
						((Connection)actionState.obj).Network.SingleTransaction((Connection)actionState.obj, TransactionType.Ping, null);
					}
					else
					{
						actionStack.Pop();
						pop = true;
					}
					break;
				case NetworkAction.ScanUDP:
				{
					// Discovers ModbusTCP devices with a UDP ping before the network is connected.
					// The network's IP and MAC lists are cleared first, so only the addresses from
					// this reply remain; the reply handler stores them through the UDP network's
					// TCP property.
					if (((Network)actionState.obj) is ModbusTCPNetwork) {
						UDPNetwork udp = ((ModbusTCPNetwork)actionState.obj).UDP;
						udp.NTType = NetworkType.ModbusTCP;
						((ModbusTCPNetwork)actionState.obj).IP.Clear();
						((ModbusTCPNetwork)actionState.obj).MAC.Clear();
						// Removing the handler before adding it keeps a single subscription when a
						// UDP step runs again on the same network.
						udp.NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);
						udp.NetworkEvent += new NetworkEventHandler(OnNetworkEvent);
						if (((ModbusTCPNetwork)actionState.obj).IP.Count == 0) {
							udp.IP = IPAddress.Broadcast;
						}
						else if (networkManager.CurConnection != null && !networkManager.CurConnection.IPAddress.StartsWith("COM")) {
							udp.IP = IPAddress.Parse(networkManager.CurConnection.IPAddress);
						}
						else {
							actionStack.Pop();
							pop = true;
							break;
						}
						if (ui.IsValveProduct == true)
							info.Text = "Scanning for ModbusTCP actuators";
						else
							info.Text = "Scanning for ModbusTCP drives";
						Refresh();
						udp.SingleTransaction(null, TransactionType.Ping, null);
						// UDPNetwork.SingleTransaction raises its reply event before it returns, so
						// udp.TCP.IP already holds the discovered addresses here. With none found,
						// these three pops plus the one below
						// remove the ConnectNetwork, ScanNetwork and ScanCheck queued under this
						// ScanUDP. A TCP network with no answering device is then neither
						// connected, scanned nor reported.
						if (udp.TCP.IP.Count == 0) {
							actionStack.Pop();
							actionStack.Pop();
							actionStack.Pop();
						}
					}
					// Removes the ScanUDP entry itself; its reply has already been handled.
					actionStack.Pop();
					pop = true;
					break;
				}
				case NetworkAction.ReadParameters:
					// Firmware outside MinFwVersion to MaxFwVersion stops the read, and a version
					// of 0 stops it without a message. Otherwise, while the connection is ONLINE
					// or ACTIVE, each pass queues a ReadVariable above itself for the parameter at
					// index and then advances index. With ParameterCount 3, the passes read
					// parameters 0, 1 and 2, and the fourth pass pops the step. An unbound or
					// OFFLINE drive just drops the step.
					if (((Drive)actionState.obj).FirmwareVersion < ((Drive)actionState.obj).MinFwVersion ||
						((Drive)actionState.obj).FirmwareVersion > ((Drive)actionState.obj).MaxFwVersion)
					{
						if (((Drive)actionState.obj).FirmwareVersion != 0) {
							if (ui.IsValveProduct == true)
								MessageBox.Show("The actuator firmware is not compatible with the actuator file.", "Cannot Read from Actuator", MessageBoxButtons.OK);
							else
								MessageBox.Show("The drive firmware is not compatible with the drive file.", "Cannot Read from Drive", MessageBoxButtons.OK);
						}
						actionStack.Pop();
						pop = true;
					}
					else {
						if (((Drive)actionState.obj).Connection != null && ((((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE) || (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE)))
						{
							Drive curDrive = (Drive)actionState.obj;
							if (actionState.index != curDrive.DriveVariables.ParameterCount)
							{
								// First pass only: clears IsModified, shows the network name and
								// sets up the progress bar.
								if (actionState.index == 0) {
									network.Text = ((Drive)actionState.obj).Connection.Network.Name;
									curDrive.IsModified = false;
									info.Text = "Reading " + curDrive.Title + " Parameters...";
									progressBar.Value = 0;
									progressBar.Maximum = curDrive.DriveVariables.ParameterCount;
									progressBar.Visible = true;
								}
								Variable v = curDrive.DriveVariables.GetParameter(actionState.index);
								actionStack.Push(new ActionState(NetworkAction.ReadVariable, v));
								actionState.index++;
								// Maximum is set again on every pass, because a blob read between
								// passes sets the bar to the blob's own size.
								progressBar.Maximum = curDrive.DriveVariables.ParameterCount;
								progressBar.Value = actionState.index;
								Refresh();
							}
							else
								actionStack.Pop();
						}
						else
							actionStack.Pop();
						pop = true;
					}
					break;
				case NetworkAction.ReadSystemParameters:
					// Uses the same cursor pattern as ReadParameters over the system parameter
					// list, without clearing IsModified.
					if (((Drive)actionState.obj).FirmwareVersion < ((Drive)actionState.obj).MinFwVersion ||
						((Drive)actionState.obj).FirmwareVersion > ((Drive)actionState.obj).MaxFwVersion)
					{
						if (((Drive)actionState.obj).FirmwareVersion != 0) {
							if (ui.IsValveProduct == true)
								MessageBox.Show("The actuator firmware is not compatible with the actuator file", "Cannot Read from Actuator", MessageBoxButtons.OK);
							else
								MessageBox.Show("The drive firmware is not compatible with the drive file", "Cannot Read from Drive", MessageBoxButtons.OK);
						}
						actionStack.Pop();
						pop = true;
					}
					else {
						if (((Drive)actionState.obj).Connection != null && ((((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE) || (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE)))
						{
							Drive curDrive = (Drive)actionState.obj;
							if (actionState.index != curDrive.DriveVariables.SystemParameterCount)
							{
								Variable v = curDrive.DriveVariables.GetSystemParameter(actionState.index);
								actionStack.Push(new ActionState(NetworkAction.ReadVariable, v));
								if (actionState.index == 0) {
									network.Text = ((Drive)actionState.obj).Connection.Network.Name;
									info.Text = "Reading " + curDrive.Title + " System Parameters...";
									progressBar.Value = 0;
									progressBar.Maximum = curDrive.DriveVariables.SystemParameterCount;
									progressBar.Visible = true;
								}
								actionState.index++;
								progressBar.Maximum = curDrive.DriveVariables.SystemParameterCount;
								progressBar.Value = actionState.index;
								Refresh();
							}
							else
								actionStack.Pop();
						}
						else
							actionStack.Pop();
						pop = true;
					}
					break;
				case NetworkAction.WriteParameters:
					// Uses the same cursor pattern over the parameters, but downloadLevels filters
					// each parameter before its WriteVariable is queued.
					if (((Drive)actionState.obj).FirmwareVersion < ((Drive)actionState.obj).MinFwVersion ||
						((Drive)actionState.obj).FirmwareVersion > ((Drive)actionState.obj).MaxFwVersion)
					{
						if (((Drive)actionState.obj).FirmwareVersion != 0) {
							if (ui.IsValveProduct == true)
								MessageBox.Show("The actuator firmware is not compatible with the actuator file", "Cannot Write to Actuator", MessageBoxButtons.OK);
							else
								MessageBox.Show("The drive firmware is not compatible with the drive file", "Cannot Write to Drive", MessageBoxButtons.OK);
						}
						actionStack.Pop();
						pop = true;
					}
					else {
						if (((Drive)actionState.obj).Connection != null && ((((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE) || (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE)))
						{
							Drive curDrive = (Drive)actionState.obj;
							if (actionState.index != curDrive.DriveVariables.ParameterCount)
							{
								Variable v = curDrive.DriveVariables.GetParameter(actionState.index);
								info.Text = "Writing " + curDrive.Title + " Parameters...";
								if (actionState.index == 0) {
									network.Text = ((Drive)actionState.obj).Connection.Network.Name;
									info.Text = "Writing " + curDrive.Title + " Parameters...";
									progressBar.Value = 0;
									progressBar.Maximum = curDrive.DriveVariables.ParameterCount;
									progressBar.Visible = true;
								}
								actionState.index++;
								// A blob written just before set the bar to its own size.
								progressBar.Maximum = curDrive.DriveVariables.ParameterCount;
								progressBar.Value = actionState.index;
								Refresh();
								// pop is set before the filter because the break below only leaves
								// the switch. The loop then moves on to the next parameter without
								// writing this one.
								pop = true;
								// A parameter is skipped when its DownloadCategory is 0, 1 or 2
								// and the Motor, User_Tuning or Motor_Tuning flag, in that order,
								// is missing. A SpecialParam on firmware other than TYPE_RV is
								// skipped without the Connection flag; && binds tighter than ||,
								// so those three tests form one clause. For example, a category 1
								// parameter with only Motor set is skipped.
								if ((v.DownloadCategory == 0 &&
									(networkManager.downloadLevels & (int)DownloadOptionFlags.Motor) == 0) ||
									(v.DownloadCategory == 1 &&
									(networkManager.downloadLevels & (int)DownloadOptionFlags.User_Tuning) == 0) ||
									(v.DownloadCategory == 2 &&
									(networkManager.downloadLevels & (int)DownloadOptionFlags.Motor_Tuning) == 0) ||
									(((Drive)actionState.obj).FirmwareType != FirmwareType.TYPE_RV) && v.SpecialParam &&
									(networkManager.downloadLevels & (int)DownloadOptionFlags.Connection) == 0)
									break;
								actionStack.Push(new ActionState(NetworkAction.WriteVariable, v));
							}
							else
								actionStack.Pop();
						}
						else
							actionStack.Pop();
						pop = true;
					}
					break;
				case NetworkAction.WriteSystemParameters:
					// Writes each system parameter in turn. A SpecialParam on firmware other than
					// TYPE_RV only advances the cursor.
					if (((Drive)actionState.obj).FirmwareVersion < ((Drive)actionState.obj).MinFwVersion ||
						((Drive)actionState.obj).FirmwareVersion > ((Drive)actionState.obj).MaxFwVersion)
					{
						if (((Drive)actionState.obj).FirmwareVersion != 0) {
							if (ui.IsValveProduct == true)
								MessageBox.Show("The actuator firmware is not compatible with the actuator file", "Cannot Write to Actuator", MessageBoxButtons.OK);
							else
								MessageBox.Show("The drive firmware is not compatible with the drive file", "Cannot Write to Drive", MessageBoxButtons.OK);
						}
						actionStack.Pop();
						pop = true;
					}
					else {
						if (((Drive)actionState.obj).Connection != null && ((((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE) || (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE)))
						{
							Drive curDrive = (Drive)actionState.obj;
							if (actionState.index != curDrive.DriveVariables.SystemParameterCount)
							{
								Variable v = curDrive.DriveVariables.GetSystemParameter(actionState.index);
								if (!v.SpecialParam || ((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_RV)
									actionStack.Push(new ActionState(NetworkAction.WriteVariable, v));
								if (actionState.index == 0) {
									network.Text = ((Drive)actionState.obj).Connection.Network.Name;
									info.Text = "Writing " + curDrive.Title + " System Parameters...";
									progressBar.Value = 0;
									progressBar.Maximum = curDrive.DriveVariables.SystemParameterCount;
									progressBar.Visible = true;
								}
								actionState.index++;
								progressBar.Value = actionState.index;
								Refresh();
							}
							else
								actionStack.Pop();
						}
						else
							actionStack.Pop();
						pop = true;
					}
					break;
                case NetworkAction.WriteActuatorParameters:
                    // There is no firmware range check here, unlike the other parameter steps.
                    // Entries for which GetActuatorParameter returns null are passed over, but the
                    // cursor still advances.
                    if (((Drive)actionState.obj).Connection != null && ((((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE) || (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE)))
                    {
                        Drive curDrive = (Drive)actionState.obj;
                        if (actionState.index != curDrive.ActuatorParameterCount)
                        {
                            if (actionState.index == 0)
                            {
                                info.Text = "Writing " + curDrive.Title + " Actuator Parameters...";
                                progressBar.Value = 0;
                                progressBar.Maximum = curDrive.ActuatorParameterCount;
                                progressBar.Visible = true;
                            }
                            Variable v = curDrive.GetActuatorParameter(actionState.index);
                            if (v != null)
                                actionStack.Push(new ActionState(NetworkAction.WriteVariable, v));
                            actionState.index++;
                            progressBar.Value = actionState.index;
                            Refresh();
                        }
                        else
                            actionStack.Pop();
                    }
                    else
                        actionStack.Pop();
                    pop = true;
                    break;
				case NetworkAction.CheckCurrent:
				{
					// Runs after ActivateDrive's read of the rated current. When
					// Drive.Display.Units.Current2 exists and is not 0.0078125, and ContinuousTemp
					// differs from the rated current just read, the user may copy the rated
					// current into ContinuousTemp and recompute the current scale.
					actionStack.Pop();
					// The rated current read by ActivateDrive for this firmware type.
					FirmwareType fwType = ((Drive)actionState.obj).FirmwareType;
					Variable varCurrentDisp = ((Drive)actionState.obj).GetVariable(fwType == FirmwareType.TYPE_I ? "Drive.GIDs.system.Bus.Factory.IRated2" :
						fwType == FirmwareType.TYPE_RV ? "Drive.Factory.CurrentFactory.RatedCurrent" : "Drive.Factory.Current.Continuous2");
					Variable varCurrentButton = ((Drive)actionState.obj).GetVariable("Drive.Display.Units.Current2");
					if (varCurrentButton != null && varCurrentButton.GetDouble() != 0.0078125)
					{
						Variable varCurrentTemp = ((Drive)actionState.obj).GetVariable("Drive.Factory.Current.ContinuousTemp");
						// The question is asked only when both variables exist and their values
						// differ; && stops before MessageBox.Show otherwise.
						if (varCurrentTemp != null && varCurrentDisp != null && varCurrentTemp.GetDouble() != varCurrentDisp.GetDouble()
							&& MessageBox.Show("The continuous current of the drive does not match the one in the application.  Recalculate current scale factor?",
											"Current does not match.", MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							double newCurrent;
							Variable varCurrentButton2 = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.ScaleFactors.Current.Percent");
							varCurrentTemp.SetValue(varCurrentDisp.GetDouble());
							// 128 × 0.78125 is 100, so the result is 100 divided by the current: a
							// rated current of 20 gives 5. No WriteVariable is queued here for the
							// variables set below.
							newCurrent = 128.0 / varCurrentTemp.GetDouble();
							newCurrent *= 0.78125;
							if (varCurrentButton2 != null)
							{
								varCurrentButton2.SetValue(newCurrent);
							}
							varCurrentButton.SetValue(newCurrent);
						}
					}
					pop = true;
					break;
				}
				case NetworkAction.ParseUDP:
				{
					// Runs after ActivateDrive's read of UDPBlob. After ResetBlob, it hands IP1,
					// Subnet1 and Gateway1 in turn to the blob's GetVariableBlob. Nothing happens
					// when the drive file has no UDPBlob.
					actionStack.Pop();
					Variable varUDP = ((Drive)actionState.obj).GetVariable("Drive.Communications.ModbusTCP.UDPBlob");
					Variable varAddr = ((Drive)actionState.obj).GetVariable("Drive.Communications.ModbusTCP.IP1");
					if (varUDP != null) {
						varUDP.ResetBlob("False");
						varUDP.GetVariableBlob(varAddr);
						varAddr = ((Drive)actionState.obj).GetVariable("Drive.Communications.ModbusTCP.Subnet1");
						varUDP.GetVariableBlob(varAddr);
						varAddr = ((Drive)actionState.obj).GetVariable("Drive.Communications.ModbusTCP.Gateway1");
						varUDP.GetVariableBlob(varAddr);
					}
					pop = true;
					break;
				}
				// This marks the connection ACTIVE and takes the firmware version just read, which
				// the read and write steps check against the drive file's limits. It then queues in
				// run order a read of the rated-current variable for this firmware and
				// CheckCurrent, then for ModbusTCP a read of UDPBlob and ParseUDP. Rated-current
				// handling is skipped when DriveTypeNumb is 0.
				case NetworkAction.ActivateDrive:
				{
					actionStack.Pop();
					((Connection)actionState.obj).Status = ConnectionStatus.ACTIVE;
					Drive drive;
					Variable variable;
					if ((drive = ((Connection)actionState.obj).Drive) != null) {
						// FirmwareVariable picks the same variable that ConnectDrives read just
						// before this step, so the version comes from that read.
						variable = FirmwareVariable(drive);
						if (variable != null)
							drive.FirmwareVersion = variable.GetUint32();
						System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceInfo, drive.Title + " bound to " + ((Connection)actionState.obj).Network.Name +
							" id " + ((Connection)actionState.obj).Id + ", firmware version " + drive.FirmwareVersion, "INFO");
						// An out-of-range version is only logged here; the read and write steps
						// refuse it later.
						if (drive.FirmwareVersion < drive.MinFwVersion || drive.FirmwareVersion > drive.MaxFwVersion)
							System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceWarning, "The firmware version " + drive.FirmwareVersion + " of " + drive.Title +
								" is outside " + drive.MinFwVersion + " to " + drive.MaxFwVersion + ": its parameters are not read or written.", "WARNING");
						if (((Connection)actionState.obj).Network is ModbusTCPNetwork) {
							variable = drive.GetVariable("Drive.Communications.ModbusTCP.UDPBlob");
							if (variable != null) {
								actionStack.Push(new ActionState(NetworkAction.ParseUDP, drive));
								actionStack.Push(new ActionState(NetworkAction.ReadVariable, variable));
							}
						}
						if (drive.DriveTypeNumb != 0) {
							variable = null;
							if (drive.FirmwareType == FirmwareType.TYPE_V1)
								variable = drive.GetVariable("Drive.Factory.Current.Continuous2");
							else if (drive.FirmwareType == FirmwareType.TYPE_I)
								variable = drive.GetVariable("Drive.GIDs.system.Bus.Factory.IRated2");
							else if (drive.FirmwareType == FirmwareType.TYPE_RV)
								variable = drive.GetVariable("Drive.Factory.CurrentFactory.RatedCurrent");
							if (variable != null) {
								actionStack.Push(new ActionState(NetworkAction.CheckCurrent, drive));
								actionStack.Push(new ActionState(NetworkAction.ReadVariable, variable));
							}
						}
					}
					pop = true;
					break;
				}
				case NetworkAction.ConnectDrives:
					actionStack.Pop();
					// Binds each unbound drive to the current connection when that connection is
					// not OFFLINE and is compatible, and rechecks drives that are already bound.
					// Each match queues a firmware version read followed by ActivateDrive. Only
					// the connection equal to CurConnection is considered, so no drive is bound to
					// any other scanned device.
					foreach (Drive drive in networkManager.drivesList)
					{
						if (drive.Connection == null) {
							foreach (DataRow connectionRow in networkManager.connectionsTable.Rows)
							{
								Connection connection = (Connection)connectionRow[0];
								if (connection == networkManager.CurConnection &&
									connection.Drive == null &&
									(connection.Status != ConnectionStatus.OFFLINE) &&
									connection.IsDriveCompatible(drive))
								{
									// The drive is stored in the connection row's Drive column.
									// The ActivateDrive queued below takes the drive from
									// connection.Drive and does nothing more for it if that is
									// null.
									connectionRow["Drive"] = drive;
									Variable varFw = null;
									// This is the same choice FirmwareVariable makes. A firmware
									// type without a version variable gets no ActivateDrive, so
									// its connection is not marked ACTIVE.
									if (drive.FirmwareType == FirmwareType.TYPE_V1)
										varFw = drive.GetVariable("Drive.Status.Identification.FirmwareVersion");
									else if (drive.FirmwareType == FirmwareType.TYPE_I)
										varFw = drive.GetVariable("Drive.GIDs.System.ID.Identification.ProductRev");
									else if (drive.FirmwareType == FirmwareType.TYPE_RV)
										varFw = drive.GetVariable("Drive.ID.Identity.ProductRev");
									else if (drive.FirmwareType == FirmwareType.TYPE_XR)
										varFw = drive.GetVariable("Drive.identification.firmware_version");
									if (varFw != null) {
										info.Text = "Reading firmware version...";
										Refresh();
										actionStack.Push(new ActionState(NetworkAction.ActivateDrive, connection));
										actionStack.Push(new ActionState(NetworkAction.ReadVariable, varFw));
									}
								}
							}
						} else {
							// An already bound drive is checked against its own connection. If that
							// is OFFLINE or incompatible, every queued step is discarded and only the
							// network disconnect remains.
							Connection connection = drive.Connection;
							if (connection.Status != ConnectionStatus.OFFLINE &&
								connection.IsDriveCompatible(drive))
							{
								Variable varFw = null;
								if (drive.FirmwareType == FirmwareType.TYPE_V1)
									varFw = drive.GetVariable("Drive.Status.Identification.FirmwareVersion");
								else if (drive.FirmwareType == FirmwareType.TYPE_I)
									varFw = drive.GetVariable("Drive.GIDs.System.ID.Identification.ProductRev");
								else if (drive.FirmwareType == FirmwareType.TYPE_RV)
									varFw = drive.GetVariable("Drive.ID.Identity.ProductRev");
								else if (drive.FirmwareType == FirmwareType.TYPE_XR)
									varFw = drive.GetVariable("Drive.identification.firmware_version");
								if (varFw != null) {
									info.Text = "Reading firmware version...";
									Refresh();
									actionStack.Push(new ActionState(NetworkAction.ActivateDrive, drive.Connection));
									actionStack.Push(new ActionState(NetworkAction.ReadVariable, varFw));
								}
							} else {
								actionStack.Clear();
								actionStack.Push(new ActionState(NetworkAction.DisconnectNetwork, connection.Network));
							}
						}
					}
					pop = true;
					break;
				case NetworkAction.WroteBlob:
					if (((Variable)actionState.obj).VarType == VarType.BLOB) {
						Variable v = (Variable)actionState.obj;
						actionStack.Pop();
						// This advances the blob cursor and the register address in DriveId, a
						// decimal string, by the chunk just written. For example, a DriveId of 100
						// with BlobTrans 120 becomes 220.
						v.BlobIndex += (int)v.BlobTrans;
						progressBar.Value = v.BlobIndex;
						int id = System.Convert.ToInt32(v.DriveId);
						v.DriveId = (id + v.BlobTrans).ToString();
					}
					pop = true;
					break;
				case NetworkAction.WriteVariable:
					// Blobs other than the UDP one go out in chunks of at most 120. If more
					// remains, this entry is replaced by WriteVariable, WroteBlob, WriteVariable,
					// and the write started below belongs to the new top entry. With a BlobSize of
					// 300, chunks of 120 go out at 0 and at 120, each followed by WroteBlob, then
					// a final 60 goes out from 240.
					if (((Variable)actionState.obj).VarType == VarType.BLOB)
					{
						Variable v = (Variable)actionState.obj;
						if (v.Designer != "UDP")
						{
							uint maxBlobTrans = 120;
							if (maxBlobTrans < v.BlobSize - v.BlobIndex) {
								v.BlobTrans = maxBlobTrans;
								actionStack.Pop();
								actionStack.Push(new ActionState(NetworkAction.WriteVariable, v));
								actionStack.Push(new ActionState(NetworkAction.WroteBlob, v));
								actionStack.Push(new ActionState(NetworkAction.WriteVariable, v));
							} else {
								// The last chunk, up to and including exactly 120, gets no
								// WroteBlob; the reply event pops this entry.
								v.BlobTrans = (uint)(v.BlobSize - v.BlobIndex);
							}
							if (v.BlobIndex == 0) {
								info.Text = "Writing Buffer...";
								progressBar.Value = 0;
								progressBar.Maximum = (int)v.BlobSize;
								progressBar.Visible = true;
							}
							// When WriteToDrive returns false, the entry is dropped and the loop
							// goes on instead of waiting for a reply.
							if (!v.WriteToDrive()) {
								actionStack.Pop();
								pop = true;
							}
						}
						else // special case
						{
							UDPNetwork udp;
							// The UDP blob goes through the current connection's UDP network,
							// addressed to that connection's IP. If there is no current
							// connection, or its address starts with COM, the write is skipped.
							if (networkManager.CurConnection != null && !networkManager.CurConnection.IPAddress.StartsWith("COM")) {
								udp = ((ModbusTCPNetwork)networkManager.CurConnection.Network).UDP;
								udp.NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);
								udp.NetworkEvent += new NetworkEventHandler(OnNetworkEvent);
								udp.IP = IPAddress.Parse(networkManager.CurConnection.IPAddress);
							}
							else {
								actionStack.Pop();
								pop = true;
								break;
							}
							info.Text = "Writing TCP configuration";
							Refresh();
							udp.SingleTransaction(null, TransactionType.Write, v);
							pop = true;
						}
					}
					else
					{
						if (!((Variable)actionState.obj).WriteToDrive()) {
							actionStack.Pop();
							pop = true;
						}
					}
					break;
				case NetworkAction.ReadVariable:
					// Blob reads go in parts. For TYPE_RV, one follow-up ReadVariable is queued
					// while BlobIndex is below BlobSegments. For other firmware, each read is at
					// most 120, and a follow-up is queued when more remains. The follow-up runs
					// after the read started below completes.
					if (((Variable)actionState.obj).VarType == VarType.BLOB)
					{
						Variable v = (Variable)actionState.obj;
						if (v.Designer != "UDP")
						{
							uint maxBlobTrans = 120;
							if (IsFirmware((Variable)actionState.obj, FirmwareType.TYPE_RV)) {
								if (v.BlobIndex < v.BlobSegments)
									actionStack.Push(new ActionState(NetworkAction.ReadVariable, v));
							} else {
								if (maxBlobTrans < v.BlobSize - v.BlobIndex) {
									v.BlobTrans = maxBlobTrans;
									actionStack.Push(new ActionState(NetworkAction.ReadVariable, v));
								} else {
									v.BlobTrans = (uint)(v.BlobSize - v.BlobIndex);
								}
							}
							// The bar is reset at the start of a blob, at BlobIndex 0 or at 1 on
							// TYPE_RV. Its maximum is the segment count on TYPE_RV and the blob
							// size otherwise.
							if (v.BlobIndex == 0 || (IsFirmware((Variable)actionState.obj, FirmwareType.TYPE_RV) && v.BlobIndex == 1)) {
								info.Text = "Reading Buffer...";
								progressBar.Value = 0;
								if (IsFirmware((Variable)actionState.obj, FirmwareType.TYPE_RV))
								{
									progressBar.Maximum = v.BlobSegments;
								}
								else
								{
									progressBar.Maximum = (int)v.BlobSize;
								}
								progressBar.Visible = true;
							}
							progressBar.Value = v.BlobIndex;
							// A TYPE_I read needs the BLObOffset register to equal BlobIndex. When
							// it differs, the offset is set and written, and pop keeps the loop
							// going. If the chunk was full, the follow-up pushed above is removed,
							// so this same entry is peeked again, now finds the offset equal and
							// starts the read. The offset write has no stack entry, so
							// OnNetworkEvent ignores its reply.
							if (IsFirmware((Variable)actionState.obj, FirmwareType.TYPE_I)) {
								Variable ioffset = ((Variable)actionState.obj).Connection.Drive.application.GetVariable("Drive.GIDs.ModbusA.Command.BLObOffset");
								if (ioffset != null) {
									if (ioffset.GetUint16() != v.BlobIndex) {
										ioffset.SetValue(v.BlobIndex);
										ioffset.WriteToDrive();
										if (v.BlobTrans == maxBlobTrans)
											actionStack.Pop();
										pop = true;
									}
									else {
										if (!((Variable)actionState.obj).ReadFromDrive()) {
											actionStack.Pop();
											pop = true;
										}
									}
								}
							}
							else {
								if (!((Variable)actionState.obj).ReadFromDrive()) {
									actionStack.Pop();
									pop = true;
								}
							}
						} 
						else // special case
						{
							UDPNetwork udp;
							// Uses the same UDP addressing as the UDP write above; ResetBlob runs
							// before the read.
							if (networkManager.CurConnection != null && !networkManager.CurConnection.IPAddress.StartsWith("COM")) {
								udp = ((ModbusTCPNetwork)networkManager.CurConnection.Network).UDP;
								udp.NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);
								udp.NetworkEvent += new NetworkEventHandler(OnNetworkEvent);
								udp.IP = IPAddress.Parse(networkManager.CurConnection.IPAddress);
							}
							else {
								actionStack.Pop();
								pop = true;
								break;
							}
							v.ResetBlob("True");
							info.Text = "Reading TCP configuration";
							Refresh();
							udp.SingleTransaction(null, TransactionType.Read, v);
							pop = true;
						}
					}
					else
					{
						// A plain read waits for its reply unless ReadFromDrive returns false.
						if (!((Variable)actionState.obj).ReadFromDrive()) {
							actionStack.Pop();
							pop = true;
						}
					}
					break;
				case NetworkAction.FlashUserParameters:
				{
					// Pops itself and, while the drive is connected, queues one WriteVariable of a
					// save command. The value is 2 for V1 and XR and the SaveUser enumeration for
					// TYPE_I. For TYPE_RV it is the Save command plus the User group, plus
					// UserTuning when that download flag is set. A missing enumeration adds
					// nothing to the TYPE_RV sum; on TYPE_I the command's current value is
					// written.
					actionStack.Pop();
					if (((Drive)actionState.obj).Connection != null && (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE || ((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE))
					{
						Variable cmd;
						cmd = null;
						if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_V1 ||
							((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_XR)
							cmd = ((Drive)actionState.obj).GetVariable("Drive.Control.System.Commands");
						else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_I)
							cmd = ((Drive)actionState.obj).GetVariable("Drive.GIDs.ModbusA.Command.GID");
						else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_RV)
							cmd = ((Drive)actionState.obj).GetVariable("Drive.Control.StoreParameters.StoreParameters6");
						if (cmd != null)
						{
							info.Text = "Flashing parameters...";
							Refresh();
							if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_V1 ||
								((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_XR)
								cmd.SetValue((ushort)2);
							else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_I)
							{
								Variable varCmd = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Basic.SaveUser");
								if (varCmd != null)
								{
									cmd.SetValue(varCmd.GetUint32());
								}
							} else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_RV)
							{
								uint rvCmd = 0;
								Variable varPartial = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Memory.PartialCommands.Save");
								Variable varUser = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Memory.Groups.User");
								Variable varUserTuning = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Memory.Groups.UserTuning");
								if (varPartial != null)
								{
									rvCmd += varPartial.GetUint32();
								}
								if (varUser != null)
								{
									rvCmd += varUser.GetUint32();
								}
								if ((networkManager.downloadLevels & (int)DownloadOptionFlags.User_Tuning) != 0
									&& varUserTuning != null)
								{
									rvCmd += varUserTuning.GetUint32();
								}
								cmd.SetValue(rvCmd);
							}
							actionStack.Push(new ActionState(NetworkAction.WriteVariable, cmd));
						}
					}
					pop = true;
					break;
				}
				case NetworkAction.FlashParameters1:
				{
					// Uses the TYPE_I command register whatever the firmware type; a drive without
					// that variable gets no write.
					actionStack.Pop();
					if (((Drive)actionState.obj).Connection != null && 
						(((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE || 
						((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE))
					{
						Variable cmd;
						cmd = ((Drive)actionState.obj).GetVariable("Drive.GIDs.ModbusA.Command.GID");
						if (cmd != null)
						{
							info.Text = "Flashing parameters...";
							Refresh();
							Variable varCmd = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Basic.SaveParam1");
							if (varCmd != null)
							{
								cmd.SetValue(varCmd.GetUint32());
							}
							actionStack.Push(new ActionState(NetworkAction.WriteVariable, cmd));
						}
					}
					pop = true;
					break;
				}
				case NetworkAction.FlashParameters2:
				{
					// The same as FlashParameters1, but with the SaveParam2 enumeration.
					actionStack.Pop();
					if (((Drive)actionState.obj).Connection != null && (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE || ((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE))
					{
						Variable cmd;
						cmd = ((Drive)actionState.obj).GetVariable("Drive.GIDs.ModbusA.Command.GID");
						if (cmd != null)
						{
							info.Text = "Flashing parameters...";
							Refresh();
							Variable varCmd = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Basic.SaveParam2");
							if (varCmd != null)
							{
								cmd.SetValue(varCmd.GetUint32());
							}
							actionStack.Push(new ActionState(NetworkAction.WriteVariable, cmd));
						}
					}
					pop = true;
					break;
				}
				case NetworkAction.FlashSystemParameters:
				{
					// Works like FlashUserParameters but with the system save. The value is 4 for
					// V1 and XR and SaveFactory for TYPE_I. For TYPE_RV it is the Save command
					// plus the Factory, FactoryCal and FactoryTuning groups, each added only if
					// present.
					actionStack.Pop();
					if (((Drive)actionState.obj).Connection != null && (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE || ((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE))
					{
						Variable cmd;
						cmd = null;
						if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_V1 ||
							((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_XR)
							cmd = ((Drive)actionState.obj).GetVariable("Drive.Control.System.Commands");
						else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_I)
							cmd = ((Drive)actionState.obj).GetVariable("Drive.GIDs.ModbusA.Command.GID");
						else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_RV)
							cmd = ((Drive)actionState.obj).GetVariable("Drive.Control.StoreParameters.StoreParameters6");
						if (cmd != null)
						{
							info.Text = "Flashing system parameters...";
							Refresh();
							if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_V1 ||
								((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_XR)
								cmd.SetValue((ushort)4);
							else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_I) {
								Variable varCmd = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Basic.SaveFactory");
								if (varCmd != null)
								{
									cmd.SetValue(varCmd.GetUint32());
								}
							}
							else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_RV)
							{
								uint rvCmd = 0;
								Variable varPartial = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Memory.PartialCommands.Save");
								Variable varFactory = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Memory.Groups.Factory");
								Variable varFactoryCal = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Memory.Groups.FactoryCal");
								Variable varFactoryTuning = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Memory.Groups.FactoryTuning");
								if (varPartial != null)
								{
									rvCmd += varPartial.GetUint32();
								}
								if (varFactory != null)
								{
									rvCmd += varFactory.GetUint32();
								}
								if (varFactoryCal != null)
								{
									rvCmd += varFactoryCal.GetUint32();
								}
								if (varFactoryTuning != null)
								{
									rvCmd += varFactoryTuning.GetUint32();
								}
								cmd.SetValue(rvCmd);
							}
							actionStack.Push(new ActionState(NetworkAction.WriteVariable, cmd));
						}
					}
					pop = true;
					break;
				}
				case NetworkAction.EnableProtectedWrite:
				{
					// Queues a write of the fixed key value to SecurityKey. In the system and
					// actuator write plans this runs just before the flash command.
					actionStack.Pop();
					if (((Drive)actionState.obj).Connection != null && (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE || ((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE))
					{
						Variable var;
						var = ((Drive)actionState.obj).GetVariable("Drive.Control.System.SecurityKey");
						if (var != null)
						{
							var.SetValue((ushort)0x5aA5);
							actionStack.Push(new ActionState(NetworkAction.WriteVariable, var));
						}
					}
					pop = true;
					break;
				}
				case NetworkAction.DisableProtectedWrite:
				{
					// Sets the same Variable to 0 after the flash command. The earlier key write
					// has already left the stack by the time this step runs.
					actionStack.Pop();
					if (((Drive)actionState.obj).Connection != null && (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE || ((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE))
					{
						Variable var;
						var = ((Drive)actionState.obj).GetVariable("Drive.Control.System.SecurityKey");
						if (var != null)
						{
							var.SetValue((ushort)0x0000);
							actionStack.Push(new ActionState(NetworkAction.WriteVariable, var));
						}
					}
					pop = true;
					break;
				}
				case NetworkAction.ValidateCommand:
				{
					// V1 and XR: reads the command register back with validateCommand set, and the
					// reply handler warns unless it reads 0. TYPE_I: writes the Restart command
					// instead, and the write reply only clears the flag. Other firmware types and
					// offline drives do nothing.
					actionStack.Pop();
					if (((Drive)actionState.obj).Connection != null && (((Drive)actionState.obj).Connection.Status == ConnectionStatus.ONLINE || ((Drive)actionState.obj).Connection.Status == ConnectionStatus.ACTIVE))
					{
						if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_V1 ||
							((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_XR)
						{
							Variable cmd;
							cmd = ((Drive)actionState.obj).GetVariable("Drive.Control.System.Commands");
							if (cmd != null)
							{
								info.Text = "Validating...";
								Refresh();
								actionStack.Push(new ActionState(NetworkAction.ReadVariable, cmd));
								validateCommand = true;
							}
						}
						else if (((Drive)actionState.obj).FirmwareType == FirmwareType.TYPE_I)
						{
							Variable cmd;
							cmd = ((Drive)actionState.obj).GetVariable("Drive.GIDs.ModbusA.Command.GID");
							if (cmd != null)
							{
								Variable varCommand = ((Drive)actionState.obj).GetVariable("Drive.Enumerations.Commands.Basic.Restart");
								if (varCommand != null)
								{
									cmd.SetValue(varCommand.GetUint32());
									info.Text = "Restarting...";
									Refresh();
									actionStack.Push(new ActionState(NetworkAction.WriteVariable, cmd));
									validateCommand = true;
								}
							}
						}
					}
					pop = true;
					break;
				}
				}
				if (!pop)
					break;
			}
		}

		/// <summary>
		/// Leaves the dialog showing its final state for about a second before the tick handler
		/// closes it.
		/// </summary>
		private void EndAction()
		{
			actionTimer.Interval = 1000;
			actionTimer.Start();
		}

		private void OnActionTimerTick(object sender, EventArgs e)
		{
			// The timer is stopped before Close so it cannot tick again while the form closes.
			actionTimer.Stop();
			Close();
		}

		/// <summary>
		/// Undoes the subscriptions made while the dialog ran, on every network and on each
		/// ModbusTCP network's UDP side, then removes temporary connections. Connections whose ping
		/// reply cleared IsTemporary in OnNetworkEvent are kept.
		/// </summary>
		private void OnClosed(object sender, EventArgs e)
		{
			actionTimer.Stop();
			foreach (DataRow row in networkManager.networksTable.Rows)
			{
				((Network)row[0]).NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);	
				if (row[0] is ModbusTCPNetwork)
					((ModbusTCPNetwork)row[0]).UDP.NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);
			}
			networkManager.connectionsTable.RemoveTemporaryConnections();
		}

		/// <summary>
		/// Matches a network event against the step on top of the stack and ignores events that do
		/// not fit it, since any subscribed network may raise them. When the step is done it is
		/// popped, and NextAction resumes the run from inside this handler.
		/// </summary>
		private void OnNetworkEvent(Network network, NetworkEventID e, object obj)
		{
			bool pop = false;

			// Once the run has ended the stack is empty, and late events are dropped.
			if (actionStack.Count == 0)
				return;
			ActionState actionState = (ActionState)actionStack.Peek();
			switch (actionState.action)
			{
			case NetworkAction.ConnectNetwork:
			case NetworkAction.DisconnectNetwork:
				// For these events, obj carries the resulting NetworkStatus.
				if (e == NetworkEventID.EndTimeout)
				{
					if (actionState.action == NetworkAction.ConnectNetwork && (NetworkStatus)obj != NetworkStatus.CONNECTED)
					{
                        MessageBox.Show("Unable to connect to " + ((Network)actionState.obj).Name + " network\n\n" + ((Network)actionState.obj).connectErrorMessage);
					}
					pop = true;
				}
				break;
			case NetworkAction.ReadVariable:
				if (e == NetworkEventID.EndSingleTransaction)
				{
					if (((Transaction)obj).dtt == TransactionType.Read || ((Transaction)obj).dtt == TransactionType.ReadGID)
					{
						// The dobj check ties the reply to this variable, so replies for other
						// variables do not pop the step.
						if (((Transaction)obj).dobj == actionState.obj)
						{
							TransactionResult tr = ((Transaction)obj).result;
							if (tr != TransactionResult.Complete)
							{
								// OK moves on to the next action; Cancel closes the dialog and runs no
								// further step.
								if (MessageBox.Show("The following error occurred while reading variable " + actionState.obj.ToString() + "\n   " + tr.ToString(),
													"Read Variable Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
								{
									Close();
									return;
								}
							}
							// The command register of a V1 or XR drive reads back 0 once the
							// drive has carried out the save command.
							else if (validateCommand && ((Variable)actionState.obj).GetUint32() != 0)
							{
								MessageBox.Show("The " + (ui.IsValveProduct ? "actuator" : "drive") + " did not confirm the save command (" + actionState.obj.ToString() +
									" reads back " + ((Variable)actionState.obj).GetString() + ").", "Save Not Confirmed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							// The flag is cleared after any matching read, with or without an
							// error, so the check applies only to the read that ValidateCommand
							// queued.
							validateCommand = false;
							pop = true;
						}
					}
				}
				break;
			case NetworkAction.WriteVariable:
				if (e == NetworkEventID.EndSingleTransaction)
				{
					if (((Transaction)obj).dtt == TransactionType.Write || ((Transaction)obj).dtt == TransactionType.WriteGID)
					{
						if (((Transaction)obj).dobj == actionState.obj)
						{
							TransactionResult tr = ((Transaction)obj).result;
							if (tr != TransactionResult.Complete)
							{
								// As for reads, Cancel closes the dialog and abandons the
								// remaining steps, while OK pops the failed write and goes on.
								if (MessageBox.Show("The following error occurred while writing variable " + actionState.obj.ToString() + "\n   " + tr.ToString(),
													"Write Variable Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
								{
									Close();
									return;
								}
							}
							// This clears the flag set for the TYPE_I restart write that
							// ValidateCommand queues.
							validateCommand = false;
							pop = true;
						}
					}
				}
				break;
			case NetworkAction.ScanConnection:
				if (e == NetworkEventID.EndSingleTransaction && ((Transaction)obj).dtt == TransactionType.Ping)
				{
					if (((Transaction)obj).dc == (Connection)actionState.obj)
					{
						Transaction transaction = (Transaction)obj;
						Connection connection = transaction.dc;
						// A ready device, or any answer when commissioning is allowed, becomes a
						// kept, named connection, and its network is marked Scanned so ScanCheck
						// stays quiet. ACTIVE is not lowered to ONLINE.
						if (transaction.result == TransactionResult.Complete) {
							PingTransactionResult dtr = transaction.dobj as PingTransactionResult;
							if (dtr != null && (dtr.Ready || ui.allowCommissioning)) {
								connection.Name = dtr.Name;
								connection.DriveType = dtr.DriveType;
								if (connection.Status != ConnectionStatus.ACTIVE)
									connection.Status = ConnectionStatus.ONLINE;
								connection.IsTemporary = false;
								connection.Network.Scanned = true;
							}
							else {
								connection.Status = ConnectionStatus.OFFLINE;
							}
						} else {
							// With commissioning allowed, a ModbusTCP device that timed out is
							// still kept and its network counted as scanned, although the
							// connection is set OFFLINE.
							if (transaction.result == TransactionResult.Timeout &&
								ui.allowCommissioning == true &&
								connection.Network.NetworkType == NetworkType.ModbusTCP) {
								connection.IsTemporary = false;
								connection.Network.Scanned = true;
							}
							connection.Status = ConnectionStatus.OFFLINE;
						}
						pop = true;
					}
				}
				break;
			// ScanUDP pops itself in NextAction right after its ping call, which delivers the
			// reply during the call. There is no pop here for that reason.
			case NetworkAction.ScanUDP:
				if (e == NetworkEventID.EndSingleTransaction && ((Transaction)obj).dtt == TransactionType.Ping)
				{
					Transaction transaction = (Transaction)obj;
					PingUDPTransactionResult dtr = transaction.dobj as PingUDPTransactionResult;
					if (dtr != null) {
						if (((UDPNetwork)network).NTType == NetworkType.ModbusTCP) {
							((UDPNetwork)network).TCP.IP = dtr.ipAddresses;
							((UDPNetwork)network).TCP.MAC = dtr.macIDs;
						}
						// The handler removes itself from the UDP network after a usable reply;
						// ScanUDP and the UDP read and write add it again before each use.
						network.NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);
					}
				}
				break;
			// ScanCheck, ScanNetwork and ScanDrive never wait for an event in NextAction, so there
			// is nothing to match here.
			case NetworkAction.ScanCheck:
				break;
			case NetworkAction.ScanNetwork:
				break;
			case NetworkAction.ScanDrive:
				break;
            default:
                break;
			}
			// Here pop means the top entry is finished. It is removed before NextAction so the
			// step below can run or repeat.
			if (pop)
			{
				actionStack.Pop();
				NextAction();
			}
		}

		/// <summary>
		/// The variable that holds the firmware version for the drive's firmware type; null if none.
		/// </summary>
		private static Variable FirmwareVariable(Drive drive)
		{
			// Used by ActivateDrive; ConnectDrives makes the same choice inline.
			if (drive.FirmwareType == FirmwareType.TYPE_V1)
				return drive.GetVariable("Drive.Status.Identification.FirmwareVersion");
			if (drive.FirmwareType == FirmwareType.TYPE_I)
				return drive.GetVariable("Drive.GIDs.System.ID.Identification.ProductRev");
			if (drive.FirmwareType == FirmwareType.TYPE_RV)
				return drive.GetVariable("Drive.ID.Identity.ProductRev");
			if (drive.FirmwareType == FirmwareType.TYPE_XR)
				return drive.GetVariable("Drive.identification.firmware_version");
			return null;
		}

		/// <summary>
		/// True when the variable's connection is bound to a drive of this firmware type.
		/// </summary>
		private static bool IsFirmware(Variable v, FirmwareType type)
		{
			// Returns false when the variable has no connection or the connection has no drive, so
			// an unbound variable never takes the TYPE_RV or TYPE_I paths in ReadVariable.
			return v.Connection != null && v.Connection.Drive != null && v.Connection.Drive.FirmwareType == type;
		}
    }
}
