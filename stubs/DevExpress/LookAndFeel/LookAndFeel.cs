// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (DevExpress WinForms): the look-and-feel
// settings and the skin colours, taken from the system colours.
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        static readonly UserLookAndFeel s_default = new UserLookAndFeel { UseDefaultLookAndFeel = false };
        LookAndFeelStyle m_style = LookAndFeelStyle.Skin;
        public static UserLookAndFeel Default { get { return s_default; } }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        /// <summary>While UseDefaultLookAndFeel is on, the style is the default one.</summary>
        public LookAndFeelStyle Style
        {
            get { return UseDefaultLookAndFeel && this != s_default ? s_default.Style : m_style; }
            set { m_style = value; }
        }
        public string SkinName { get; set; } = "DevExpress Style";
    }
}

namespace DevExpress.Skins
{
    public class SkinColors
    {
        public Color this[string name]
        {
            get
            {
                var c = Color.FromName(name);
                return c.IsKnownColor ? c : SystemColors.Control;
            }
        }
    }

    public class Skin
    {
        public SkinColors Colors { get; } = new SkinColors();
    }

    public static class CommonSkins
    {
        static readonly Skin s_skin = new Skin();
        public static Skin GetSkin(LookAndFeel.UserLookAndFeel lnf) { return s_skin; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}
