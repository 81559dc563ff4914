/*
 * Date editor that shows and edits both date and time as day.month.year hours:minutes. The
 * constructor builds a separate repository item and configures its formats, mask and buttons
 * between BeginInit and EndInit. It then copies those settings into the control's own Properties
 * with Assign.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using DevExpress.Utils;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(System.Windows.Forms.DateTimePicker))]
    public class DtDateBoxGodzina : DtDateBox
    {
        private RepositoryItemDateEdit fProperties;

        public DtDateBoxGodzina()
        {
            fProperties = new RepositoryItemDateEdit();
            fProperties.BeginInit();
            fProperties.VistaTimeProperties.BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // "HH" is the 24-hour clock, so 14:30 and 02:30 show as "14:30" and "02:30".
            this.fProperties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.fProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.fProperties.EditFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.fProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            // The mask uses the same pattern as both formats, so typed input takes the same shape
            // as the displayed value.
            this.fProperties.Mask.EditMask = "dd.MM.yyyy HH:mm";
            this.fProperties.Name = "fProperties";
            this.fProperties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // Enter moves focus to the next control instead of staying in the editor.
            this.EnterMoveNextControl = true;

            this.fProperties.VistaTimeProperties.EndInit();
            this.fProperties.EndInit();
            // Runs after both EndInit calls, so the settings are copied in their finished state.
            this.Properties.Assign(this.fProperties);
            this.ResumeLayout(false);
        }
    }
}
