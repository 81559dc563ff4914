// Stand-in for DevExpress.XtraTab and DevExpress.XtraTabbedMdi (DevExpress WinForms): a tab control
// on Windows Forms' own TabControl, and a tabbed MDI manager component.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
    }

    /// <summary>The XtraTabPages of the control, in tab order.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        readonly TabControl m_tab;
        internal XtraTabPageCollection(TabControl tab) { m_tab = tab; }
        IEnumerable<XtraTabPage> Strony { get { return m_tab.TabPages.OfType<XtraTabPage>(); } }
        public int Count { get { return Strony.Count(); } }
        public XtraTabPage this[int index] { get { return Strony.ElementAt(index); } }
        public int IndexOf(XtraTabPage page) { return Strony.ToList().IndexOf(page); }
        public IEnumerator<XtraTabPage> GetEnumerator() { return Strony.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Pages are added as controls (Controls.Add); each addition calls OnTabPageAdded,
    /// each removal OnTagPagesCollectionChanged.</summary>
    public class XtraTabControl : TabControl
    {
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); ShowToolTips = true; }
        public new XtraTabPageCollection TabPages { get; private set; }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        protected virtual void OnTabPageAdded(XtraTabPage page) { }
        protected virtual void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e) { }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage) OnTabPageAdded((XtraTabPage)e.Control);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is XtraTabPage) OnTagPagesCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, e.Control));
        }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraMdiTabPageCollection { public int Count { get { return 0; } } }

    /// <summary>The project only asks for its page count and paints the empty MDI area (DrawNC);
    /// this stand-in holds no pages.</summary>
    public class XtraTabbedMdiManager : Component
    {
        public XtraTabbedMdiManager() { }
        public XtraTabbedMdiManager(IContainer container) { container.Add(this); }
        public XtraMdiTabPageCollection Pages { get; } = new XtraMdiTabPageCollection();
        protected virtual void DrawNC(DXPaintEventArgs e) { }
    }
}
