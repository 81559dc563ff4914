/*
 * Contract for validatable editors: attach a validator with a rule, and set whether null is
 * accepted.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Kontrolki.Interfejsy
{
    public interface IWalidowalna
    {
        void UstawWalidator(DXValidationProvider p_valWalidator, ValidationRule p_vrRegula);
        Boolean CzyAkceptujeWartoscNull { get; set; }
    }
}
