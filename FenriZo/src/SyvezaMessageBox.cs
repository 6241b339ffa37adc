/*
 * Shows a modal message dialog built on FormDialog, with overloads that mirror MessageBox.Show.
 * Each Show makes a new instance, fills in the caption and text, and adds buttons and optionally
 * an icon. It then calls Resize to fit the form to the measured text before ShowDialog. The button
 * handlers set DialogResult, which ShowDialog returns, and Show disposes the form afterwards.
 * SetIcon must run before Resize, since Resize moves the label left when no image is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace FenriZo
{
    public partial class SyvezaMessageBox : FormDialog
    {
        /// <summary>
        /// Member names double as button captions through ToString, so a button reads Ok rather
        /// than OK.
        /// </summary>
        private enum ButtonType
        {
            Ok,
            Cancel,
            Yes,
            No
        }

        /// <summary>
        /// Private, so dialogs are made only through the static Show methods.
        /// </summary>
        private SyvezaMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the message with an Ok button, as MessageBox.Show does.
        /// </summary>
        public static DialogResult Show(string message, string caption)
        {
            SyvezaMessageBox mb = new SyvezaMessageBox();
            mb.Text = caption;
            mb.label1.Text = message;
            mb.AddButtons(MessageBoxButtons.OK);

            mb.Resize();
            DialogResult result = mb.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after the result is read.
            mb.Dispose();
            return result;
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
            SyvezaMessageBox mb = new SyvezaMessageBox();
            mb.Text = caption;
            mb.label1.Text = message;
            mb.AddButtons(buttons);

            mb.Resize();
            DialogResult result = mb.ShowDialog();
            mb.Dispose();
            return result;
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            SyvezaMessageBox mb = new SyvezaMessageBox();
            mb.Text = caption;
            mb.label1.Text = message;
            mb.AddButtons(buttons);
            mb.SetIcon(icon);
            mb.Resize();
            DialogResult result = mb.ShowDialog();
            mb.Dispose();
            return result;
        }

        /// <summary>
        /// Sizes the label to the unwrapped text measured with the form's font, then sizes the form
        /// around the label, never below MinimumSize. Without an icon, the label moves left to
        /// where the picture box starts. Example without an icon and text measuring 150 by 18: the
        /// label moves to x 12 and is 150 by 38. The form is max(221, 184) = 221 wide and max(163,
        /// 158) = 163 high.
        /// </summary>
        private void Resize()
        {
            int width = 0;
            int height = 0;

            using (Graphics g = this.CreateGraphics())
            {
                var size = g.MeasureString(label1.Text, Font);
                width = (int)(Math.Ceiling(size.Width));
                height = (int)(Math.Ceiling(size.Height));
            }
            if (pictureBox1.Image == null)
            {
                label1.Left = pictureBox1.Left;
            }
            label1.Width = width;
            label1.Height = height + 20;
            // Example with an icon and text measuring 150 × 18: the label is 150 by 38 and the
            // form 256 by 158, which MinimumSize raises to 163 high (Mono does not raise it itself).
            Width = Math.Max(MinimumSize.Width, label1.Left + label1.Width + 22);
            Height = Math.Max(MinimumSize.Height, label1.Height + 120);
            // A fixed border keeps the user from resizing the fitted dialog.
            FormBorderStyle = FormBorderStyle.Fixed3D;
        }
        /// <summary>
        /// Makes the picture box visible first, then hides it again for any value not listed, such
        /// as None, so the box shows only when an image is set.
        /// </summary>
        private void SetIcon(MessageBoxIcon icon)
        {
            pictureBox1.Visible = true;
            // Bitmap.FromHicon turns the system icon handle into a Bitmap that the PictureBox can
            // show.
            if (icon == MessageBoxIcon.Asterisk)
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Asterisk.Handle);
            else if (icon == MessageBoxIcon.Error)
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Error.Handle);
            else if (icon == MessageBoxIcon.Exclamation)
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Exclamation.Handle);
            else if (icon == MessageBoxIcon.Hand)
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Hand.Handle);
            else if (icon == MessageBoxIcon.Information)
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Information.Handle);
            else if (icon == MessageBoxIcon.Question)
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Question.Handle);
            else if (icon == MessageBoxIcon.Stop)
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Shield.Handle);
            else if (icon == MessageBoxIcon.Warning)
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Warning.Handle);
            else
                pictureBox1.Visible = false;
        }
        /// <summary>
        /// The three tests are independent, so OKCancel adds Ok then Cancel, and YesNoCancel adds
        /// Yes, No, Cancel. Other values, such as RetryCancel, add no button. pnlButtons flows
        /// right to left, so the first button added sits at the right end.
        /// </summary>
        private void AddButtons(MessageBoxButtons buttons)
        {
            if (buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel)
                AddButton(ButtonType.Ok);
            if (buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel)
            {
                AddButton(ButtonType.Yes);
                AddButton(ButtonType.No);
            }
            if (buttons == MessageBoxButtons.OKCancel || buttons == MessageBoxButtons.YesNoCancel)
                AddButton(ButtonType.Cancel);
        }
        /// <summary>
        /// Each button is 80 by 33 and is wired to the handler for its type before it joins the
        /// panel.
        /// </summary>
        private void AddButton(ButtonType btn)
        {
            Button btnAdd = new Button();

            btnAdd.Size = new Size(80, 33);
            btnAdd.Text = btn.ToString();
            switch (btn)
            {
                case ButtonType.Ok:
                    btnAdd.Click += new EventHandler(buttonOk_Click);
                    break;
                case ButtonType.Cancel:
                    btnAdd.Click += new EventHandler(buttonCancel_Click);
                    break;
                case ButtonType.Yes:
                    btnAdd.Click += new EventHandler(buttonYes_Click);
                    break;
                case ButtonType.No:
                    btnAdd.Click += new EventHandler(buttonNo_Click);
                    break;
            }
            pnlButtons.Controls.Add(btnAdd);
        }

        /// <summary>
        /// Setting DialogResult gives ShowDialog its return value; Close then ends the modal loop.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void buttonYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }
        private void buttonNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
