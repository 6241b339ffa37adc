using System;
using System.Drawing;
using System.Windows.Forms;
using ElteTor;
using FenriZo;

namespace MultiproductGui
{
    /// <summary>Edits the stills camera's intervalometer: an optional start-up delay and the interval.</summary>
    public class FormIntervalometer : FormDialog
    {
        private readonly CheckBox chkDelay = new CheckBox { Text = "Start-up delay", AutoSize = true, Location = new Point(20, 20) };
        private readonly NumericUpDown nudDelayDays = new NumericUpDown { Maximum = 6 };
        private readonly NumericUpDown nudDelayHours = new NumericUpDown { Maximum = 23 };
        private readonly NumericUpDown nudDelayMinutes = new NumericUpDown { Maximum = 59 };
        private readonly NumericUpDown nudDelaySeconds = new NumericUpDown { Maximum = 59 };
        private readonly NumericUpDown nudHours = new NumericUpDown { Maximum = 23 };
        private readonly NumericUpDown nudMinutes = new NumericUpDown { Maximum = 59 };
        private readonly NumericUpDown nudSeconds = new NumericUpDown { Maximum = 59 };
        private readonly Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(160, 190) };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(250, 190) };

        public FormIntervalometer()
        {
            Text = "Intervalometer";
            ClientSize = new Size(350, 235);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(chkDelay);
            Row(55, "Delay (d h m s)", nudDelayDays, nudDelayHours, nudDelayMinutes, nudDelaySeconds);
            Row(115, "Interval (h m s)", nudHours, nudMinutes, nudSeconds);
            chkDelay.CheckedChanged += (s, e) => SetDelayEnabled();
            SetDelayEnabled();
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void Row(int top, string caption, params NumericUpDown[] boxes)
        {
            Controls.Add(new System.Windows.Forms.Label { Text = caption, AutoSize = true, Location = new Point(20, top) });
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Location = new Point(20 + i * 75, top + 22);
                boxes[i].Width = 65;
                Controls.Add(boxes[i]);
            }
        }

        private void SetDelayEnabled()
        {
            foreach (var box in new[] { nudDelayDays, nudDelayHours, nudDelayMinutes, nudDelaySeconds })
                box.Enabled = chkDelay.Checked;
        }

        public Intervalometer Interval
        {
            get
            {
                return new Intervalometer(true, chkDelay.Checked,
                    new TimeSpan((int)nudDelayDays.Value, (int)nudDelayHours.Value, (int)nudDelayMinutes.Value, (int)nudDelaySeconds.Value),
                    new TimeSpan((int)nudHours.Value, (int)nudMinutes.Value, (int)nudSeconds.Value));
            }
            set
            {
                chkDelay.Checked = value.StartupDelay;
                nudDelayDays.Value = Math.Min(value.StartupDelayTime.Days, 6);
                nudDelayHours.Value = value.StartupDelayTime.Hours;
                nudDelayMinutes.Value = value.StartupDelayTime.Minutes;
                nudDelaySeconds.Value = value.StartupDelayTime.Seconds;
                nudHours.Value = value.IntervalTime.Hours;
                nudMinutes.Value = value.IntervalTime.Minutes;
                nudSeconds.Value = value.IntervalTime.Seconds;
            }
        }
    }
}
