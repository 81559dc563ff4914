using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace Kontrolki
{
    /// <summary>
    /// Ustawienia (Properties) GridLookUpEditLista; rejestruje edytor pod jego nazwą, aby
    /// kontrolka i kolumny grida tworzyły go z tego repozytorium.
    /// </summary>
    public class RepositoryItemGridLookUpEditLista : RepositoryItemGridLookUpEdit
    {
        private const string NAZWA_EDYTORA = "GridLookUpEditLista";

        static RepositoryItemGridLookUpEditLista()
        {
            RegisterCustomRepository();
        }

        public static void RegisterCustomRepository()
        {
            if (!EditorRegistrationInfo.Default.Editors.Contains(NAZWA_EDYTORA))
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(NAZWA_EDYTORA, typeof(GridLookUpEditLista), typeof(RepositoryItemGridLookUpEditLista)));
        }
    }
}
