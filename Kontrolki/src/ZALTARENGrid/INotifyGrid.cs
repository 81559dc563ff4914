/*
 * Contract for a grid wrapper that puts DevExpress grid views behind a single interface. Callers
 * set behaviour through boolean options, move focus, and read or write cells by row handle and
 * field name. They also manage columns, grouping, sorting, filters and detail views. Besides the
 * DevExpress view events it passes through, it raises its own cell-change, validation, new-row,
 * double-click and appearance events with the argument classes from ArgumentyZdarzen. It also
 * exposes its NotifyGridController and the underlying GridControl.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Ctl = DevExpress.XtraEditors;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;

namespace Kontrolki.ZALTARENGrid
{
    public interface INotifyGrid
    {
        bool AllowQuickHideColumns
        {
            get;
            set;
        }

        System.Windows.Forms.BindingSource NotifyBindingSource { get; set; }

        string Caption
        {
            get;
            set;
        }

        void CollapseAllDetails();

        event DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler CellValueChanging;

        void ExpandMasterRow(int rowHandle, int relationIndex);
        event DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler CustomDrawGroupRow;

        DevExpress.XtraGrid.Views.Base.BaseView FocusedView
        {
            get;
            set;
        }
        event DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler NewCustomDrawCell;
        event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;

        /// <summary>
        /// Each DevExpress sort-info entry names a column and a sort direction, and the array gives
        /// the grouping order.
        /// </summary>
        void SetColumnGouping(DevExpress.XtraGrid.Columns.GridColumnSortInfo[] groupInfos);

        int RowCount
        {
            get;
        }

        void SetColumnFocused(int colHandler);
        event EventHandler Load;

        event CustomColumnDataEventHandler CustomUnboundColumnData;
        event EventHandler<NotifyChangeConditionalAppereanceEventArgs> ChangeConditionalAppeareance;
        event DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        /// <summary>
        /// These three events carry the row index, column name and both the new and previous
        /// values, so handlers can compare old with new.
        /// </summary>
        event EventHandler<NotifyCellChangedEventArgs> NotifyCellValueChanged;
        event EventHandler<NotifyCellChangedEventArgs> NotifyCellValueChanging;
        event EventHandler<NotifyCellChangedEventArgs> ValidateCell;

        /// <summary>
        /// Both use NotifyCancelEventArgs, so a handler can set Cancel or ask to return to the
        /// previous cell.
        /// </summary>
        event EventHandler<NotifyCancelEventArgs> NewRowNeeded;
        event EventHandler<NotifyCancelEventArgs> DoubleRowClick;

        event DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler FocusedRowChanged;
        event DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        void RefreshData();
        void AddColumn(DevExpress.XtraGrid.Columns.GridColumn column);
        void ApplyFilter(string fieldName, string expression);

        /// <summary>
        /// Maps a row handle to its System.Data row.
        /// </summary>
        System.Data.DataRow GetDataRow(int rowHandler);

        void RemoveColumn(DevExpress.XtraGrid.Columns.GridColumn column);

        bool IsGrouped
        {
            get;
            set;
        }

        void Hide();

        bool AllowEdit
        {
            get;
            set;
        }
        bool AllowAddRows
        {
            get;
            set;
        }

        bool ShowFooter
        {
            get;
            set;
        }

        bool ShowFilterRow
        {
            get;
            set;
        }

        bool AutoGenerateColumns
        {
            get;
            set;
        }

        bool IsMultiRowSelect
        {
            get;
            set;
        }

        bool AllowDelete
        {
            get;
            set;
        }

        bool AllowSort
        {
            get;
            set;
        }

        bool IgnoreHandlerGridControlEnter
        {
            get;
            set;
        }

        
        void OpenPopUpEditor(string fieldName);

        

        int ColumnCount
        {
            get;
        }

        int FocusedRowHandle
        {
            get;
            set;
        }

        GridColumn FocusedColumn
        {
            get;
            set;
        }
        NotifyGridController GridController
        {
            get;
            set;
        }

        /// <summary>
        /// Cell access pairs a row handle with a field name rather than a column object;
        /// SetRowCellValue below uses the same pair.
        /// </summary>
        object GetRowCellValue(int rowHandle, string fieldName);

        /// <summary>
        /// Adds a menu entry with the given caption and click handler and returns the created
        /// MenuItem, so callers can adjust it further.
        /// </summary>
        MenuItem AddMenuItem(string caption, EventHandler handlerOnClick);

        void UpdateSummaryColumns();

        event EventHandler RowCountChanged;

        event EventHandler ShownEditor;
        event EventHandler HiddenEditor;
        /// <summary>
        /// Standard control events are declared again here, so code that holds only the interface
        /// can subscribe to them.
        /// </summary>
        event EventHandler Enter;
        event MouseEventHandler MouseDown;
        event KeyEventHandler KeyDown;

        void SetRowCellValue(int rowHandle, string fieldName, object value);
        void AddDetailView(string relationName, BaseView view);

        void RemoveSortedColumns();

        void SetRowFocused(int rowHenadler);

        bool IsLastRow { get; }

        GridControl GridControl { get; }

        void HideEditor();
        /// <summary>
        /// Uses a CancelEventHandler, whose arguments carry a Cancel flag for handlers to set.
        /// </summary>
        event System.ComponentModel.CancelEventHandler NotifyShowingEditor;
        event FocusedColumnChangedEventHandler FocusedColumnChanged;
    }
}
