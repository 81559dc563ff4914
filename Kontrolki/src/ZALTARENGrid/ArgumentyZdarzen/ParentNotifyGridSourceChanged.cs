/*
 * Event data that carries a BindingSource given at construction and exposes it read-only as
 * ParentDataSource.
 */
using System;
using System.Windows.Forms;

namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
  public class ParentNotifyGridSourceChanged : EventArgs
  {
    private BindingSource _source;

    public BindingSource ParentDataSource
    {
      get
      {
        return this._source;
      }
    }

    public ParentNotifyGridSourceChanged(BindingSource source)
    {
      this._source = source;
    }
  }
}
