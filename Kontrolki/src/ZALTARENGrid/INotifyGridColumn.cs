/*
 * Column contract: a per-row validity check, opening the editor, a value, and a validation toggle.
 */
using Kontrolki.ZALTARENGrid.Enumeratory;

namespace Kontrolki.ZALTARENGrid
{
    public interface INotifyGridColumn
    {
        bool EnforceValidation
        {
            get;
            set;
        }

        bool IsValid(int rowHandle);

        void OpenEditor();

        object GetValue();
    }
}
