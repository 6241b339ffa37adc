using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
    /// <summary>
    /// The base of the suite's dialogs: a form centred on its owner, framed by a BorderColor
    /// outline. BorderWidth and CaptionWidth give the frame's side and caption sizes.
    /// </summary>
    public class FormDialog : Form
    {
        [DefaultValue(10)]
        public int BorderWidth { get; set; } = 10;

        [DefaultValue(40)]
        public int CaptionWidth { get; set; } = 40;

        public Color BorderColor { get; set; } = Color.Gray;

        public FormDialog()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(BorderColor, 2))
                e.Graphics.DrawRectangle(pen, 1, 1, ClientSize.Width - 2, ClientSize.Height - 2);
        }
    }
}
