// Stand-in for DevExpress.Utils (DevExpress WinForms): appearance, formatting and small shared types.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class AppearanceOptions
    {
        internal Action Changed;
        bool m_back, m_fore, m_font, m_text;
        public bool UseBackColor { get { return m_back; } set { m_back = value; Changed?.Invoke(); } }
        public bool UseForeColor { get { return m_fore; } set { m_fore = value; Changed?.Invoke(); } }
        public bool UseFont { get { return m_font; } set { m_font = value; Changed?.Invoke(); } }
        public bool UseTextOptions { get { return m_text; } set { m_text = value; Changed?.Invoke(); } }
    }

    public class TextOptions
    {
        internal Action Changed;
        HorzAlignment m_h; VertAlignment m_v; WordWrap m_w;
        public HorzAlignment HAlignment { get { return m_h; } set { m_h = value; Changed?.Invoke(); } }
        public VertAlignment VAlignment { get { return m_v; } set { m_v = value; Changed?.Invoke(); } }
        public WordWrap WordWrap { get { return m_w; } set { m_w = value; Changed?.Invoke(); } }

        /// <summary>The alignment as a ContentAlignment (Default counts as near/centre).</summary>
        public ContentAlignment ContentAlignment
        {
            get
            {
                int h = m_h == HorzAlignment.Center ? 1 : m_h == HorzAlignment.Far ? 2 : 0;
                int v = m_v == VertAlignment.Top ? 0 : m_v == VertAlignment.Bottom ? 2 : 1;
                return (ContentAlignment)(1 << (v * 4 + h));
            }
        }
    }

    /// <summary>Colours, font and text options; each change is reported through Changed.</summary>
    public class AppearanceObject
    {
        public event EventHandler Changed;
        Color m_back, m_back2, m_fore, m_border; Font m_font;
        LinearGradientMode m_grad;
        public AppearanceObject()
        {
            Options = new AppearanceOptions { Changed = Zmiana };
            TextOptions = new TextOptions { Changed = Zmiana };
        }
        void Zmiana() { Changed?.Invoke(this, EventArgs.Empty); }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return m_back; } set { m_back = value; Options.UseBackColor = !value.IsEmpty; } }
        public Color BackColor2 { get { return m_back2; } set { m_back2 = value; Zmiana(); } }
        public Color ForeColor { get { return m_fore; } set { m_fore = value; Options.UseForeColor = !value.IsEmpty; } }
        public Color BorderColor { get { return m_border; } set { m_border = value; Zmiana(); } }
        public Font Font { get { return m_font; } set { m_font = value; Options.UseFont = value != null; } }
        public LinearGradientMode GradientMode { get { return m_grad; } set { m_grad = value; Zmiana(); } }

        /// <summary>Puts the used colours and font on a control.</summary>
        public void Zastosuj(Control c)
        {
            if (Options.UseBackColor && !m_back.IsEmpty) c.BackColor = m_back;
            if (Options.UseForeColor && !m_fore.IsEmpty) c.ForeColor = m_fore;
            if (Options.UseFont && m_font != null) c.Font = m_font;
        }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object v)
        {
            if (v == null || v is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && v is IFormattable)
                return ((IFormattable)v).ToString(FormatString, Format);
            return Convert.ToString(v);
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons b, int clicks, int x, int y, int delta) : base(b, clicks, x, y, delta) { }
        public bool Handled { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public Graphics Graphics { get; private set; }
        public void FillRectangle(Brush b, Rectangle r) { Graphics.FillRectangle(b, r); }
        public void FillRectangle(Color c, Rectangle r) { using (var b = new SolidBrush(c)) Graphics.FillRectangle(b, r); }
        public void DrawString(string s, Font f, Brush b, Rectangle r, StringFormat sf) { Graphics.DrawString(s, f, b, r, sf); }
    }

    public class DXPaintEventArgs : PaintEventArgs
    {
        public DXPaintEventArgs(PaintEventArgs e) : base(e.Graphics, e.ClipRectangle) { }
    }
}
