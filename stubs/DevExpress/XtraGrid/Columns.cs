// Stand-in for DevExpress.XtraGrid.Columns (DevExpress WinForms): the grid's columns, their
// options, filters and sorting.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains }

    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() { FilterString = ""; }
        public ColumnFilterInfo(string filterString) { FilterString = filterString ?? ""; }
        public string FilterString { get; private set; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class GridColumn : Component
    {
        int m_visibleIndex = -1, m_width = 75;
        ColumnFilterInfo m_filter = new ColumnFilterInfo();
        ColumnSortOrder m_sort;
        RepositoryItem m_edit;

        public ColumnView View { get; internal set; }
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public int MaxWidth { get; set; }
        public int Width { get { return MaxWidth > 0 ? Math.Min(m_width, MaxWidth) : m_width; } set { m_width = value; Odswiez(); } }
        public RepositoryItem ColumnEdit { get { return m_edit; } set { m_edit = value; Odswiez(); } }
        public Type ColumnType { get { return View == null ? typeof(object) : View.TypKolumny(this); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public ColumnFilterInfo FilterInfo
        {
            get { return m_filter; }
            set { m_filter = value ?? new ColumnFilterInfo(); if (View != null) View.ApplyColumnsFilter(); }
        }

        public ColumnSortOrder SortOrder
        {
            get { return m_sort; }
            set { m_sort = value; if (View != null) View.UstawSortowanie(this, value); }
        }

        /// <summary>A column with a VisibleIndex of 0 or more is shown, in VisibleIndex order.</summary>
        public int VisibleIndex { get { return m_visibleIndex; } set { m_visibleIndex = Math.Max(-1, value); Odswiez(); } }

        public bool Visible
        {
            get { return m_visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (View == null ? 0 : View.LiczbaWidocznych()) : -1;
            }
        }

        internal void UstawSort(ColumnSortOrder s) { m_sort = s; }
        internal string Naglowek { get { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; } }
        void Odswiez() { if (View != null) View.Przerysuj(); }
        public override string ToString() { return Naglowek; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView m_view;
        public GridColumnCollection(ColumnView view) { m_view = view; }

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (var c in this) if (c.FieldName == fieldName) return c;
            return null;
        }

        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }

        protected override void InsertItem(int index, GridColumn item)
        {
            if (item.View != null && item.View != m_view) item.View.Columns.Remove(item);
            base.InsertItem(index, item);
            item.View = m_view;
            m_view.DodanoKolumne(item);
        }

        protected override void RemoveItem(int index)
        {
            var c = this[index];
            base.RemoveItem(index);
            c.View = null;
            m_view.UsunietoKolumne(c);
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The columns the view sorts by; the first GroupCount of them also group it.</summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        readonly ColumnView m_view;
        public GridColumnSortInfoCollection(ColumnView view) { m_view = view; }
        public int GroupCount { get; private set; }

        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos, int groupCount)
        {
            Items.Clear();
            foreach (var s in sortInfos) Items.Add(s);
            GroupCount = Math.Min(groupCount, Count);
            Zmiana();
        }

        protected override void InsertItem(int index, GridColumnSortInfo item) { base.InsertItem(index, item); Zmiana(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Zmiana(); }
        protected override void ClearItems() { base.ClearItems(); GroupCount = 0; Zmiana(); }

        void Zmiana()
        {
            foreach (var c in m_view.Columns) c.UstawSort(ColumnSortOrder.None);
            foreach (var s in this) s.Column.UstawSort(s.SortOrder);
            m_view.RefreshData();
        }
    }
}
