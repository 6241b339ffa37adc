/*
 * Drives the station setup windows of the main form through GuiRig. Each test builds a rig from
 * station rows, serves SyvezaDevice objects on named ports and starts the main form. Handlers for
 * dialogs and message boxes (InDialog, WhenOpen, AnswerMessageBox) are registered before the click
 * or start that opens them, so they run when the window appears. Afterwards the tests check the
 * form's Cameras list, the station combo box and the text of StationFile.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceStandIn;
using VideoDisplayCamera = SyvezaVideoDisplay.VideoDisplay.Camera;
using MultiproductGui;
using Xunit;
using static Tests.FenriZo.Ui;
using static Tests.Gui.GuiRig;

namespace Tests.Gui
{
    public class StationTests
    {
        /// <summary>
        /// Driver names as the driver combo boxes list them. HdCamera serves as both camera and
        /// pan/tilt driver, and LampHub is picked as a lamp driver.
        /// </summary>
        const string HdCamera = "OE14-522LED HD-PTZ";
        const string LampHub = "OE11-100 SeaLED System";
        const string HdOnly = "OE14-522 HD-PTZ";

        [Fact]
        public void StartShowsEnabledStationsAndOffersTheOthersInTheOverview()
        {
            // Pier's row lacks a flag, so Pier alone is skipped.
            string pier = Station(3, "Pier", "None", "", 0).Replace("<paninverted>false</paninverted>", "");
            using (var rig = new GuiRig(Station(1, "Harbour", HdCamera, "Cam1", 2), pier, Station(2, "Quay", LampHub, "Gone", 4)))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                rig.Serve("Gone", new SyvezaDevice(4));
                // Disposing the last server makes Quay's port "Gone" unreachable. Quay then
                // appears in the overview tree but not in cmboSelect, which lists only Harbour.
                rig.Servers.Last().Dispose();

                string[] tree = null;
                // Answers with Yes the message box shown while starting. The overview handler then
                // records the trimmed top-level node texts and closes the window.
                AnswerMessageBox("Yes");
                WhenOpen<FormOverview>(overview =>
                {
                    tree = Field<TreeView>(overview, "treeView1").Nodes.Cast<TreeNode>().Select(n => n.Text.Trim()).ToArray();
                    overview.Close();
                });
                var form = rig.Start();
                // Start returns before the overview handler has run, so the test polls until tree
                // is filled.
                WaitFor(() => tree != null);
                Assert.Equal(new[] { "Harbour", "Quay" }, tree);
                var select = rig.Control<ComboBox>("cmboSelect");
                Assert.Equal(new[] { "Harbour" }, select.Items.Cast<string>().ToArray());
            }
        }
    
        /// <summary>
        /// Selects by visible text: VideoDisplayCamera items are matched on Name, and all other
        /// items on the combo's display text. If nothing matches, IndexOf gives -1, which clears
        /// the selection.
        /// </summary>
        static void Pick(ComboBox combo, string item)
        {
            combo.SelectedIndex = combo.Items.Cast<object>().Select(i => i is VideoDisplayCamera c ? c.Name : combo.GetItemText(i)).ToList().IndexOf(item);
        }

        [Fact]
        public void AddAStationAndItIsSavedToTheStationFile()
        {
            using (var rig = new GuiRig())
            {
                var device = rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                string refused = null;
                bool disposed = false;
                InDialog<FormCamSetup>(dlg =>
                {
                    dlg.Disposed += (s, e) => disposed = true;
                    // The first OK click, with the name still empty, must be refused. message()
                    // returns the text of the box that was answered with OK.
                    var message = AnswerMessageBox("OK");
                    Field<Button>(dlg, "btnOk").PerformClick();
                    refused = message();
                    Field<TextBox>(dlg, "txtCamName").Text = "Pier";
                    Pick(Field<ComboBox>(dlg, "cmboCamDriver"), HdCamera);
                    Pick(Field<ComboBox>(dlg, "cmboCamPort"), "Cam1");
                    Pick(Field<ComboBox>(dlg, "cmboCaptureCard"), "Stand-in Capture Card 2");
                    Field<CheckBox>(dlg, "chkPanInverted").Checked = true;
                    Field<Button>(dlg, "btnOk").PerformClick();
                });
                // The rig starts with no stations, so Single below also proves the add created
                // exactly one.
                Click(rig.Control<Control>("mbtnAddCamera"));
                // Under Mono a dialog that has shown a message box ends the program when it is
                // finalized rather than disposed (the test host ignores that exception, and the
                // finalizer's Dispose(false) raises no Disposed).
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Assert.Equal("Please enter a station name", refused);
                Assert.True(disposed);
                // A single HdCamera pick enables both camera and pan/tilt and shares one driver
                // object between them.
                var station = form.Cameras.Single();
                Assert.Equal("Pier", station.Name);
                Assert.True(station.CamEnabled && station.PTEnabled);
                Assert.Same(station.CameraDriver, station.PTDriver);
                Assert.Equal(new[] { "Pier" }, rig.Control<ComboBox>("cmboSelect").Items.Cast<string>());
                string saved = File.ReadAllText(StationFile);
                Assert.Contains("<name>Pier</name>", saved);
                Assert.Contains("<camera>" + HdCamera + "</camera>", saved);
                Assert.Contains("<camport>Cam1</camport>", saved);
                Assert.Contains("<paninverted>true</paninverted>", saved);
                // The capture card is saved as an id string, not as the display text picked in the
                // dialog.
                Assert.Contains("stand-in#capture#2", saved);
            }
        }

        [Fact]
        public void EditAStationAndOpenItsDriversOwnDialog()
        {
            using (var rig = new GuiRig(Station(1, "Dock", "None", "", 0), Station(2, "Harbour", HdOnly, "Cam1", 2)))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                rig.Serve("Lamp1", new SyvezaDevice(4));
                // Answers with No the message box shown on start, before Start is called.
                AnswerMessageBox("No");
                var form = rig.Start();
                bool driverDialog = false;
                InDialog<FormCamSetup>(dlg =>
                {
                    Assert.Equal("Harbour", Field<TextBox>(dlg, "txtCamName").Text);
                    Pick(Field<ComboBox>(dlg, "cmboLampDriver"), LampHub);
                    Pick(Field<ComboBox>(dlg, "cmboLampPort"), "Lamp1");
                    // FormMore is matched by type name, and the test reads its private loading
                    // field by reflection.
                    WhenOpenNamed("FormMore", more =>
                    {
                        // The dialog reads the hub's settings in the background as it opens.
                        WaitFor(() => !(bool)more.GetType().GetField("loading", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(more));
                        driverDialog = true;
                        more.Close();
                    });
                    Field<Button>(dlg, "btnMoreLamp").PerformClick();
                    Field<Button>(dlg, "btnOk").PerformClick();
                });
                // The second No answers the message box that follows OK in the setup dialog.
                AnswerMessageBox("No");
                Click(rig.Control<Control>("btnCameraSetup"));
                Assert.True(driverDialog);
                Assert.Equal(2, form.Cameras.Count);
                // Dock still has the None lamp driver, which shows that the edit changed only
                // Harbour.
                Assert.Equal("None", form.Cameras[0].LampDriver.Name);
                var edited = form.Cameras[1];
                Assert.Equal(LampHub, edited.LampDriver.Name);
                Assert.True(edited.LampEnabled && edited.CamEnabled);
                Assert.Contains("<lampport>Lamp1</lampport>", File.ReadAllText(StationFile));
            }
        }

        [Fact]
        public void CancelledStationSetupClosesThePortItsCopyOpened()
        {
            using (var rig = new GuiRig(Station(1, "Harbour", HdCamera, "Cam1", 2)))
            {
                rig.Serve("Cam1", new SyvezaDevice(2));
                var form = rig.Start();
                global::ElteTor.MySerialPort port = null;
                InDialog<FormCamSetup>(dlg =>
                {
                    // dlg.Camera is the dialog's copy of the station, and its driver has opened a
                    // port of its own.
                    port = dlg.Camera.CameraDriver.SP;
                    Assert.True(port.IsOpen);
                    Field<Button>(dlg, "btnCancel").PerformClick();
                });
                Click(rig.Control<Control>("btnCameraSetup"));
                // Cancelling must close the copy's port while the station in form.Cameras reopens
                // its own.
                Assert.False(port.IsOpen);
                // The unchanged station has its own port back.
                Assert.True(form.Cameras[0].CameraDriver.SP.IsOpen);
            }
        }

        [Fact]
        public void NetworkWizardFindsAndChangesTheId()
        {
            using (var rig = new GuiRig(Station(1, "Harbour", HdCamera, "Cam1", 2)))
            {
                var device = rig.Serve("Cam1", new SyvezaDevice(17));
                var form = rig.Start();
                InDialog<FormCamSetup>(dlg =>
                {
                    InDialog<FormNetworkSetup>(net =>
                    {
                        // The click is simulated through Raise on the protected OnLinkClicked with
                        // a null link. The lookup must then read the device's id, 17.
                        Raise(Field<LinkLabel>(net, "lnkFindId"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                        Assert.Equal(17, Field<NumericUpDown>(net, "nudCurrId").Value);
                        Field<CheckBox>(net, "chkChangeId").Checked = true;
                        Field<NumericUpDown>(net, "nudNewId").Value = 9;
                        // The first Next sends the change from 17 to 9, and the summary must
                        // report success. The second Next closes the wizard.
                        Field<Button>(net, "btnNext").PerformClick();
                        Assert.Contains("Request successfull", Field<RichTextBox>(net, "txtSummary").Text);
                        Field<Button>(net, "btnNext").PerformClick();
                    });
                    Field<Button>(dlg, "btnNetwork").PerformClick();
                    Field<Button>(dlg, "btnOk").PerformClick();
                });
                Click(rig.Control<Control>("btnCameraSetup"));
                // The new id must reach the device, the driver's NetworkId and the saved
                // camaddress once the setup dialog is confirmed.
                Assert.Equal(9, device.Id);
                Assert.Equal(9, form.Cameras[0].CameraDriver.NetworkId);
                Assert.Contains("<camaddress>9</camaddress>", File.ReadAllText(StationFile));
            }
        }

        [Fact]
        public void NetworkWizardFlagsALampOnThePanTiltUnitsPortAndId()
        {
            // The pan/tilt unit and the lamp hub share port Pt1 and id 3, while the camera is
            // None.
            using (var rig = new GuiRig(Station(1, "Harbour", "None", "", 0, "OE10-104 P&amp;T Unit", "Pt1", 3, LampHub, "Pt1", 3)))
            {
                rig.Serve("Pt1", new SyvezaDevice(3));
                rig.Start();
                string error = null;
                InDialog<FormCamSetup>(dlg =>
                {
                    InDialog<FormNetworkSetup>(net =>
                    {
                        // Two Next clicks take the wizard to the page that checks the lamp against
                        // the pan/tilt unit. lblError is read there.
                        Field<Button>(net, "btnNext").PerformClick();
                        Field<Button>(net, "btnNext").PerformClick();
                        error = Field<Label>(net, "lblError").Text;
                        net.Close();
                    });
                    Field<Button>(dlg, "btnNetwork").PerformClick();
                    // Setup is cancelled, so only the wizard's message is checked.
                    Field<Button>(dlg, "btnCancel").PerformClick();
                });
                Click(rig.Control<Control>("btnCameraSetup"));
                Assert.Contains("same as that of the Pan and Tilt unit", error);
            }
        }

        [Fact]
        public void OverviewShowsIdsPortsAndClashesAndManagesStations()
        {
            // Both stations use HdCamera on Cam1 with id 2, which is the clash the overview must
            // mark.
            using (var rig = new GuiRig(Station(1, "Harbour", HdCamera, "Cam1", 2), Station(2, "Pier", HdCamera, "Cam1", 2)))
            {
                var device = rig.Serve("Cam1", new SyvezaDevice(2) { Model = "OE14-522" });
                var form = rig.Start();
                string info = null;
                bool setupOpened = false;
                InDialog<FormOverview>(overview =>
                {
                    var tree = Field<TreeView>(overview, "treeView1");
                    var camera = tree.Nodes[0].Nodes[0];
                    Assert.Equal("Camera:   " + HdCamera, camera.Text);
                    Assert.Equal("Network Id:     2", camera.Nodes[0].Text);
                    // Red marks the Network Id shared by both stations. After Pier is removed, the
                    // same node must turn Black.
                    Assert.Equal(System.Drawing.Color.Red, camera.Nodes[0].ForeColor);
                    Assert.Equal("Serial Port:    Cam1", camera.Nodes[1].Text);

                    // Remove is clicked with no node selected and no answer queued. The node count
                    // of 1 later shows that this click removed nothing.
                    tree.SelectedNode = null;
                    Field<Button>(overview, "btnRemove").PerformClick();

                    tree.SelectedNode = camera;
                    var text = AnswerMessageBox("OK");
                    // Device info on the camera node shows a message box. Its text is checked
                    // after the overview closes.
                    Field<ToolStripMenuItem>(overview, "miDeviceInfo").PerformClick();
                    info = text();

                    WhenOpen<FormCamSetup>(dlg => { setupOpened = true; dlg.Close(); });
                    Field<Button>(overview, "btnSetup").PerformClick();
                    // Opening setup or the network wizard from the overview must leave the
                    // station's port open after the dialog closes.
                    Assert.True(form.Cameras[0].CameraDriver.SP.IsOpen);
                    WhenOpen<FormNetworkSetup>(dlg => dlg.Close());
                    Field<Button>(overview, "btnNetwork").PerformClick();
                    Assert.True(form.Cameras[0].CameraDriver.SP.IsOpen);

                    // Selects Pier's node and confirms removal with Yes.
                    tree.SelectedNode = tree.Nodes[1];
                    AnswerMessageBox("Yes");
                    Field<Button>(overview, "btnRemove").PerformClick();
                    Assert.Equal(1, tree.Nodes.Count);
                    Assert.Equal(System.Drawing.Color.Black, tree.Nodes[0].Nodes[0].Nodes[0].ForeColor);
                    overview.Close();
                });
                Click(rig.Control<Control>("mbtnOverview"));
                Assert.Contains("Software Version:\t01.02.03", info);
                Assert.True(setupOpened);
                Assert.Equal(new[] { "Harbour" }, form.Cameras.Select(c => c.Name));
                // Removing a station in the overview also rewrites the station file.
                Assert.DoesNotContain("Pier", File.ReadAllText(StationFile));
            }
        }
    }
}
