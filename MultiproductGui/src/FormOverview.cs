/*
 * Shows the camera stations as a tree and lets the user add, remove or reconfigure them. Each
 * station is a top-level node, with child nodes for its camera, pan-and-tilt unit and lamp, and
 * detail lines under those. BuildTree rebuilds the whole tree from the shared Cameras collection
 * after every change, so top-level node i always stands for Cameras[i], and getCameraIndex turns
 * any selected node back into that index. The setup handlers close the station's serial ports, run
 * a dialog, reopen the ports, then rebuild the tree and reselect the station. NetworkValidate
 * finds network ids that clash on the same serial port, and BuildTree paints those in red.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ElteTor;

namespace MultiproductGui
{
    public class FormOverview : FenriZo.FormDialog
    {
        /// <summary>
        /// Holds the result of NetworkValidate for one station, one flag per component. BuildTree
        /// uses each flag to colour that component's Network Id line black or red.
        /// </summary>
        private class ComponentIdsValid
        {
            public bool CamValid;
            public bool PtValid;
            public bool LampValid;

            /// <summary>
            /// Every flag starts true and is only ever cleared, so a component stays valid unless
            /// NetworkValidate finds a clash for it.
            /// </summary>
            public ComponentIdsValid()
            {
                CamValid = true;
                PtValid = true;
                LampValid = true;
            }
        }
        
        // True if the user has changed any settings whilst in the setup forms
        public bool SetupChanged { get; private set; }

        // Reference to the collection of camera stations
        private Collection<CameraStation> Cameras;

        // Array of cameras attached to this computer
        private SyvezaVideoDisplay.VideoDisplay.Camera[] cs;

        private TreeView treeView1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miCameraSetup;
        private ToolStripMenuItem miNetworkSettings;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnSetup;
        private Button btnNetwork;
        private ToolStripMenuItem miDeviceInfo;

        private IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cameras">Reference to a collection of camera stations</param>
        public FormOverview(Collection<CameraStation> cameras)
        {
            // This must run before BuildTree, which uses treeView1 and the buttons it creates.
            InitializeComponent();

            // The collection is kept by reference, so add, remove and replace act directly on the
            // caller's stations.
            Cameras = cameras;
            try
            {
                // If the local camera list cannot be read, cs becomes empty. Every capture device
                // lookup in BuildTree then falls into its catch and shows the stored device name.
                cs = SyvezaVideoDisplay.VideoDisplay.LocalCameras;
            }
            catch { cs = new SyvezaVideoDisplay.VideoDisplay.Camera[0]; }
            BuildTree();
        }

        /// <summary>
        /// Rebuild the tree from the camera collection
        /// </summary>
        private void BuildTree()
        {
            // The tree is rebuilt in collection order. getCameraIndex depends on top-level node
            // positions matching Cameras indices.
            treeView1.Nodes.Clear();

            foreach (CameraStation cam in Cameras)
            {

                // Validation runs before the nodes are built so each Network Id line can be
                // coloured as it is added.
                ComponentIdsValid valid = NetworkValidate(cam);

                // Add station name
                TreeNode node = new TreeNode(cam.Name + " ");
                // A station with its camera disabled gets no camera branch, though its
                // pan-and-tilt and lamp branches may still appear.
                if (cam.CamEnabled)
                {
                    node.Nodes.Add("Camera:   " + cam.CameraDriver.Name);
                    node.LastNode.Nodes.Add("Network Id:     " + cam.CameraDriver.NetworkId.ToString());
                    // After the Add, LastNode.LastNode is the Network Id line just created. It
                    // turns red when NetworkValidate found a clash for the camera id.
                    node.LastNode.LastNode.ForeColor = (valid.CamValid ? Color.Black : Color.Red);
                    node.LastNode.Nodes.Add("Serial Port:    " + cam.CameraSerialPort);
                    // An empty stored device name is shown as "None" without any lookup.
                    if (cam.CaptureDevice.DeviceName.Length > 0)
                    {
                        try
                        {
                            // Single throws when no local camera, or more than one, has this
                            // moniker. Both cases land in the catch below and show the stored name
                            // instead.
                            SyvezaVideoDisplay.VideoDisplay.Camera cd = cs.Single(c => c.MonikerString == cam.CaptureDevice.MonikerString);
                            if (cd.Name != null)
                                node.LastNode.Nodes.Add("Capture Device: " + cd.Name);
                            else
                            {
                                string cdtext = "Capture Device: " + cam.CaptureDevice.DeviceName;
                                // "(Not attached)" is added unless the stored name is "none" in
                                // any letter case. For example, "None" gets no suffix but "USB
                                // Grabber" becomes "USB Grabber (Not attached)".
                                if (cam.CaptureDevice.DeviceName.ToLower() != "none")
                                    cdtext += " (Not attached)";
                                node.LastNode.Nodes.Add(cdtext);
                            }
                        }
                        catch
                        {
                            string cdtext = "Capture Device: " + cam.CaptureDevice.DeviceName;
                            if (cam.CaptureDevice.DeviceName.ToLower() != "none")
                                cdtext += " (Not attached)";
                            node.LastNode.Nodes.Add(cdtext);
                        }
                    }
                    else
                    {
                        node.LastNode.Nodes.Add("Capture Device: None");
                    }
                }
                // A pan-and-tilt driver with the same name as the camera driver is not listed
                // again, since that driver is already shown under the camera.
                if (cam.PTDriver.Name != "None" && cam.PTDriver.Name != cam.CameraDriver.Name)
                {
                    node.Nodes.Add("P&T Unit: " + cam.PTDriver.Name);
                    node.LastNode.Nodes.Add("Network Id:     " + cam.PTDriver.NetworkId.ToString());
                    node.LastNode.LastNode.ForeColor = (valid.PtValid ? Color.Black : Color.Red);
                    node.LastNode.Nodes.Add("Serial Port:    " + cam.PTSerialPort);
                }
                // The lamp is skipped in the same way when its driver name matches the camera or
                // pan-and-tilt driver.
                if (cam.LampDriver.Name != "None" && cam.LampDriver.Name != cam.CameraDriver.Name && 
                    cam.LampDriver.Name != cam.PTDriver.Name)
                {
                    node.Nodes.Add("Lamp:     " + cam.LampDriver.Name);
                    node.LastNode.Nodes.Add("Network Id:     " + cam.LampDriver.NetworkId.ToString());
                    node.LastNode.LastNode.ForeColor = (valid.LampValid ? Color.Black : Color.Red);
                    node.LastNode.Nodes.Add("Serial Port:    " + cam.LampSerialPort);
                }
                // Component nodes use 11-point regular text and detail lines use 8-point italic.
                // Station nodes keep the tree's 12-point bold font.
                foreach (TreeNode child in node.Nodes)
                {
                    child.NodeFont = new Font(treeView1.Font.FontFamily, 11, FontStyle.Regular);
                    foreach (TreeNode grandkid in child.Nodes)
                    {
                        grandkid.NodeFont = new Font(treeView1.Font.FontFamily, 8, FontStyle.Italic);
                    }
                }
                
                // Add node to tree
                treeView1.Nodes.Add(node);
            }

            // Remove, Setup and Network need a station to work on, so they are disabled when the
            // list is empty. Add always stays enabled.
            treeView1.ExpandAll();
            btnRemove.Enabled = treeView1.Nodes.Count > 0;
            btnSetup.Enabled = treeView1.Nodes.Count > 0;
            btnNetwork.Enabled = treeView1.Nodes.Count > 0;
        }

        /// <summary>
        /// Compute index of currently selected camera in the tree
        /// </summary>
        /// <returns>Index of camera within collection</returns>
        private int getCameraIndex()
        {
            // Any level of the tree can be selected. The loop climbs to the station node, whose
            // index is the station's index in the collection.
            TreeNode child = treeView1.SelectedNode;
            // -1 while no node is selected, so the buttons then do nothing.
            if (child == null)
                return -1;
            // For example, a Serial Port line under the camera of the third station climbs two
            // parents and returns 2.
            while (child.Parent != null)
            {
                child = child.Parent;
            }
            return child.Index;
        }

        /// <summary>
        /// Called when the user opens the setup of the selected camera station
        /// </summary>
        private void cameraSetup(object sender, EventArgs e)
        {
            // Both btnSetup and the "Camera Setup" menu item call this handler.
            int Index = getCameraIndex();
            if (Index < 0) return;
            CameraStation Cam = Cameras[Index];

            // Close serial ports before lauching the setup gui and re-open in case some
            // inappropriate stuff is input in the dialog
            Cam.CameraDriver.CloseSerialPort();
            // All three drivers are closed even when they share one driver name. InitSerialPort
            // below reopens them.
            Cam.PTDriver.CloseSerialPort();
            Cam.LampDriver.CloseSerialPort();

            // Open the Camera Setup Dialog ...
            FormCamSetup form = new FormCamSetup(Cam);

            // ... and get the result
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // On OK the dialog's station replaces the entry, so Cam may no longer be the
                // object in the collection. SetupChanged is set only on OK.
                Cameras[Index] = form.Camera;
                SetupChanged = true;
            }
            // The station at Index, the dialog's on OK and the unchanged one after Cancel, gets
            // its ports opened again.
            CameraStation.InitSerialPort(Cameras[Index]);
            // The form is disposed only after form.Camera has been read.
            form.Dispose();

            // Reinitialise the tree and make the correct selection
            BuildTree();
            // BuildTree clears the selection. The station count is unchanged, so Nodes[Index]
            // still exists and the station is reselected.
            treeView1.SelectedNode = treeView1.Nodes[Index];
            treeView1.Select();
        }

        private void networkSetup(object sender, EventArgs e)
        {
            // Both btnNetwork and the "Network Settings" menu item call this handler.
            int Index = getCameraIndex();
            if (Index < 0) return;
            CameraStation Cam = Cameras[Index];

            // Close serial ports before lauching the setup gui and re-open in case some
            // inappropriate stuff is input in the dialog
            Cam.CameraDriver.CloseSerialPort();
            Cam.PTDriver.CloseSerialPort();
            Cam.LampDriver.CloseSerialPort();

            // Open the Network Setup Dialog
            FormNetworkSetup form = new FormNetworkSetup();
            // The dialog gets the selected station itself, and its result is not checked.
            // SetupChanged is therefore set however the dialog was closed.
            form.Camera = Cam;
            form.ShowDialog(this);
            form.Dispose();
            // Ports are reopened on Cam, the same object that was handed to the dialog.
            CameraStation.InitSerialPort(Cam);
            SetupChanged = true;

            // Reinitialise the tree and make the correct selection
            BuildTree();
            treeView1.SelectedNode = treeView1.Nodes[Index];
            treeView1.Select();
        }        

        // Get the device info of the selected component
        private void miDeviceInfo_Click(object sender, EventArgs e)
        {
            int Index = getCameraIndex();
            if (Index < 0) return;
            CameraStation Cam = Cameras[Index];

            DeviceInfo info;
            DriverBase driver;

            TreeNode node = treeView1.SelectedNode;

            // The menu hides this item for station nodes, so node.Parent is not null here. A
            // detail line is stepped up to its component node.
            if (node.Parent.Parent != null)
                node = node.Parent;

            // Component text ends with its driver name, so the driver is found by a
            // case-insensitive suffix match, tried for camera, then pan-and-tilt. Anything else is
            // treated as the lamp.
            if (node.Text.EndsWith(Cam.CameraDriver.Name, StringComparison.CurrentCultureIgnoreCase))
                driver = Cam.CameraDriver;
            else if (node.Text.EndsWith(Cam.PTDriver.Name, StringComparison.CurrentCultureIgnoreCase))
                driver = Cam.PTDriver;
            else 
                driver = Cam.LampDriver;

            try
            {
                // Any exception from the query is caught below and its message is shown instead of
                // the info box.
                info = driver.GetDeviceInfo();

                // Each field is one "label:\ttext" line. Miscellaneous pairs are added below in
                // the same form.
                string message = "Device Serial Nr.:\t" + info.SerialNumber + 
                                    "\r\nSoftware Version:\t" + info.SWVersion + 
                                    "\r\nProtocol Version:\t" + info.ProtocolVersion;

                if (info.Miscellaneous != null)
                {
                    foreach (KeyValuePair<String, String> pair in info.Miscellaneous)
                    {
                        message += "\r\n" + pair.Key + ":\t" + pair.Value;
                    }
                }

                MessageBox.Show(this, message, "Device Info - " + driver.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// Select the right clicked node before setting context menu
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click selects the node before the context menu opens, so Opening and the
            // menu handlers act on the clicked node.
            if (e.Button == MouseButtons.Right)
                treeView1.SelectedNode = e.Node;
        }

        /// <summary>
        /// User added a station via the button.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A blank setup dialog is used for a new station. On Cancel nothing is added, and the
            // form is disposed either way.
            FormCamSetup form = new FormCamSetup();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // SetNewId gives the station an id before it joins the collection.
                form.Camera.SetNewId();
                Cameras.Add(form.Camera);
                BuildTree();
                try
                {
                    // The new station is last in the collection, so its node is the last node in
                    // the tree.
                    treeView1.SelectedNode = treeView1.Nodes[treeView1.Nodes.Count - 1];
                }
                catch { };
                treeView1.Select();
                SetupChanged = true;
            }
            form.Dispose();
        }


        /// <summary>
        /// User removed a station via the button
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            int Index = getCameraIndex();
            if (Index < 0) return;

            string mess = "Are you sure you want to remmove the following camera station?\r\n\r\n";
            mess += Cameras[Index].Name;
            if (MessageBox.Show(this, mess, "Confirm Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The station is disposed before removal so its ports are released.
                Cameras[Index].Dispose(); // stop anything else trying to access ports on the camera
                Cameras.RemoveAt(Index);  // Remove the camera station
                BuildTree();              // Refill the list
                // Selection moves to the previous station, or to the first one when index 0 was
                // removed. For example, removing index 3 selects 2. If the list is now empty,
                // Nodes[0] throws and the empty catch ignores it.
                Index = Index - 1 < 0 ? 0 : Index - 1;
                try
                {
                    treeView1.SelectedNode = treeView1.Nodes[Index];
                }
                catch { }
                treeView1.Select();
                SetupChanged = true;
            }
        }

        //
        // Check for duplicate Network Ids here. Marks them in red if they shouldn't be
        // shared.
        // If components use the same driver on a station, the Id is shared OK.
        //
        private ComponentIdsValid NetworkValidate(CameraStation cam)
        {
            // Within one station, a component is flagged when another component on the same serial
            // port has the same positive id but a different driver name. For example, camera
            // driver A and pan-and-tilt driver B both with id 1 on COM1 are both red. If both used
            // driver A, the id would be shared and stay black.
            ComponentIdsValid valid = new ComponentIdsValid();

            // Check the camera
            if (cam.CameraDriver.NetworkId > 0 &&
                cam.CameraDriver.Name != cam.PTDriver.Name && cam.CameraSerialPort == cam.PTSerialPort &&
                cam.CameraDriver.NetworkId == cam.PTDriver.NetworkId && cam.PTDriver.NetworkId > 0 ||
                cam.CameraDriver.Name != cam.LampDriver.Name && cam.CameraSerialPort == cam.LampSerialPort &&
                cam.CameraDriver.NetworkId == cam.LampDriver.NetworkId && cam.LampDriver.NetworkId > 0)
                    valid.CamValid = false;

            // Check the PT
            if (cam.PTDriver.NetworkId > 0 && (
                (cam.PTDriver.Name != cam.CameraDriver.Name && cam.PTSerialPort == cam.CameraSerialPort &&
                 cam.PTDriver.NetworkId == cam.CameraDriver.NetworkId && cam.CameraDriver.NetworkId > 0 ||
                 cam.PTDriver.Name != cam.LampDriver.Name && cam.PTSerialPort == cam.LampSerialPort &&
                 cam.PTDriver.NetworkId == cam.LampDriver.NetworkId && cam.LampDriver.NetworkId > 0)))
                    valid.PtValid = false;

            // Check the Lamp
            if (cam.LampDriver.NetworkId > 0 && (
                (cam.LampDriver.Name != cam.PTDriver.Name && cam.LampSerialPort == cam.PTSerialPort &&
                 cam.LampDriver.NetworkId == cam.PTDriver.NetworkId && cam.PTDriver.NetworkId > 0 ||
                 cam.LampDriver.Name != cam.CameraDriver.Name && cam.LampSerialPort == cam.CameraSerialPort &&
                 cam.LampDriver.NetworkId == cam.CameraDriver.NetworkId && cam.CameraDriver.NetworkId > 0)))
                    valid.LampValid = false;

            // Compare to each other camera
            if (valid.CamValid && cam.CameraDriver.NetworkId > 0 ||
                valid.PtValid && cam.PTDriver.NetworkId > 0 ||
                valid.LampValid && cam.LampDriver.NetworkId > 0)
            {
                // The loop is skipped when no component still has a positive id and a valid flag,
                // because then nothing more can be flagged. othercam != cam excludes the station
                // itself by reference.
                foreach (CameraStation othercam in Cameras)
                {
                    if (othercam != cam)
                    {
                        // Across stations, driver names are not compared. Any component of another
                        // station on the same port with the same id flags this one, even when the
                        // driver is the same.
                        if (cam.CameraDriver.NetworkId > 0 && valid.CamValid &&
                            (cam.CameraSerialPort == othercam.CameraSerialPort &&
                             cam.CameraDriver.NetworkId == othercam.CameraDriver.NetworkId ||
                             cam.CameraSerialPort == othercam.PTSerialPort &&
                             cam.CameraDriver.NetworkId == othercam.PTDriver.NetworkId ||
                             cam.CameraSerialPort == othercam.LampSerialPort &&
                             cam.CameraDriver.NetworkId == othercam.LampDriver.NetworkId))
                                valid.CamValid = false;
                        if (cam.PTDriver.NetworkId > 0 && valid.PtValid &&
                            (cam.PTSerialPort == othercam.CameraSerialPort &&
                             cam.PTDriver.NetworkId == othercam.CameraDriver.NetworkId ||
                             cam.PTSerialPort == othercam.PTSerialPort && 
                             cam.PTDriver.NetworkId == othercam.PTDriver.NetworkId ||
                             cam.PTSerialPort == othercam.LampSerialPort &&
                             cam.PTDriver.NetworkId == othercam.LampDriver.NetworkId))
                                valid.PtValid = false;
                        if (cam.LampDriver.NetworkId > 0 && valid.LampValid &&
                            (cam.LampSerialPort == othercam.CameraSerialPort &&
                             cam.LampDriver.NetworkId == othercam.CameraDriver.NetworkId ||
                             cam.LampSerialPort == othercam.PTSerialPort &&
                             cam.LampDriver.NetworkId == othercam.PTDriver.NetworkId ||
                             cam.LampSerialPort == othercam.LampSerialPort &&
                             cam.LampDriver.NetworkId == othercam.LampDriver.NetworkId))
                                valid.LampValid = false;
                    }
                }
            }
            return valid;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                e.Cancel = true;
                return;
            }

            // Depth is 0 for a station, 1 for a component and 2 for a detail line. Device info is
            // offered only below station level.
            int depth = 0;
            for (TreeNode node = treeView1.SelectedNode; node.Parent != null; node = node.Parent)
            {
                depth++;
            }
            miDeviceInfo.Visible = depth > 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it frees the menu too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds and places the controls and wires their events. btnSetup and miCameraSetup
        /// share cameraSetup, and btnNetwork and miNetworkSettings share networkSetup.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            treeView1 = new TreeView();
            contextMenuStrip1 = new ContextMenuStrip(components);
            miCameraSetup = new ToolStripMenuItem();
            miNetworkSettings = new ToolStripMenuItem();
            miDeviceInfo = new ToolStripMenuItem();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnAdd = new Button();
            btnRemove = new Button();
            btnSetup = new Button();
            btnNetwork = new Button();
            contextMenuStrip1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // treeView1
            treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeView1.ContextMenuStrip = contextMenuStrip1;
            treeView1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            treeView1.Indent = 20;
            treeView1.ItemHeight = 25;
            treeView1.Location = new Point(12, 51);
            treeView1.Name = "treeView1";
            treeView1.Size = new Size(440, 341);
            treeView1.TabIndex = 0;
            treeView1.NodeMouseClick += treeView1_NodeMouseClick;

            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { miCameraSetup, miNetworkSettings, miDeviceInfo });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(165, 70);
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;

            // miCameraSetup
            miCameraSetup.Name = "miCameraSetup";
            miCameraSetup.Size = new Size(164, 22);
            miCameraSetup.Text = "Camera Setup";
            miCameraSetup.Click += cameraSetup;

            // miNetworkSettings
            miNetworkSettings.Name = "miNetworkSettings";
            miNetworkSettings.Size = new Size(164, 22);
            miNetworkSettings.Text = "Network Settings";
            miNetworkSettings.Click += networkSetup;

            // miDeviceInfo
            miDeviceInfo.Name = "miDeviceInfo";
            miDeviceInfo.Size = new Size(164, 22);
            miDeviceInfo.Text = "Get Device Info";
            miDeviceInfo.Click += miDeviceInfo_Click;

            // flowLayoutPanel1
            flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel1.Controls.Add(btnAdd);
            flowLayoutPanel1.Controls.Add(btnRemove);
            flowLayoutPanel1.Controls.Add(btnSetup);
            flowLayoutPanel1.Controls.Add(btnNetwork);
            flowLayoutPanel1.Location = new Point(12, 12);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(440, 33);
            flowLayoutPanel1.TabIndex = 1;

            // btnAdd
            btnAdd.AutoSize = true;
            btnAdd.Location = new Point(0, 0);
            btnAdd.Margin = new Padding(0);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(66, 29);
            btnAdd.TabIndex = 0;
            btnAdd.Text = "Add";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;

            // btnRemove
            btnRemove.AutoSize = true;
            btnRemove.Location = new Point(66, 0);
            btnRemove.Margin = new Padding(0);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(92, 29);
            btnRemove.TabIndex = 0;
            btnRemove.Text = "Remove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += btnRemove_Click;

            // btnSetup
            btnSetup.AutoSize = true;
            btnSetup.Location = new Point(158, 0);
            btnSetup.Margin = new Padding(0);
            btnSetup.Name = "btnSetup";
            btnSetup.Size = new Size(96, 29);
            btnSetup.TabIndex = 0;
            btnSetup.Text = "Open Setup";
            btnSetup.UseVisualStyleBackColor = true;
            btnSetup.Click += cameraSetup;

            // btnNetwork
            btnNetwork.AutoSize = true;
            btnNetwork.Location = new Point(254, 0);
            btnNetwork.Margin = new Padding(0);
            btnNetwork.Name = "btnNetwork";
            btnNetwork.Size = new Size(131, 29);
            btnNetwork.TabIndex = 0;
            btnNetwork.Text = "Network Settings";
            btnNetwork.UseVisualStyleBackColor = true;
            btnNetwork.Click += networkSetup;

            // FormOverview
            AutoScaleDimensions = new SizeF(9F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderWidth = 10;
            CaptionWidth = 40;
            ClientSize = new Size(464, 404);
            Controls.Add(flowLayoutPanel1);
            Controls.Add(treeView1);
            Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            MinimumSize = new Size(484, 454);
            Name = "FormOverview";
            Text = "System Overview";
            contextMenuStrip1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
