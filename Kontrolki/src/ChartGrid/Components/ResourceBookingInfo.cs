/*
 * Carries booking data as plain fields: booking and detail ids, resource and group, operator,
 * intervention, customer, period, price, person counts and cancellation data. Every property is a
 * bare field accessor with no checks, so for example BookingTo may precede BookingFrom. Location,
 * IsBooked and SelectionPlace are internal, so only this assembly can read or set them. The
 * IEditableObject methods are empty, so edits are neither buffered nor rolled back, and no setter
 * raises PropertyChanged, so bound views are not told of changes made through the properties.
 */
using Kontrolki.ChartGrid.Enums;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Kontrolki.ChartGrid.Components
{
  public class ResourceBookingInfo : IEditableObject, INotifyPropertyChanged
  {
    private long _bookingId;
    private long _bookingDetailId;
    private int _resourceId;
    private int _resourceGroupId;
    private int _interventionId;
    private int _operatorId;
    /// <summary>
    /// Nullable; the internal constructor leaves it null, as it does CancelDate.
    /// </summary>
    private int? _cancelOperatorId;
    private int _customerId;
    /// <summary>
    /// Not set by either constructor, so it stays 0 until assigned.
    /// </summary>
    private Decimal _price;
    private string _description;
    private string _customerName;
    private string _roomStatus;
    private int _bookingNumber;
    private DateTime _bookingFrom;
    private DateTime _bookingTo;
    private DateTime? _cancelDate;
    /// <summary>
    /// Backs CancelBooking.
    /// </summary>
    private bool _cancel;
    private bool _isBooked;
    private bool _requireOperator;
    /// <summary>
    /// A byte, so the count is limited to 0 to 255, and the same holds for _personAdditionalCount.
    /// </summary>
    private byte _personCount;
    private byte _personAdditionalCount;
    private Point _location;
    private SelectionResourcePlace _selectionResourcePlace;

    public string Description
    {
      get
      {
        return this._description;
      }
      set
      {
        this._description = value;
      }
    }

    public string RoomStatus
    {
      get
      {
        return this._roomStatus;
      }
      set
      {
        this._roomStatus = value;
      }
    }

    public string CustomerName
    {
      get
      {
        return this._customerName;
      }
      set
      {
        this._customerName = value;
      }
    }

    public int BookingNumber
    {
      get
      {
        return this._bookingNumber;
      }
      set
      {
        this._bookingNumber = value;
      }
    }

    public bool RequireOperator
    {
      get
      {
        return this._requireOperator;
      }
      set
      {
        this._requireOperator = value;
      }
    }

    public byte PersonCount
    {
      get
      {
        return this._personCount;
      }
      set
      {
        this._personCount = value;
      }
    }

    public byte PersonAdditionalCount
    {
      get
      {
        return this._personAdditionalCount;
      }
      set
      {
        this._personAdditionalCount = value;
      }
    }

    public long BookingId
    {
      get
      {
        return this._bookingId;
      }
      set
      {
        this._bookingId = value;
      }
    }

    public int OperatorId
    {
      get
      {
        return this._operatorId;
      }
      set
      {
        this._operatorId = value;
      }
    }

    public int? CancelOperatorId
    {
      get
      {
        return this._cancelOperatorId;
      }
      set
      {
        this._cancelOperatorId = value;
      }
    }

    public DateTime? CancelDate
    {
      get
      {
        return this._cancelDate;
      }
      set
      {
        this._cancelDate = value;
      }
    }

    public int InterventionId
    {
      get
      {
        return this._interventionId;
      }
      set
      {
        this._interventionId = value;
      }
    }

    public int CustomerId
    {
      get
      {
        return this._customerId;
      }
      set
      {
        this._customerId = value;
      }
    }

    public Decimal Price
    {
      get
      {
        return this._price;
      }
      set
      {
        this._price = value;
      }
    }

    internal Point Location
    {
      get
      {
        return this._location;
      }
      set
      {
        this._location = value;
      }
    }

    internal bool IsBooked
    {
      get
      {
        return this._isBooked;
      }
      set
      {
        this._isBooked = value;
      }
    }

    internal SelectionResourcePlace SelectionPlace
    {
      get
      {
        return this._selectionResourcePlace;
      }
      set
      {
        this._selectionResourcePlace = value;
      }
    }

    public long BookingDetailId
    {
      get
      {
        return this._bookingDetailId;
      }
      set
      {
        this._bookingDetailId = value;
      }
    }

    public int ResourceId
    {
      get
      {
        return this._resourceId;
      }
      set
      {
        this._resourceId = value;
      }
    }

    public int ResourceGroupId
    {
      get
      {
        return this._resourceGroupId;
      }
      set
      {
        this._resourceGroupId = value;
      }
    }

    public DateTime BookingFrom
    {
      get
      {
        return this._bookingFrom;
      }
      set
      {
        this._bookingFrom = value;
      }
    }

    public DateTime BookingTo
    {
      get
      {
        return this._bookingTo;
      }
      set
      {
        this._bookingTo = value;
      }
    }

    public bool CancelBooking
    {
      get
      {
        return this._cancel;
      }
      set
      {
        this._cancel = value;
      }
    }

    /// <summary>
    /// Sets the ids, period, selection place, customer name, description and booking number. Price,
    /// CustomerId, RoomStatus, the person counts, RequireOperator, IsBooked, Location and the
    /// cancellation fields keep their defaults. The bookintTo argument goes to BookingTo.
    /// </summary>
    internal ResourceBookingInfo(long bookingId, long bookingDetailId, int resourceId, int resourceGroupId, int operatorId, int interventionId, DateTime bookingFrom, DateTime bookintTo, SelectionResourcePlace selectionResourcePlace, string customerName, string description, int bookingNumber)
    {
      this._bookingId = bookingId;
      this._bookingDetailId = bookingDetailId;
      this._resourceId = resourceId;
      this._resourceGroupId = resourceGroupId;
      this._bookingFrom = bookingFrom;
      this._bookingTo = bookintTo;
      this._selectionResourcePlace = selectionResourcePlace;
      this._operatorId = operatorId;
      this._interventionId = interventionId;
      this._customerName = customerName;
      this._description = description;
      this._bookingNumber = bookingNumber;
    }

    /// <summary>
    /// Leaves every field at its default: zero ids and price, null strings, DateTime.MinValue dates
    /// and null cancellation values.
    /// </summary>
    public ResourceBookingInfo()
    {
    }

    public void BeginEdit()
    {
    }

    public void EndEdit()
    {
    }

    /// <summary>
    /// Restores nothing, since BeginEdit keeps no copy of the values.
    /// </summary>
    public void CancelEdit()
    {
    }

    /// <summary>
    /// Declared for INotifyPropertyChanged; nothing in this class raises it.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
  }
}
