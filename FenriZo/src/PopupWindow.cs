using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
    /// <summary>
    /// Drop-down that hosts any control as its only item.
    /// </summary>
    public class PopupWindow : ToolStripDropDown
    {
        public PopupWindow(object creator, Control content)
        {
            // Size is taken from the content and can't grow beyond it.
            AutoSize = false;
            DoubleBuffered = true;
            ResizeRedraw = true;
            _content = content;
            _host = new ToolStripControlHost(content);

            MinimumSize = content.MinimumSize;
            MaximumSize = content.Size;
            Size = content.Size;
            content.Location = Point.Empty;
            Items.Add(_host);
            // Remembers which object opened the popup.
            this.Creator = creator;
        }
        public object Creator { get; private set; }

        protected override void Dispose(bool disposing)
        {
            // Mono keeps a closed drop-down as the keyboard capture, and its next mouse click
            // reads the capture's handle; an item click is what lets go of it.
            if (disposing) OnItemClicked(new ToolStripItemClickedEventArgs(_host));
            base.Dispose(disposing);
        }
        private Control _content;
        private ToolStripControlHost _host;
    }
}
