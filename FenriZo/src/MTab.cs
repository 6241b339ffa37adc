/*
 * Models tabs where each MTab is a thin wrapper over its MTabPanel. Caption, icon, icon size,
 * selection and order index all read and write panel state, so the panel is the only store.
 * MTabCollection raises MTabAdded after each Add and sorts tabs by that index. A panel's selection
 * drives its visibility. At design time, a designer passes clicks to the control except in a small
 * labelled corner.
 */
using System;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Collections.Generic;

namespace FenriZo
{
    public class MTabCollection : List<MTab>
    {
        public event MtabAddedEventHandler MTabAdded;

        public MTabCollection() : base() { }

        /// <summary>
        /// This hides List.Add instead of overriding it, so the event fires only when Add is called
        /// through an MTabCollection reference. Insert, AddRange, or Add through a List&lt;MTab&gt;
        /// reference raise nothing. The tab is already in the list when handlers run.
        /// </summary>
        public new void Add(MTab tab)
        {
            base.Add(tab);
            if (MTabAdded != null)
                MTabAdded(this, new MTabAddedEventArgs(tab));
        }

        /// <summary>
        /// Orders tabs by ascending Index, which is each panel's TabIndex. For example, indexes
        /// 2,0,1 become 0,1,2. List.Sort is not stable, so tabs with equal Index may end up in any
        /// order.
        /// </summary>
        public new void Sort()
        {
            Comparer c = new Comparer();
            base.Sort(c);
        }

        class Comparer : IComparer<MTab>
        {
            public int Compare(MTab x, MTab y)
            {
                if (x.Index == y.Index)
                    return 0;
                else if (x.Index > y.Index)
                    return 1;
                else
                    return -1;
            }
        }

        public delegate void MtabAddedEventHandler(object sender, MTabAddedEventArgs e);
    }

    public class MTabAddedEventArgs
    {
        public MTab AddedTab { get; private set; }
        public MTabAddedEventArgs(MTab addedTab)
        {
            AddedTab = addedTab;
        }
    }

    internal class MTabDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
        }

        /// <summary>
        /// Draws the word Select at the top-left, over the same 50x12 box that GetHitTest checks.
        /// </summary>
        protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaintAdornments(pe);
            using (Font font = new Font(FontFamily.GenericSansSerif, 8))
                pe.Graphics.DrawString("Select", font, Brushes.Black, 0, 0);
        }

        /// <summary>
        /// The point arrives in screen coordinates, hence PointToClient. Inside the 50x12 corner,
        /// the base designer decides, so the control can be selected there. Anywhere else, true
        /// passes the mouse input to the control itself at design time.
        /// </summary>
        protected override bool GetHitTest(Point point)
        {
            Point p = Control.PointToClient(point);
            Rectangle r = new Rectangle(0, 0, 50, 12);
            if (r.Contains(p))
                return base.GetHitTest(point);
            else
                return true;
        }
    }

    [Designer(typeof(ControlDesigner))]
    public class MTab : IDisposable
    {
        private MTabPanel _panel;

        public string Name
        {
            get { return Text; }
        }

        public MTabPanel Panel
        {
            get
            {
                return _panel;
            }
        }

        /// <summary>
        /// Because Index is stored as the panel's TabIndex, changing it also changes keyboard tab
        /// order and the order Sort produces.
        /// </summary>
        public int Index
        {
            get
            {
                return _panel.TabIndex;
            }
            set
            {
                _panel.TabIndex = value;
            }
        }

        public string Text
        {
            get
            {
                return _panel.Caption;
            }
            set
            {
                _panel.Caption = value;
            }
        }

        public Bitmap Icon
        {
            get
            {
                return _panel.Icon;
            }
            set
            {
                _panel.Icon = value;
            }
        }

        public Size IconSize
        {
            get
            {
                return _panel.IconSize;
            }
            set
            {
                _panel.IconSize = value;
            }
        }

        public bool Selected
        {
            get
            {
                return _panel.Selected;
            }
            set
            {
                _panel.Selected = value;
            }
        }

        public Rectangle TabArea { get; set; }

        public MTab()
            : base()
        {
            _panel = new MTabPanel();
            // The panel's Selected setter also sets Visible, so a new tab starts with a hidden
            // panel.
            Selected = false;
        }
        public MTab(MTabPanel pnl)
        {
            _panel = pnl;
            Selected = false;
        }
        public MTab(MTabPanel pnl, bool selected, Rectangle area)
        {
            _panel = pnl;
            Selected = selected;
            TabArea = area;
        }

        /// <summary>
        /// Disposes the wrapped panel, including one the caller passed in, so constructing an MTab
        /// hands ownership of its panel to it.
        /// </summary>
        public void Dispose() // Implement IDisposable
        {
            if (_panel != null)
                _panel.Dispose();
            GC.SuppressFinalize(this);
        }
    }

    [Designer(typeof(ParentControlDesigner))]
    public class MTabPanel : UserControl
    {
        private bool _selected;
        public string Caption { get; set; }
        public Bitmap Icon { get; set; }
        public Size IconSize { get; set; }
        public event EventHandler SelectedChanged;
        /// <summary>
        /// Visible always follows the assigned value, even when it is unchanged. SelectedChanged
        /// fires only on a real change, such as false to true.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                bool recall = _selected;
                _selected = value;
                this.Visible = _selected;
                if (recall != _selected)
                    if (SelectedChanged != null)
                        SelectedChanged(this, new EventArgs());
            }
        }

        public MTabPanel()
            : base()
        {
            this.AutoScaleMode = AutoScaleMode.None;
            // Subscribed in the constructor so that every child added later, including by the form
            // designer, goes through the handler below.
            this.ControlAdded += new ControlEventHandler(MTabPanel_ControlAdded);
        }

        private void MTabPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            //move the panels (tabs) that are created by the form designer to the calling parent control
            if (e.Control.GetType() == typeof(MTabPanel))
            {
                // Requires a non-null Parent. The nested panel is removed first and then added to
                // the parent, so it ends up as a sibling tab.
                Controls.Remove(e.Control);
                Parent.Controls.Add(e.Control);
            }
        }
    }
}
