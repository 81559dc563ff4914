/*
 * Two touch-screen variants of CbComboBox. CbComboBoxPOS enlarges the editor and its list with 15
 * pt Tahoma, 50-pixel rows and a fixed 450 by 52 size with automatic height off. It also adds a
 * 50-pixel glyph button showing Resources.down_edited_48 and shows nothing instead of '---' when
 * empty. CbComboBoxPOSNull adds one more glyph button showing Resources.close_48 and handles
 * ButtonClick. When the button at index 1 is pressed, the handler resets the value to a zero of
 * the bound type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;

using Kontrolki.Properties;

namespace Kontrolki
{
    public class CbComboBoxPOS : CbComboBox
    {
        public CbComboBoxPOS()
        {
            this.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.Properties.Appearance.Options.UseFont = true;
            // Font dla listy rozwijanej
            this.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Tahoma", 15F);
            this.Properties.AppearanceDropDown.Options.UseFont = true;

            // Wysokosc pozycji na liscie rozwijanej
            this.Properties.DropDownItemHeight = 50;

            // Wyslaczenie autouzgadniania wysokosci kontrolki
            this.Properties.AutoHeight = false;

            ((RepositoryItemButtonEdit)this.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 50, true, true, 
                        false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, 

                        Resources.down_edited_48)});
            
            // Replaces the '---' set by the CbComboBox constructor, which has already run.
            this.Properties.NullText = "";
            
            // AutoHeight is off, so this height of 52 is kept and not recalculated from the font.
            Size = new Size(450, 52);
        }
    }

    public class CbComboBoxPOSNull : CbComboBoxPOS
    {
        private void ButtonClickTaki(object sender, ButtonPressedEventArgs e)
        {
            // Ignores clicks while the control is disabled or read-only, so no value changes.
            if (!this.Enabled || this.Properties.ReadOnly)
            { return; }

            // Only the button at index 1 clears the value; presses on other buttons change nothing
            // here.
            if (e.Button.Index == 1)
            {
                //--- wyczysc wartosc w comboxie
                Binding bBinding = null;
                Type t = null, m;
                          
                //dla EditValue
                if (DataBindings["EditValue"] != null)
                {
                    bBinding = DataBindings["EditValue"];
                    // Reads the bound property's type from the item properties of the binding manager,
                    // so objects, DataTables and BindingSources are all supported.
                    t = bBinding.BindingManagerBase.GetItemProperties().Find(bBinding.BindingMemberInfo.BindingField, true).PropertyType;
                    try
                    {
                        // Converts 0 to the bound member's type: an Int64 member gets 0L and a
                        // string member gets the text 0. A type that cannot take 0, such as
                        // DateTime, throws, and the catch sets null instead.
                        EditValue = Convert.ChangeType(0, t);
                    }
                    catch
                    {
                        EditValue = null;
                    }
                }
                else if (DataBindings["Wartosc"] != null)
                {
                    // Does the same conversion for a Wartosc binding; writing null to Wartosc
                    // leaves EditValue null.
                    bBinding = DataBindings["Wartosc"];
                    t = bBinding.BindingManagerBase.GetItemProperties().Find(bBinding.BindingMemberInfo.BindingField, true).PropertyType;
                    try
                    {
                        Wartosc = Convert.ChangeType(0, t);
                    }
                    catch
                    {
                        Wartosc = null;
                    }
                }
                else if (EditValue != null)
                {
                    // With no binding, the zero takes the current value's runtime type. Values of
                    // other types, such as strings, are left as they are, and a null value is left
                    // alone.
                    m = EditValue.GetType();
                    if (m == typeof(System.Int64))
                    {
                        EditValue = (Int64)(0);
                    }
                    else if (m == typeof(System.Int32))
                    {
                        EditValue = (Int32)(0);
                    }
                    else if (m == typeof(System.Int16))
                    {
                        EditValue = (Int16)(0);
                    }
                    else if (m == typeof(System.Byte))
                    {
                        EditValue = (Byte)(0);
                    }
                }
            }

            return;
        }

        public CbComboBoxPOSNull() :base()
        {
            this.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 50, true, true, 
                        false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, 

                        Resources.close_48)});

            // Subscribed in the constructor, so every instance handles its own buttons.
            this.ButtonClick += new ButtonPressedEventHandler(this.ButtonClickTaki);
        }
    }
}
