/*
 * Combo box editor whose added Close button resets the selection to a zero value. The constructor
 * attaches a Combo and a Close button and routes ButtonClick to ButtonClickTaki, which acts only
 * while the control is enabled and not read-only. The handler checks a binding on EditValue first,
 * then one on Wartosc, and converts 0 to the bound property's type. With neither binding it zeroes
 * an unbound integer EditValue, keeping its type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Narzedzia;
using System.Drawing;

namespace Kontrolki
{
	[ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
	public class CbComboBoxNull : CbComboBox
	{
		/// <summary>
		/// Konstruktor kontrolki
		/// </summary>
		public CbComboBoxNull()
			:
			base()
		{
			this.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																									 new EditorButton(ButtonPredefines.Combo),
																									 new EditorButton(ButtonPredefines.Close)
																								 });
			base.ButtonClick += new ButtonPressedEventHandler(ButtonClickTaki);
			// Stops the list from opening when the control is entered; the DefaultValue attribute
			// on AutoDisplayPopup declares false to match.
			m_bAutoDisplayPopup = false;
		}

		/// <summary>
		/// Domy¶lnie wy³±czone natychmiastowe wy¶wietlanie listy rozwijanej po wej¶ciu 
		/// na kontrolkê
		/// </summary>
		[DefaultValue(false)]
		public override bool AutoDisplayPopup
		{
			get { return base.AutoDisplayPopup; }
			set { base.AutoDisplayPopup = value; }
		}

		private void ButtonClickTaki(object sender, ButtonPressedEventArgs e)
		{
			if (Enabled && !Properties.ReadOnly)
			{
				if (e.Button.Kind == ButtonPredefines.Close)
				{
					if (DataBindings["EditValue"] != null)
					{
						Binding bind = DataBindings["EditValue"];

						// Looks the property up through the binding manager by the binding field name;
						// a missing property gives a null and the line throws.
						Type type = 
							bind.BindingManagerBase.GetItemProperties().Find(bind.BindingMemberInfo.BindingField, true).PropertyType;

						// A bound type that 0 cannot convert to, such as a nullable int or
						// DateTime, makes ChangeType throw, so the value falls back to null.
						try
						{
							EditValue = Convert.ChangeType(0, type);
						}
						catch
						{
							EditValue = null;
						}
					}
					else if (DataBindings["Wartosc"] != null)
					{
						Binding bind = DataBindings["Wartosc"];
		
						Type type = 
							bind.BindingManagerBase.GetItemProperties().Find(bind.BindingMemberInfo.BindingField, true).PropertyType;

						try
						{
							Wartosc = Convert.ChangeType(0, type);
						}
						catch
						{
							this.Wartosc = null;
						}
					}
					else if (EditValue != null)
					{
						// The zero keeps the current value's type, so a long 5 becomes 0L rather
						// than an int 0; other types, such as a string, are left unchanged.
						Type type = EditValue.GetType();
						if (type == typeof(long))
						{
							EditValue = 0L;
						}
						else if (type == typeof(Int32))
						{
							EditValue = 0;
						}
						else if (type == typeof(Int16))
						{
							EditValue = (Int16)0;
						}
						else if (type == typeof(Byte))
						{
							EditValue = (Byte)0;
						}
					}
				}
			}
		}
	}
}
