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
        private Control _content;
        private ToolStripControlHost _host;
    }
}
