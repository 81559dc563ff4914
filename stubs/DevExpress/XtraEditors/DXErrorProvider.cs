// Stand-in for DevExpress.XtraEditors.DXErrorProvider (DevExpress WinForms): validation rules
// checked when a control validates, with the error shown by a WinForms ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public abstract class ValidationRuleBase
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; } = ErrorType.Critical;
        public abstract bool Validate(Control control, object value);
    }

    public class ValidationRule : ValidationRuleBase
    {
        public override bool Validate(Control control, object value) { return true; }
    }

    public class DXValidationProvider : Component
    {
        readonly Dictionary<Control, ValidationRuleBase> m_rules = new Dictionary<Control, ValidationRuleBase>();
        readonly ErrorProvider m_errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) : this() { container.Add(this); }

        public ContainerControl ContainerControl { get; set; }

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (m_rules.ContainsKey(control)) control.Validating -= Validating;
            if (rule == null) { m_rules.Remove(control); return; }
            m_rules[control] = rule;
            control.Validating += Validating;
        }

        public ValidationRuleBase GetValidationRule(Control control)
        {
            ValidationRuleBase r;
            return m_rules.TryGetValue(control, out r) ? r : null;
        }

        static object Wartosc(Control c) { return c is BaseEdit ? ((BaseEdit)c).EditValue : c.Text; }

        /// <summary>Checks the control's rule; a failed rule cancels the validation and shows its error.</summary>
        protected virtual void Validating(object sender, CancelEventArgs e)
        {
            var c = (Control)sender;
            if (!Validate(c)) e.Cancel = true;
        }

        public bool Validate(Control c)
        {
            var rule = GetValidationRule(c);
            bool ok = rule == null || rule.Validate(c, Wartosc(c));
            // The one ErrorProvider shows the same icon for every failed rule, whatever its
            // ErrorType, unlike DevExpress, which picks the icon by ErrorType.
            m_errors.SetError(c, ok ? "" : rule.ErrorText ?? "");
            return ok;
        }

        public bool Validate()
        {
            bool ok = true;
            foreach (var c in new List<Control>(m_rules.Keys)) ok &= Validate(c);
            return ok;
        }

        public IList<Control> GetInvalidControls()
        {
            var l = new List<Control>();
            foreach (var c in m_rules.Keys) if (m_errors.GetError(c) != "") l.Add(c);
            return l;
        }
    }
}
