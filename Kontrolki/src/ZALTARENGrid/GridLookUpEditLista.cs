/*
 * Defines an event-args type carrying one value and CustomRepositoryFilter, which makes a grid
 * lookup popup match the typed text as a substring of any configured column. The filter hooks
 * either a grid column's repository item or a standalone editor. On popup, and after each non-null
 * value change, it builds an OR of LIKE conditions and applies it to the popup view through
 * non-public members reached by reflection. For standalone editors it also trims whitespace from
 * the typed text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// The parameterless constructor leaves Argument at the default value of T.
    /// </summary>
    public class EventArgs<T> : global::System.EventArgs
    {
        /// <summary>
        /// Argument.
        /// </summary>
        private T _argument;

        /// <summary>
        /// Gets or sets value of property _argument.
        /// </summary>
        public T Argument
        {
            get
            {
                return _argument;
            }
            set
            {
                _argument = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="argument">Przekazany argument.</param>
        public EventArgs(T argument)
            : base()
        {
            _argument = argument;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public EventArgs()
            : base()
        { }
    }

    /// <summary>
    /// Klasa do poprawnego wyszukiwania w gridLookUpEditLista
    /// </summary>
    public class CustomRepositoryFilter
    {
        /// <summary>
        /// Stays null when no names are given, which makes SetCustomFilter return without
        /// filtering.
        /// </summary>
        readonly IList<string> _productFilterColumnNames;

        /// <summary>
        /// Attaches nothing if the column's editor is not a RepositoryItemGridLookUpEdit. Column
        /// editors do not get the trimming TextChanged handler.
        /// </summary>
        public CustomRepositoryFilter(GridColumn column, IList<string> productColumnFilterNames)
            : this(productColumnFilterNames)
        {
            var repository = column.ColumnEdit as RepositoryItemGridLookUpEdit;
            if (repository == null)
                return;

            repository.QueryPopUp += HandlerRepositoryQueryPopUp;
            repository.EditValueChanging += HandlerRepozytoriumEditValueChanging;
        }
        
        /// <summary>
        /// A null editor raises ArgumentException with a localised message.
        /// </summary>
        public CustomRepositoryFilter(PopupBaseEdit kontrolka, IList<string> productColumnFilterNames)
            : this(productColumnFilterNames)
        {
            if (kontrolka == null)
                throw new ArgumentException(NapisyKontrolek.Napis("Przekazana kontrolka nie może być null"));

            kontrolka.QueryPopUp += HandlerRepositoryQueryPopUp;
            kontrolka.EditValueChanging += HandlerRepozytoriumEditValueChanging;
            kontrolka.TextChanged += HandlerCustomRepositoryTextChanged;
        }


        /// <summary>
        /// An empty list is treated the same as null.
        /// </summary>
        private CustomRepositoryFilter(IList<string> productColumnFilterNames)
        {
            if (productColumnFilterNames != null && productColumnFilterNames.Count != 0)
                _productFilterColumnNames = productColumnFilterNames;
        }

        /// <summary>
        /// Acts only on a GridLookUpEditLista holding a string value, and trims both the mask box
        /// text and AutoSearchText.
        /// </summary>
        private static void HandlerCustomRepositoryTextChanged(object sender, EventArgs e)
        {
            PopupBaseEdit glupedit = sender as PopupBaseEdit;

            if (glupedit == null) return;
            if (!(glupedit is GridLookUpEdit)) return;
            if (!(glupedit.EditValue is String)) return;

            GridLookUpEditLista glue = glupedit as GridLookUpEditLista;
            if (glue == null) return;

            glue.MaskBox.EditText = glue.MaskBox.MaskBoxText.Trim();
            glue.AutoSearchText = glue.AutoSearchText.Trim();

            // Unsubscribing around the assignment keeps the TextChanged it raises from re-entering
            // this handler.
            glupedit.TextChanged -= HandlerCustomRepositoryTextChanged;

            glupedit.EditValue = glupedit.Text.Trim();

            glupedit.TextChanged += HandlerCustomRepositoryTextChanged;
        }

        private void HandlerRepositoryQueryPopUp(object sender, CancelEventArgs e)
        {
            GridLookUpEdit lookUpEdit = sender as GridLookUpEdit;
            SetCustomFilter(lookUpEdit);
        }

        /// <summary>
        /// Clearing the value, whether to null or DBNull, does not re-filter. The call is queued
        /// with BeginInvoke, so filtering runs after the current change event finishes.
        /// </summary>
        private void HandlerRepozytoriumEditValueChanging(object sender, ChangingEventArgs e)
        {
            GridLookUpEdit lookUpEdit = sender as GridLookUpEdit;

            if (e.NewValue == null || e.NewValue == DBNull.Value)
                return;

            try
            {
                if (lookUpEdit != null)
                    lookUpEdit.BeginInvoke((MethodInvoker)(() => SetCustomFilter(lookUpEdit)));
            }
            catch (Exception) { }
        }

        private void SetCustomFilter(GridLookUpEdit lookUpEdit)
        {
            if (lookUpEdit == null) return;
            if (_productFilterColumnNames == null || _productFilterColumnNames.Count == 0) return;

            GridView myPopupGridView = lookUpEdit.Properties.View;
            if (myPopupGridView == null) return;

            // Capacity is estimated at 25 characters per column.
            var wC = new StringBuilder(25 * _productFilterColumnNames.Count);

            for (int i = 0; i < _productFilterColumnNames.Count; i++)
            {
                // Quotes are doubled so the text stays one literal. For columns Nazwa and Kod,
                // typing "O'Brien " gives "[Nazwa] like '%O''Brien%' Or [Kod] like '%O''Brien%'".
                wC.AppendFormat("[{0}] like '%{1}%'", _productFilterColumnNames[i], lookUpEdit.AutoSearchText.Replace("'", "''").Trim());
                if (i < _productFilterColumnNames.Count - 1)
                    wC.Append(" Or ");
            }

            // The field is looked up one level above the view's runtime type. If it is not found,
            // the condition is not stored.
            var wFieldInfo = myPopupGridView.GetType().BaseType.GetField(@"extraFilter",
                                                                         BindingFlags.Instance | BindingFlags.NonPublic);
            if (wFieldInfo != null)
                wFieldInfo.SetValue(myPopupGridView, wC.ToString());

            var methodInfo = myPopupGridView.GetType().BaseType.GetMethod(@"ApplyColumnsFilterEx",
                                                                          BindingFlags.Instance | BindingFlags.NonPublic);
            // The non-public method runs first, and the public ApplyColumnsFilter follows so the
            // view re-evaluates its rows.
            methodInfo.Invoke(myPopupGridView, null);
            myPopupGridView.ApplyColumnsFilter();
        }
    }
}
