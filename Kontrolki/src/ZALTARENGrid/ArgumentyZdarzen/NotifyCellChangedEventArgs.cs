/*
 * Event data for a changed grid cell that adds the source column name to the row handle and row
 * object passed to the NotifyRowChangedEventArgs base. The shared Empty instance comes from the
 * private constructor, so its column name is null.
 */
namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
  public partial class NotifyCellChangedEventArgs : NotifyRowChangedEventArgs
  {
    private static NotifyCellChangedEventArgs _empty = new NotifyCellChangedEventArgs();
    private string _sourceColumnName;

    public string SourceColumnName
    {
      get
      {
        return this._sourceColumnName;
      }
    }

    public static NotifyCellChangedEventArgs Empty
    {
      get
      {
        return NotifyCellChangedEventArgs._empty;
      }
    }

    public NotifyCellChangedEventArgs(string sourceColumnName, int rowHandle, object currentRow)
      : base(rowHandle, currentRow)
    {
      this._sourceColumnName = sourceColumnName;
    }

    private NotifyCellChangedEventArgs()
    {
    }
  }
}
