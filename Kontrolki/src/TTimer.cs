/*
 * A WinForms Timer subclass whose OnTick only calls the base. One constructor also stores an
 * owning FrmForm in m_form, which nothing here reads. With the other constructors, m_form stays
 * null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
namespace Kontrolki
{
    [ToolboxBitmap(typeof(Timer))]
    public class TTimer : Timer
    {
        public TTimer()
            : base()
        {
        }

        private FrmForm m_form;

        public TTimer(System.ComponentModel.IContainer container) : base(container) { } 

        public TTimer(System.ComponentModel.IContainer container, FrmForm form): this(container)
        {
            m_form = form;
        }

        protected override void OnTick(EventArgs e)
        {
            base.OnTick(e); 
        }
    } 
}
