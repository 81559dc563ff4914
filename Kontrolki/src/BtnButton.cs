/*
 * A DevExpress SimpleButton that matches the Ultra Flat look when it is the default style, scales
 * images to fit, and can turn Enter into a TAB keystroke. Whether a button may show an image comes
 * from ParametryKontrolek when it is constructed. When images are turned off, the Image and Text
 * setters keep a button with text free of images: an image is accepted only while the text is
 * empty, and giving it text removes the image. PreviewKeyDown and KeyUp track whether Return is
 * held, and OnClick reads that flag.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(Button))]
    public class BtnButton : SimpleButton
    {
        //---- return true if Ultra Flat look is supported
		protected bool  m_bCzyUltraFlat = false;
		/// <summary>
		/// When true, a click that comes while Return is held sends a TAB keystroke and no Click
		/// event.
		/// </summary>
		private bool m_bEnterMoveNextControl;
		/// <summary>
		/// Set in OnPreviewKeyDown and cleared in OnKeyUp, so it is true only between pressing
		/// Return and the next key release.
		/// </summary>
		private bool m_bEnterHit;
        
        #region ResizeObrazek(...)
        /// <summary>
        /// Draws the image scaled to Width by Height at Left, Top inside a new bitmap that is also
        /// Width by Height. A nonzero offset therefore crops: with Left 10 and Width 100, the image
        /// covers x 10 to 110 and its last 10 pixels are cut off. A null image gives null, and a
        /// zero size makes the Bitmap constructor throw.
        /// </summary>
        private System.Drawing.Image ResizeObrazek(System.Drawing.Image img,
            int Left, int Top, int Width, int Height)
        {
            if (img == null)
            {
                return null;
            }
            else
            {
                Bitmap bmp = new Bitmap(Width, Height);
                Graphics Grap = Graphics.FromImage(bmp);


                Grap.InterpolationMode =
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                Grap.DrawImage(img, Left, Top, Width, Height);

                Grap.Dispose();

                return bmp;
            }
        }
        #endregion


        #region UmiescObrazek(Graphics gr, Image Obrazek)
        public void UmiescObrazek(System.Drawing.Image Obrazek)
        {
            // Uses the button's current size, so call it after the button has been sized.
            Image = ResizeObrazek(Obrazek, 0, 0, Width, Height); 
        }

        public void UmiescObrazek(System.Drawing.Image Obrazek,
            int Left, int Top, int Width, int Height)
        {
            Image = ResizeObrazek(Obrazek, Left, Top, Width, Height); 
        }

        #endregion

        #region czy na przyciskach sa grafiki
        protected bool m_bCzyGrafikiNaPrzyciskach = true;
        #endregion
        
        #region konstruktor BtnButton
		/// <summary>
		/// The default look-and-feel style is read only here, so changing it later does not restyle
		/// buttons that already exist.
		/// </summary>
		public BtnButton() : base()
		{
			//---- sprawdz czy kontrolka gdzie uzywamy posiada
			//---- jako styl ULTRA FLAT
			if (DevExpress.LookAndFeel.UserLookAndFeel.Default.Style == DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat)
			{
				m_bCzyUltraFlat = true;
			}

            //--- domyslnie wartosc z ustawien wylecajacych z pliku
            m_bCzyGrafikiNaPrzyciskach = ParametryKontrolek.CzyGrafikiNaPrzyciskach();

			//---- ustawienia dla wszystkich trybow ----//
			//
            if (m_bCzyUltraFlat)
            {
                //---- nie rezygnuj z koloru przycisku ----//
                Appearance.Options.UseBackColor = false;
                
                //---- styl graniczny przycisku ----//
                BorderStyle = BorderStyles.Flat;
                
                //--- kolor ramki w razie uzywania Ultra
                Appearance.BorderColor = Color.Black;
            }
		}
		#endregion


		#region EnterMoveNextControl
		[DefaultValue(false)]
		public bool EnterMoveNextControl
		{
			get { return m_bEnterMoveNextControl; }
			set { m_bEnterMoveNextControl = value; }
		}
		#endregion


		#region
		protected override void OnPreviewKeyDown(System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			// Every key press sets this flag again, so any other key clears it.
			m_bEnterHit = (e.KeyCode == System.Windows.Forms.Keys.Return);

			base.OnPreviewKeyDown(e);
		}
		#endregion


		#region OnKeyUp
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			m_bEnterHit = false;

			base.OnKeyUp(e);
		}
		#endregion


		#region OnClick
		protected override void OnClick(EventArgs e)
		{
			if (m_bEnterMoveNextControl && m_bEnterHit)
			{
				// Moves focus to the next control in tab order and skips base.OnClick, so Click
				// handlers do not run for an Enter press.
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
			else
			{
				base.OnClick(e);
			}
		}
		#endregion

        #region Image
        public override System.Drawing.Image Image
        {
            get { return base.Image; }
            set 
            {
                // When images are turned off, an image set while the button has text is dropped
                // without any error.
                if (m_bCzyGrafikiNaPrzyciskach || Text.Length == 0)
                {
                    base.Image = value;
                }
            }
        }
        #endregion

        #region Text
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // The base text is set first and then read back, so the image is cleared only when
                // the stored text is not empty.
                if (!m_bCzyGrafikiNaPrzyciskach && Text.Length > 0)
                {
                    //--- zerujemy obrazek jak przycisk nie wykorzystuje obrazka i jego tresc zostala uzupelniona
                    base.Image = null;
                }
            }
        }
        #endregion
    }
}
