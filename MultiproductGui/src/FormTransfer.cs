/*
 * Copies the pictures from a folder the user chooses into the snapshot folder. Browse fills the
 * source box, and Copy takes every .jpg or .jpeg file directly in that folder and copies it into
 * Destination, replacing files with the same name. The result or the error goes in lblResult, and
 * the dialog stays open so it can be read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenriZo;

namespace MultiproductGui
{
    /// <summary>
    /// Copies the image files from a folder the user picks (the stills camera's card in USB
    /// mode) into the snapshot folder of the options.
    /// </summary>
    public class FormTransfer : FormDialog
    {
        private readonly TextBox txtSource = new TextBox { Location = new Point(15, 35), Width = 330 };
        private readonly Button btnBrowse = new Button { Text = "Browse...", Location = new Point(355, 33) };
        private readonly Button btnCopy = new Button { Text = "Copy", Location = new Point(270, 120) };
        private readonly Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(355, 120) };
        private readonly System.Windows.Forms.Label lblResult = new System.Windows.Forms.Label { AutoSize = true, Location = new Point(15, 85) };

        public FormTransfer()
        {
            Text = "File Transfer";
            ClientSize = new Size(450, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new System.Windows.Forms.Label { Text = "Copy the images from:", AutoSize = true, Location = new Point(15, 12) });
            Controls.AddRange(new Control[] { txtSource, btnBrowse, btnCopy, btnClose, lblResult });
            // Esc and Close both end the dialog with Cancel, while Copy keeps it open.
            CancelButton = btnClose;
            btnBrowse.Click += btnBrowse_Click;
            btnCopy.Click += btnCopy_Click;
        }

        /// <summary>The snapshot folder of the options, or My Pictures when it is not set.</summary>
        public static string Destination
        {
            get
            {
                string folder = Properties.Settings.Default.SnapshotLocation;
                // The stored folder must already exist; an empty or missing one gives My Pictures
                // instead. Each read of this property checks again.
                if (folder.Length == 0 || !Directory.Exists(folder))
                    folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                return folder;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Opens at the path in the box, and replaces that path only when the user confirms
            // with OK.
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtSource.Text })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtSource.Text = dialog.SelectedPath;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Directory.Exists returns false for an empty or malformed path, so such input stops
            // here with a message.
            if (!Directory.Exists(txtSource.Text))
            {
                lblResult.Text = "The folder does not exist.";
                return;
            }
            // Looks only at the folder's top level. The extension is lower-cased before comparing,
            // so "IMG.JPG" matches but ".jpe" does not.
            var images = Directory.GetFiles(txtSource.Text)
                .Where(f => new[] { ".jpg", ".jpeg" }.Contains(Path.GetExtension(f).ToLowerInvariant())).ToArray();
            int copied = 0;
            try
            {
                Directory.CreateDirectory(Destination);
                foreach (string image in images)
                {
                    // The third argument, true, overwrites any file of the same name already in
                    // the destination.
                    File.Copy(image, Path.Combine(Destination, Path.GetFileName(image)), true);
                    copied++;
                }
                lblResult.Text = copied + " image(s) copied to " + Destination;
            }
            catch (Exception ex)
            {
                // Reports how many files were copied before the failure. For example, an error on
                // the fourth of ten files shows "3 image(s) copied; " followed by the message, and
                // the rest are not tried.
                lblResult.Text = copied + " image(s) copied; " + ex.Message;
            }
        }
    }
}
