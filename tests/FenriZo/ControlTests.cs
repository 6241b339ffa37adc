/*
 * Drives FenriZo WinForms controls through the Ui helpers, which call the controls' protected On*
 * methods by reflection and read private fields by name, so renaming a field such as _mouseOver or
 * currentTab breaks these tests. Click points come from control sizes, and Scan finds where each
 * event fires, so tests compare relative positions instead of fixed coordinates. Forms are shown
 * and Pump is run where a control needs its handle or timers. Modal dialogs are answered by
 * WhenOpen handlers set up before the blocking call, and the joystick test registers a named
 * device with DirectInput and removes it in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenriZo;
using SlimDX.DirectInput;
using Xunit;
using static Tests.FenriZo.Ui;

namespace Tests.FenriZo
{
    public class ControlTests
    {
        [Fact]
        public void DemoStartsAndItsTabsSelectOnClick()
        {
            using (var demo = new FormDemo2())
            {
                demo.Show();
                var tabs = Field<DockingTab>(demo, "dockingTab1");
                var picked = new List<int>();
                tabs.SelectedIndexChanged += (s, e) => picked.Add(tabs.SelectedIndex);
                // Clicks every 6 px down the strip from y = 2 at the horizontal centre; a tab
                // clicked twice adds its index again, so Distinct is applied before comparing.
                for (int y = 2; y < tabs.Height; y += 6)
                    Click(tabs, new Point(tabs.Width / 2, y));
                // Indexes 0 to 3 in that order mean the four tabs lie top to bottom by index.
                Assert.Equal(new[] { 0, 1, 2, 3 }, picked.Distinct().ToArray());
                // Made wider, the tabs reach the new edge.
                tabs.Width += 40;
                picked.Clear();
                // Exactly one change, to tab 0, is expected, so a click near the new right edge at
                // y = 10 must hit the first tab.
                Click(tabs, new Point(tabs.Width - 4, 10));
                Assert.Equal(new[] { 0 }, picked);
            }
        }

        [Fact]
        public void WindowChromeMovesMinimisesMaximisesAndCloses()
        {
            // A manual start position keeps Location at (50, 50) as set.
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), Size = new Size(600, 400) };
            var bar = new TopBar();
            form.Controls.Add(bar);
            var status = new global::FenriZo.StatusBar();
            form.Controls.Add(status);
            // Not shown yet: without a window manager X keeps no window state.

            var logo = Field<Control>(bar, "topBarLogoPanel1");
            // Dragging the logo from (10, 10) to (40, 30) moves the form by (30, 20): 50 + 30 = 80
            // and 50 + 20 = 70.
            Down(logo, new Point(10, 10));
            Drag(logo, new Point(40, 30));
            Up(logo, new Point(40, 30));
            Assert.Equal(new Point(80, 70), form.Location);

            // The restore button toggles between Maximized and Normal; the minimise button then
            // sets Minimized.
            Raise(Field<Control>(bar, "topBarRestoreButton1"), "OnClick", EventArgs.Empty);
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            Raise(Field<Control>(bar, "topBarRestoreButton1"), "OnClick", EventArgs.Empty);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Raise(Field<Control>(bar, "topBarMinimiseButton1"), "OnClick", EventArgs.Empty);
            Assert.Equal(FormWindowState.Minimized, form.WindowState);
            // The state returns to Normal before the form is shown.
            form.WindowState = FormWindowState.Normal;
            form.Show();

            // Pumping lets the status bar fill its date and time labels.
            Pump(300);
            Assert.Equal(DateTime.Now.ToShortDateString(), Field<Label>(status, "lblDate").Text);
            // The time must read as two-digit hours, minutes and seconds.
            Assert.Matches(@"^\d\d:\d\d:\d\d$", Field<Label>(status, "lblTime").Text);

            bool closed = false;
            form.FormClosed += (s, e) => closed = true;
            // closed must already be set when Raise returns.
            Raise(Field<Control>(bar, "topBarCloseButton1"), "OnClick", EventArgs.Empty);
            Assert.True(closed);
        }

        [Fact]
        public void MultiButtonReportsItsItemsWithHiddenAndToggleItems()
        {
            var mb = new MMultiButton { Width = 300, Height = 60 };
            mb.Buttons.AddRange(new[] { new MMultiButtonItem { Text = "A" }, new MMultiButtonItem { Text = "B", ToggleButton = true }, new MMultiButtonItem { Text = "C" } });
            var clicked = new List<int>();
            mb.ButtonClick += (s, e) => clicked.Add(e.ButtonIndex);
            // B and C keep their Buttons indexes 1 and 2 while A is hidden.
            mb.Buttons[0].Visible = false;
            Paint(mb);
            // With A hidden, the click at x = 50 lands on B and the one at x = 250 on C, reported
            // as 1 and 2.
            Click(mb, new Point(50, 30));
            Click(mb, new Point(250, 30));
            Assert.Equal(new[] { 1, 2 }, clicked);
            // One click on B, a toggle item, leaves it down.
            Assert.True(mb.Buttons[1].ToggleDown);

            // A move with no button pressed over C records index 2 in _mouseOver.
            Move(mb, new Point(250, 30));
            Assert.Equal(2, Field<int>(mb, "_mouseOver"));
        }

        [Fact]
        public void ButtonsRaiseTheirEvents()
        {
            var log = new List<string>();

            var button = new MButton { Dock = DockStyle.None, Size = new Size(100, 40) };
            var label = new Label { Text = "Go to" };
            // The label covers part of the button; a click on it must raise the button's Click
            // too, which gives the two entries.
            button.Controls.Add(label);
            button.Click += (s, e) => log.Add("click");
            Raise(label, "OnClick", EventArgs.Empty);
            Raise(button, "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { "click", "click" }, log);

            var pm = new MPlusMinusButton { Width = 300, Height = 50 };
            pm.ButtonClick += (s, e) => log.Add("pm " + e.ClickedButton);
            pm.ButtonDown += (s, e) => log.Add("pmdown " + e.ClickedButton);
            // Scan on a 20 px grid records where each event name first fires; the three parts must
            // lie left to right.
            var hits = Scan(pm, log, 20);
            Assert.True(hits["pm Left"].X < hits["pm Middle"].X && hits["pm Middle"].X < hits["pm Right"].X);
            // With the side buttons inactive, the point that gave Left raises neither ButtonClick
            // nor ButtonDown.
            pm.SideButtonsActive = false;
            log.Clear();
            Click(pm, hits["pm Left"]);
            Assert.Empty(log);

            var slider = new MPlusMinusSlider { Width = 300, Height = 50 };
            var speeds = new List<string>();
            slider.ButtonClick += (s, e) => speeds.Add(e.ClickedButton + " " + e.Speed);
            Paint(slider);
            // Clicks 10 px from each end give full speed 100 on that side; x = 200, right of the
            // middle at 150, reports Right with a speed the test does not fix.
            Click(slider, new Point(10, 25));
            Click(slider, new Point(290, 25));
            Click(slider, new Point(200, 25));
            Assert.Equal("Left 100", speeds[0]);
            Assert.Equal("Right 100", speeds[1]);
            Assert.StartsWith("Right", speeds[2]);

            var arrows = new MArrows { Width = 150, Height = 80 };
            arrows.ButtonClick += (s, e) => log.Add("arrow " + e.ButtonClicked);
            Paint(arrows);
            hits = Scan(arrows, log);
            // Up must lie above Down, and Left to the left of Right.
            Assert.True(hits["arrow Up"].Y < hits["arrow Down"].Y && hits["arrow Left"].X < hits["arrow Right"].X);

            var round = new RoundButton { Size = new Size(60, 60) };
            round.ButtonClick += (s, e) => log.Add("round");
            // The log still holds Scan's last entries, so it is cleared first.
            log.Clear();
            Click(round, new Point(30, 30));
            // (1, 1) in the corner raises nothing, so only the centre click counts.
            Click(round, new Point(1, 1));
            Assert.Equal(new[] { "round" }, log);

            var shutter = new ShutterButton { Size = new Size(200, 60) };
            shutter.ButtonClickLeft += (s, e) => log.Add("half");
            shutter.ButtonClickRight += (s, e) => log.Add("full");
            hits = Scan(shutter, log);
            // The half press lies to the left of the full press.
            Assert.True(hits["half"].X < hits["full"].X);

            var pad = new DPad { Size = new Size(200, 200) };
            // Each DPad event is hooked by name through reflection; each lambda captures its own
            // name, as a foreach variable is fresh on every iteration.
            foreach (var name in new[] { "JogLeftClick", "JogRightClick", "DUpClick", "DDownClick", "DLeftClick", "DRightClick", "SetClick" })
                typeof(DPad).GetEvent(name).AddEventHandler(pad, new EventHandler<EventArgs>((s, e) => log.Add(name)));
            hits = Scan(pad, log);
            // All seven events must be reachable somewhere on the pad.
            Assert.Equal(7, hits.Count);
            // Up, set and down lie top to bottom; jog left and right, and left, set and right,
            // each lie left to right.
            Assert.True(hits["DUpClick"].Y < hits["SetClick"].Y && hits["SetClick"].Y < hits["DDownClick"].Y);
            Assert.True(hits["JogLeftClick"].X < hits["JogRightClick"].X && hits["DLeftClick"].X < hits["SetClick"].X && hits["SetClick"].X < hits["DRightClick"].X);

            var combo = new LeftRightCombo { Size = new Size(200, 50), ListItems = new[] { "a", "b" } };
            combo.ButtonClickLeft += (s, e) => log.Add("prev");
            combo.ButtonClickRight += (s, e) => log.Add("next");
            combo.SelectedIndexChanged += (s, e) => log.Add("picked " + combo.SelectedIndex);
            // A coarser 8 px grid is enough to find the two arrows.
            hits = Scan(combo, log, 8);
            Assert.True(hits["prev"].X < hits["next"].X);
            // Setting the inner ListBox's index raises the combo's own SelectedIndexChanged with
            // that index.
            Field<ListBox>(combo, "cmb").SelectedIndex = 1;
            Assert.Contains("picked 1", log);
        }

        [Fact]
        public void NavigationControlsSwitchPages()
        {
            var container = new MTabContainer();
            var a = new MTabPanel { Caption = "A", TabIndex = 1 };
            var b = new MTabPanel { Caption = "B", TabIndex = 0 };
            container.Controls.Add(a);
            container.Controls.Add(b);
            container.Controls.Add(new Button());
            // The plain Button is not kept, so only the two MTabPanels count.
            Assert.Equal(2, container.Controls.Count);
            var menu = new global::FenriZo.MainMenu();
            menu.Controls.Add(container);
            var form = new Form();
            form.Controls.Add(menu);
            // StartWithPanel 1 must select a, whose TabIndex is 1, although a was added first.
            container.StartWithPanel = 1;
            form.Show();
            // Pump lets the shown form process its pending messages before the selection is
            // checked.
            Pump(100);
            Assert.True(a.Selected);
            var tabs = Field<List<MTab>>(container, "_tabs");
            // currentTab holds a's index in the private _tabs list.
            Assert.Equal(tabs.FindIndex(t => t.Panel == a), Field<int>(container, "currentTab"));
            b.Selected = true;
            // Selecting one panel deselects the other.
            Assert.False(a.Selected);
            // The open last tab's panel is removed, and the strip still paints.
            a.Selected = true;
            container.Controls.Remove(a);
            Paint(container);
            // Painting after the removal must not throw, and currentTab becomes -1 with no tab
            // open.
            Assert.Equal(-1, Field<int>(container, "currentTab"));
            form.Close();
        }

        [Fact]
        public void PadsReportDirectionAndSpeedAndStopOnRelease()
        {
            var form = new Form();
            // A 300 by 100 pad with eight directions; the press at (150, 50) is its centre.
            var pad = new PtControl2 { Size = new Size(300, 100), DirectionCount = 8 };
            form.Controls.Add(pad);
            var moves = new List<PtNavigateEventArgs>();
            pad.OnPtNavigateChange += (s, e) => moves.Add(e);
            Down(pad, new Point(150, 50));
            // Dragging 140 px right of centre gives an E move: pan Right at PanSpeed 100 and Speed
            // 90, with tilt stopped.
            Drag(pad, new Point(290, 50));
            // Dragging to near the top edge gives an N move with tilt Up.
            Drag(pad, new Point(150, 2));
            Up(pad, new Point(150, 2));
            var right = moves.First(m => m.Direction == Directions.E);
            Assert.Equal(PanAction.Right, right.PanAction);
            Assert.Equal(TiltAction.Stop, right.TiltAction);
            Assert.Equal(100, right.PanSpeed);
            Assert.Equal(90, right.Speed);
            var up = moves.First(m => m.Direction == Directions.N);
            Assert.Equal(TiltAction.Up, up.TiltAction);
            // Release ends with a stop: pan Stop and Speed 0.
            Assert.Equal(PanAction.Stop, moves.Last().PanAction);
            Assert.Equal(0, moves.Last().Speed);

            var stickPad = new PtControl { Size = new Size(200, 200) };
            form.Controls.Add(stickPad);
            var stickMoves = new List<PtNavigateEventArgs>();
            stickPad.OnPtNavigateChange += (s, e) => stickMoves.Add(e);
            // The stick is a private child control, and its mouse events are raised on it directly
            // in its own coordinates.
            var stick = Field<PtStick>(stickPad, "stick");
            Down(stick, new Point(20, 20));
            // Dragging 60 px down reports a Down tilt; release stops tilt and sets the direction
            // to None.
            Drag(stick, new Point(20, 80));
            Up(stick, new Point(20, 80));
            Assert.Contains(stickMoves, m => m.TiltAction == TiltAction.Down);
            Assert.Equal(TiltAction.Stop, stickMoves.Last().TiltAction);
            Assert.Equal(Directions.None, stickMoves.Last().Direction);
        }

        [Fact]
        public void PopupMessageBoxAndDialogFrame()
        {
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(10, 10), Size = new Size(400, 300) };
            var creator = new MButton { Dock = DockStyle.None, Location = new Point(20, 20), Size = new Size(100, 40) };
            form.Controls.Add(creator);
            form.Show();
            var list = new ListBox { Size = new Size(120, 80) };
            var popup = new PopupWindow(creator, list);
            // The screen point under the creator's bottom-left corner.
            var at = creator.PointToScreen(new Point(0, creator.Height));
            popup.Show(at);
            Assert.True(popup.Visible);
            // The popup's top must be at or below that point, less one pixel.
            Assert.True(popup.Top >= at.Y - 1);
            popup.Close();
            popup.Dispose();
            // Mono's message loop reads the keyboard capture's handle on every click.
            Assert.Null(typeof(Application).GetField("keyboard_capture", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null));

            bool shown = false;
            // Show blocks as a modal dialog, so the handler is queued first and runs from the
            // dialog's message loop.
            WhenOpen<SyvezaMessageBox>(box =>
            {
                var buttons = Field<FlowLayoutPanel>(box, "pnlButtons");
                // shown records whether every button lies inside the client area of pnlButtons.
                shown = buttons.Controls.OfType<Button>().All(b => buttons.ClientRectangle.Contains(b.Bounds));
                buttons.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick();
            });
            // Clicking No makes Show return DialogResult.No.
            Assert.Equal(DialogResult.No, SyvezaMessageBox.Show("Save the station?", "Stations", MessageBoxButtons.YesNo));
            Assert.True(shown);
            // With no buttons given, the box has a single button, which yields OK.
            WhenOpen<SyvezaMessageBox>(box => Field<FlowLayoutPanel>(box, "pnlButtons").Controls.OfType<Button>().Single().PerformClick());
            Assert.Equal(DialogResult.OK, SyvezaMessageBox.Show("Done", "Stations"));
            form.Close();
        }

        [Fact]
        public void JoystickIsFoundByNameAndReportsChanges()
        {
            // 32767 is the centre of 0 to 65535 on each axis.
            var state = new JoystickState { X = 32767, Y = 32767, Z = 32767 };
            // Registers a device named "Pad One" whose state the test then changes in place.
            DirectInput.Attach("Pad One", state);
            try
            {
                Assert.Contains("Pad One", BasicJoystick.FindJoysticks());
                var joystick = new BasicJoystick();
                var log = new List<string>();
                joystick.PositionChanged += (s, e) => log.Add("pos " + e.X_Pos + " " + e.Y_Pos);
                joystick.ButtonDown += (s, e) => log.Add("down " + e.Index);
                joystick.Slider1Changed += (s, e) => log.Add("slider " + e.Index + " " + e.Position);
                joystick.Slider2Changed += (s, e) => log.Add("slider " + e.Index + " " + e.Position);
                // An unknown name acquires nothing, so UpdateStatus raises no event.
                joystick.AcquireJoystick("No Such Pad");
                joystick.UpdateStatus();
                Assert.Empty(log);

                joystick.AcquireJoystick("Pad One");
                // X at 65535 and Y at 0 are opposite extremes, yet both read 100; slider 1 at
                // 65535 reads 100, and slider 2 at 32767, just under half of 65535, reads 49.
                state.X = 65535;
                state.Y = 0;
                state.Buttons[3] = true;
                state.Sliders = new[] { 65535, 32767 };
                joystick.UpdateStatus();
                // The order is position, then the sliders by index, then button 3 down.
                Assert.Equal(new[] { "pos 100 100", "slider 1 100", "slider 2 49", "down 3" }, log);
                joystick.Dispose();
                // Dispose stops updateTimer.
                Assert.False(Field<System.Windows.Forms.Timer>(joystick, "updateTimer").Enabled);
            }
            finally
            {
                // Detaching in finally keeps the pad out of other tests even when an assertion
                // fails.
                DirectInput.DetachAll();
            }
        }
    }
}
