using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
    /// <summary>
    /// A WinForms TabControl whose tabs are drawn as buttons: the selected one in ButtonColor,
    /// the others in the control's BackColor.
    /// </summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        public Color ButtonColor { get; set; } = Color.LightSteelBlue;

        public TabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= TabPages.Count)
                return;
            Rectangle r = GetTabRect(e.Index);
            r.Inflate(-1, -1);
            bool selected = e.Index == SelectedIndex;
            using (var brush = new SolidBrush(selected ? ButtonColor : BackColor))
                e.Graphics.FillRectangle(brush, r);
            e.Graphics.DrawRectangle(selected ? Pens.Black : SystemPens.ControlDark, r);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, r, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
