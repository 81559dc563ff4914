/*
 * A DevExpress color editor that binds its Color to a named member of a given object, shows a
 * linked label in bold when a value is required, and adds Delete and Plus buttons. The Plus
 * button, shown only while null is accepted, clears the color to Color.Empty. Space opens the
 * color popup, and Enter moves focus to the next control. Podlacz or the two properties can be set
 * in any order, since binding waits until both an object and a non-empty member name are present.
 */
using Kontrolki.Interfejsy;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
  public class CeColorEdit : ColorEdit, IWalidowalna
  {
    private object m_oObiekt;
    private Control m_ctrlKontrolkaEtykiety;
    private string m_strPodlaczNazwaPola = "";
    private bool m_bCzyAkceptujeWartoscNull = true;

    [DefaultValue("")]
    [Category("Data")]
    public string PodlaczNazwaPola
    {
      get
      {
        return this.m_strPodlaczNazwaPola;
      }
      set
      {
        this.m_strPodlaczNazwaPola = value;
        this.mPodlacz();
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public object Obiekt
    {
      get
      {
        return this.m_oObiekt;
      }
      set
      {
        this.m_oObiekt = value;
        this.mPodlacz();
      }
    }

    public void Podlacz(object Obiekt, string NazwaPola)
    {
      this.m_oObiekt = Obiekt;
      this.m_strPodlaczNazwaPola = NazwaPola;
      this.mPodlacz();
    }

    /// <summary>
    /// Each rebind clears every existing binding on the control, not only the Color one, before
    /// binding Color to the member.
    /// </summary>
    private void mPodlacz()
    {
      if (this.m_oObiekt == null || this.m_strPodlaczNazwaPola == null || !(this.m_strPodlaczNazwaPola != ""))
        return;
      this.DataBindings.Clear();
      this.DataBindings.Add("Color", this.m_oObiekt, this.m_strPodlaczNazwaPola);
    }

    public bool CzyAkceptujeWartoscNull
    {
      get
      {
        return this.m_bCzyAkceptujeWartoscNull;
      }
      set
      {
        this.m_bCzyAkceptujeWartoscNull = value;
        this.mOnCzyAkceptujeWartoscNullChange();
      }
    }

    public Control KontrolkaEtykiety
    {
      get
      {
        return this.m_ctrlKontrolkaEtykiety;
      }
      set
      {
        this.m_ctrlKontrolkaEtykiety = value;
        this.mOnCzyAkceptujeWartoscNullChange();
      }
    }

    /// <summary>
    /// Runs from both property setters, so setting the label after CzyAkceptujeWartoscNull still
    /// applies the style. Each call builds a new Font from the label's current one.
    /// </summary>
    private void mOnCzyAkceptujeWartoscNullChange()
    {
      if (this.m_ctrlKontrolkaEtykiety != null)
      {
        if (this.m_bCzyAkceptujeWartoscNull)
          this.m_ctrlKontrolkaEtykiety.Font = new Font(this.m_ctrlKontrolkaEtykiety.Font, FontStyle.Regular);
        else
          this.m_ctrlKontrolkaEtykiety.Font = new Font(this.m_ctrlKontrolkaEtykiety.Font, FontStyle.Bold);
      }
      foreach (EditorButton button in (CollectionBase) ((RepositoryItemButtonEdit) this.Properties).Buttons)
      {
        if (button.Kind == ButtonPredefines.Plus)
          button.Visible = this.m_bCzyAkceptujeWartoscNull;
      }
    }

    /// <summary>
    /// Registers the rule for this control with the given provider.
    /// </summary>
    public void UstawWalidator(DXValidationProvider p_valProvider, ValidationRule p_vrRegula)
    {
      p_valProvider.SetValidationRule((Control) this, (ValidationRuleBase) p_vrRegula);
    }

    public CeColorEdit()
    {
      ((ButtonEdit) this).Properties.Buttons.AddRange(new EditorButton[2]
      {
        new EditorButton(ButtonPredefines.Delete),
        new EditorButton(ButtonPredefines.Plus)
      });
      this.ButtonClick += new ButtonPressedEventHandler(this.CeColorEdit_ButtonClick);
      this.EnterMoveNextControl = true;
    }

    /// <summary>
    /// Ignored when the editor is disabled or read-only, and for any button other than Plus.
    /// </summary>
    private void CeColorEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      if (!this.Enabled || ((RepositoryItem) this.Properties).ReadOnly || e.Button.Kind != ButtonPredefines.Plus)
        return;
      this.Color = Color.Empty;
    }

    /// <summary>
    /// Handled is set, but base.OnKeyDown still runs.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Space && !this.IsPopupOpen)
      {
        this.ShowPopup();
        e.Handled = true;
      }
      base.OnKeyDown(e);
    }
  }
}
