using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.ZENLELIX.ColorPicker
{
    #region ColorPanel
    /// <summary>
    /// Grid of colour wells, filled row by row from the colour set in the chosen sort order.
    /// Clicking a well selects it and raises ColorChanged; setting Color selects a well silently.
    /// </summary>
    public class ColorPanel : System.Windows.Forms.UserControl
    {
        private ColorSet m_colorSet = ColorSet.Custom;
        private ColorSortOrder m_sortOrder = ColorSortOrder.Unsorted;
        private Size m_wellSize = new Size(16, 16);
        private Color[] m_customColors = new Color[0];
        private Color[] m_wells = new Color[0];
        private int m_selected = -1;

        public event ColorChangedEventHandler ColorChanged;

        public ColorPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// System and Web take their colours from ColorsProvider; Custom takes CustomColors.
        /// </summary>
        public ColorSet ColorSet
        {
            get { return m_colorSet; }
            set { m_colorSet = value; FillWells(); }
        }

        public ColorSortOrder ColorSortOrder
        {
            get { return m_sortOrder; }
            set { m_sortOrder = value; FillWells(); }
        }

        public Size ColorWellSize
        {
            get { return m_wellSize; }
            set { m_wellSize = value; Invalidate(); }
        }

        /// <summary>
        /// The colours of the Custom set; the getter returns them in the order given.
        /// </summary>
        public Color[] CustomColors
        {
            get { return m_customColors; }
            set { m_customColors = value ?? new Color[0]; FillWells(); }
        }

        /// <summary>
        /// The selected well's colour, Color.Empty if none. Setting a colour no well holds clears
        /// the selection.
        /// </summary>
        public Color Color
        {
            get { return m_selected < 0 ? Color.Empty : m_wells[m_selected]; }
            set { m_selected = Array.IndexOf(m_wells, value); Invalidate(); }
        }

        private void FillWells()
        {
            Color selected = this.Color;
            ArrayList wells = new ArrayList(m_colorSet == ColorSet.System ? ColorsProvider.GetSystemColors()
                : m_colorSet == ColorSet.Web ? ColorsProvider.GetSortedNamedColors(ColorsSortOrder.None)
                : (ICollection)m_customColors);
            if (m_sortOrder != ColorSortOrder.Unsorted)
                wells.Sort(new WellComparer(m_sortOrder));
            m_wells = (Color[])wells.ToArray(typeof(Color));
            this.Color = selected;
        }

        private Rectangle WellBounds(int index)
        {
            int columns = Math.Max(1, ClientSize.Width / Math.Max(1, m_wellSize.Width));
            return new Rectangle(index % columns * m_wellSize.Width, index / columns * m_wellSize.Height,
                m_wellSize.Width, m_wellSize.Height);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < m_wells.Length; i++)
            {
                if (e.Button == MouseButtons.Left && WellBounds(i).Contains(e.Location))
                {
                    Focus();
                    m_selected = i;
                    Invalidate();
                    if (ColorChanged != null)
                        ColorChanged(this, new ColorChangedEventArgs(m_wells[i]));
                    return;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < m_wells.Length; i++)
            {
                Rectangle well = WellBounds(i);
                Rectangle swatch = Rectangle.Inflate(well, -3, -3);
                using (Brush brush = new SolidBrush(m_wells[i]))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
                if (i == m_selected)
                {
                    using (Pen pen = new Pen(SystemColors.Highlight, 2))
                    {
                        e.Graphics.DrawRectangle(pen, Rectangle.Inflate(well, -1, -1));
                    }
                }
            }
        }

        /// <summary>
        /// Name uses the part's name comparer; the other orders compare one value per colour, in
        /// ascending order. Distance is the distance from black in RGB space.
        /// </summary>
        private class WellComparer : ColorComparer
        {
            private readonly ColorSortOrder m_order;

            public WellComparer(ColorSortOrder order)
            {
                m_order = order;
            }

            public override int Compare(Color c1, Color c2)
            {
                if (m_order == ColorSortOrder.Name)
                    return new NameColorComparer().Compare(c1, c2);
                return Key(c1).CompareTo(Key(c2));
            }

            private float Key(Color c)
            {
                switch (m_order)
                {
                    case ColorSortOrder.Brightness: return c.GetBrightness();
                    case ColorSortOrder.Hue: return c.GetHue();
                    case ColorSortOrder.Saturation: return c.GetSaturation();
                    default: return (float)Math.Sqrt(c.R * c.R + c.G * c.G + c.B * c.B);
                }
            }
        }
    }
    #endregion
}
