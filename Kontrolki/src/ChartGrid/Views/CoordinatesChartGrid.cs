/*
 * A Windows Forms window that shows chart grid state as pairs of labels: a plain caption on the
 * left and a bold value label beside it. Callers push values in through properties, and each
 * setter stores the value in a backing field, then writes its text form into the matching value
 * label. The window therefore always shows the last value assigned. The Diff properties keep no
 * field and read and write the label text directly. The labels exist only after the constructor
 * has called InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Kontrolki.ChartGrid.Components;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.Views
{
	public class CoordinatesChartGrid : Form
	{
		private System.ComponentModel.IContainer components;
		#region Labels
		private Label lblEditingMode;
		private Label txtIsEditingMode;
		private Label lblSelectedItemCount;
		private Label txtSelectedItemCount;
		private Label lblMouseLocation;
		private Label txtMouseLocation;
		private Label lblEditingResource;
		private Label txtEditingResource;
		private Label lblNewDates;
		private Label txtNewDates;
		private Label lblSelectedCells;
		private Label txtSelectedCells;
		private Label txtStartDate;
		private Label lblStartDate;
		private Label txtEndDate;
		private Label lblEndDate;
		private Label txtAllowRemove;
		private Label lblIsChangesAllowed;
		private Label txtCurrentDate;
		private Label lblCurrentDate;
		private Label txtIsHotelCoordinate;
		private Label lblIsHotelCoordinates;
		private Label txtDiffDays;
		private Label lblDiffDay;
		private Label txtDiffHours;
		private Label lblDiffHours;
		private Label txtDiffMinutes;
		private Label lblDiffMinutes;
		private Label txtDiffMonths;
		private Label lblMonthDiff;
		private Label txtEditMode;
		private Label lblChartGridEditMode;
		private Label txtIsShiftPressed;
		private Label lblIsShiftPressed;
		private Label txtHScrollValue;
		private Label label2;
		#endregion
		#region Fields
		private bool _isEditingMode;
		private bool _isShiftPressed;
		private bool _isResizingAllowed;
		/// <summary>
		/// Readonly because it is fixed once, in the constructor, from the chart interval.
		/// </summary>
		private readonly bool _isHotelCoordinates;
		private int _selectedItemCount;
		private int _selectedCellCount;
		private DateTime _startDate;
		private DateTime _endDate;
		private DateTime _currentDate;
		private int _scrollBarValue;
		private Point _mouseLocation;
		private Components.ChartGridResource _orginResource;
		private ChartGridEditingMode _editingMode;
		#endregion

		/// <summary>
		/// Disposes the designer container only when called with disposing true, then always runs
		/// the base form's own cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblEditingMode = new System.Windows.Forms.Label();
			this.txtIsEditingMode = new System.Windows.Forms.Label();
			this.lblSelectedItemCount = new System.Windows.Forms.Label();
			this.txtSelectedItemCount = new System.Windows.Forms.Label();
			this.lblMouseLocation = new System.Windows.Forms.Label();
			this.txtMouseLocation = new System.Windows.Forms.Label();
			this.lblEditingResource = new System.Windows.Forms.Label();
			this.txtEditingResource = new System.Windows.Forms.Label();
			this.lblNewDates = new System.Windows.Forms.Label();
			this.txtNewDates = new System.Windows.Forms.Label();
			this.lblSelectedCells = new System.Windows.Forms.Label();
			this.txtSelectedCells = new System.Windows.Forms.Label();
			this.txtStartDate = new System.Windows.Forms.Label();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.txtEndDate = new System.Windows.Forms.Label();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.txtAllowRemove = new System.Windows.Forms.Label();
			this.lblIsChangesAllowed = new System.Windows.Forms.Label();
			this.txtCurrentDate = new System.Windows.Forms.Label();
			this.lblCurrentDate = new System.Windows.Forms.Label();
			this.txtIsHotelCoordinate = new System.Windows.Forms.Label();
			this.lblIsHotelCoordinates = new System.Windows.Forms.Label();
			this.txtDiffDays = new System.Windows.Forms.Label();
			this.lblDiffDay = new System.Windows.Forms.Label();
			this.txtDiffHours = new System.Windows.Forms.Label();
			this.lblDiffHours = new System.Windows.Forms.Label();
			this.txtDiffMinutes = new System.Windows.Forms.Label();
			this.lblDiffMinutes = new System.Windows.Forms.Label();
			this.txtDiffMonths = new System.Windows.Forms.Label();
			this.lblMonthDiff = new System.Windows.Forms.Label();
			this.txtEditMode = new System.Windows.Forms.Label();
			this.lblChartGridEditMode = new System.Windows.Forms.Label();
			this.txtIsShiftPressed = new System.Windows.Forms.Label();
			this.lblIsShiftPressed = new System.Windows.Forms.Label();
			this.txtHScrollValue = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblEditingMode
			// 
			this.lblEditingMode.AutoSize = true;
			this.lblEditingMode.Location = new System.Drawing.Point(12, 9);
			this.lblEditingMode.Name = "lblEditingMode";
			this.lblEditingMode.Size = new System.Drawing.Size(74, 13);
			this.lblEditingMode.TabIndex = 0;
			this.lblEditingMode.Text = "IsEditingMode";
			// 
			// txtIsEditingMode
			// 
			this.txtIsEditingMode.AutoSize = true;
			this.txtIsEditingMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtIsEditingMode.Location = new System.Drawing.Point(125, 9);
			this.txtIsEditingMode.Name = "txtIsEditingMode";
			this.txtIsEditingMode.Size = new System.Drawing.Size(19, 13);
			this.txtIsEditingMode.TabIndex = 0;
			this.txtIsEditingMode.Text = "\"\"";
			// 
			// lblSelectedItemCount
			// 
			this.lblSelectedItemCount.AutoSize = true;
			this.lblSelectedItemCount.Location = new System.Drawing.Point(12, 35);
			this.lblSelectedItemCount.Name = "lblSelectedItemCount";
			this.lblSelectedItemCount.Size = new System.Drawing.Size(97, 13);
			this.lblSelectedItemCount.TabIndex = 0;
			this.lblSelectedItemCount.Text = "SelectedItemCount";
			// 
			// txtSelectedItemCount
			// 
			this.txtSelectedItemCount.AutoSize = true;
			this.txtSelectedItemCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtSelectedItemCount.Location = new System.Drawing.Point(125, 35);
			this.txtSelectedItemCount.Name = "txtSelectedItemCount";
			this.txtSelectedItemCount.Size = new System.Drawing.Size(19, 13);
			this.txtSelectedItemCount.TabIndex = 0;
			this.txtSelectedItemCount.Text = "\"\"";
			// 
			// lblMouseLocation
			// 
			this.lblMouseLocation.AutoSize = true;
			this.lblMouseLocation.Location = new System.Drawing.Point(12, 66);
			this.lblMouseLocation.Name = "lblMouseLocation";
			this.lblMouseLocation.Size = new System.Drawing.Size(80, 13);
			this.lblMouseLocation.TabIndex = 0;
			this.lblMouseLocation.Text = "MouseLocation";
			// 
			// txtMouseLocation
			// 
			this.txtMouseLocation.AutoSize = true;
			this.txtMouseLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtMouseLocation.Location = new System.Drawing.Point(125, 66);
			this.txtMouseLocation.Name = "txtMouseLocation";
			this.txtMouseLocation.Size = new System.Drawing.Size(19, 13);
			this.txtMouseLocation.TabIndex = 0;
			this.txtMouseLocation.Text = "\"\"";
			// 
			// lblEditingResource
			// 
			this.lblEditingResource.AutoSize = true;
			this.lblEditingResource.Location = new System.Drawing.Point(12, 98);
			this.lblEditingResource.Name = "lblEditingResource";
			this.lblEditingResource.Size = new System.Drawing.Size(83, 13);
			this.lblEditingResource.TabIndex = 0;
			this.lblEditingResource.Text = "Editing resource";
			// 
			// txtEditingResource
			// 
			this.txtEditingResource.AutoSize = true;
			this.txtEditingResource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtEditingResource.Location = new System.Drawing.Point(125, 98);
			this.txtEditingResource.Name = "txtEditingResource";
			this.txtEditingResource.Size = new System.Drawing.Size(19, 13);
			this.txtEditingResource.TabIndex = 0;
			this.txtEditingResource.Text = "\"\"";
			// 
			// lblNewDates
			// 
			this.lblNewDates.AutoSize = true;
			this.lblNewDates.Location = new System.Drawing.Point(12, 129);
			this.lblNewDates.Name = "lblNewDates";
			this.lblNewDates.Size = new System.Drawing.Size(89, 13);
			this.lblNewDates.TabIndex = 0;
			this.lblNewDates.Text = "Changed position";
			// 
			// txtNewDates
			// 
			this.txtNewDates.AutoSize = true;
			this.txtNewDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtNewDates.Location = new System.Drawing.Point(125, 129);
			this.txtNewDates.Name = "txtNewDates";
			this.txtNewDates.Size = new System.Drawing.Size(19, 13);
			this.txtNewDates.TabIndex = 0;
			this.txtNewDates.Text = "\"\"";
			// 
			// lblSelectedCells
			// 
			this.lblSelectedCells.AutoSize = true;
			this.lblSelectedCells.Location = new System.Drawing.Point(12, 160);
			this.lblSelectedCells.Name = "lblSelectedCells";
			this.lblSelectedCells.Size = new System.Drawing.Size(76, 13);
			this.lblSelectedCells.TabIndex = 1;
			this.lblSelectedCells.Text = "Selected cells:";
			// 
			// txtSelectedCells
			// 
			this.txtSelectedCells.AutoSize = true;
			this.txtSelectedCells.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtSelectedCells.Location = new System.Drawing.Point(125, 160);
			this.txtSelectedCells.Name = "txtSelectedCells";
			this.txtSelectedCells.Size = new System.Drawing.Size(19, 13);
			this.txtSelectedCells.TabIndex = 0;
			this.txtSelectedCells.Text = "\"\"";
			// 
			// txtStartDate
			// 
			this.txtStartDate.AutoSize = true;
			this.txtStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtStartDate.Location = new System.Drawing.Point(125, 190);
			this.txtStartDate.Name = "txtStartDate";
			this.txtStartDate.Size = new System.Drawing.Size(19, 13);
			this.txtStartDate.TabIndex = 0;
			this.txtStartDate.Text = "\"\"";
			// 
			// lblStartDate
			// 
			this.lblStartDate.AutoSize = true;
			this.lblStartDate.Location = new System.Drawing.Point(12, 190);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(56, 13);
			this.lblStartDate.TabIndex = 1;
			this.lblStartDate.Text = "Start date:";
			// 
			// txtEndDate
			// 
			this.txtEndDate.AutoSize = true;
			this.txtEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtEndDate.Location = new System.Drawing.Point(125, 218);
			this.txtEndDate.Name = "txtEndDate";
			this.txtEndDate.Size = new System.Drawing.Size(19, 13);
			this.txtEndDate.TabIndex = 0;
			this.txtEndDate.Text = "\"\"";
			// 
			// lblEndDate
			// 
			this.lblEndDate.AutoSize = true;
			this.lblEndDate.Location = new System.Drawing.Point(12, 218);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(53, 13);
			this.lblEndDate.TabIndex = 1;
			this.lblEndDate.Text = "End date:";
			// 
			// txtAllowRemove
			// 
			this.txtAllowRemove.AutoSize = true;
			this.txtAllowRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtAllowRemove.Location = new System.Drawing.Point(125, 273);
			this.txtAllowRemove.Name = "txtAllowRemove";
			this.txtAllowRemove.Size = new System.Drawing.Size(19, 13);
			this.txtAllowRemove.TabIndex = 0;
			this.txtAllowRemove.Text = "\"\"";
			// 
			// lblIsChangesAllowed
			// 
			this.lblIsChangesAllowed.AutoSize = true;
			this.lblIsChangesAllowed.Location = new System.Drawing.Point(12, 273);
			this.lblIsChangesAllowed.Name = "lblIsChangesAllowed";
			this.lblIsChangesAllowed.Size = new System.Drawing.Size(110, 13);
			this.lblIsChangesAllowed.TabIndex = 1;
			this.lblIsChangesAllowed.Text = "Allow remove/resizing";
			// 
			// txtCurrentDate
			// 
			this.txtCurrentDate.AutoSize = true;
			this.txtCurrentDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtCurrentDate.Location = new System.Drawing.Point(125, 244);
			this.txtCurrentDate.Name = "txtCurrentDate";
			this.txtCurrentDate.Size = new System.Drawing.Size(19, 13);
			this.txtCurrentDate.TabIndex = 0;
			this.txtCurrentDate.Text = "\"\"";
			// 
			// lblCurrentDate
			// 
			this.lblCurrentDate.AutoSize = true;
			this.lblCurrentDate.Location = new System.Drawing.Point(12, 244);
			this.lblCurrentDate.Name = "lblCurrentDate";
			this.lblCurrentDate.Size = new System.Drawing.Size(65, 13);
			this.lblCurrentDate.TabIndex = 1;
			this.lblCurrentDate.Text = "Current date";
			// 
			// txtIsHotelCoordinate
			// 
			this.txtIsHotelCoordinate.AutoSize = true;
			this.txtIsHotelCoordinate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtIsHotelCoordinate.Location = new System.Drawing.Point(125, 299);
			this.txtIsHotelCoordinate.Name = "txtIsHotelCoordinate";
			this.txtIsHotelCoordinate.Size = new System.Drawing.Size(19, 13);
			this.txtIsHotelCoordinate.TabIndex = 0;
			this.txtIsHotelCoordinate.Text = "\"\"";
			// 
			// lblIsHotelCoordinates
			// 
			this.lblIsHotelCoordinates.AutoSize = true;
			this.lblIsHotelCoordinates.Location = new System.Drawing.Point(12, 299);
			this.lblIsHotelCoordinates.Name = "lblIsHotelCoordinates";
			this.lblIsHotelCoordinates.Size = new System.Drawing.Size(99, 13);
			this.lblIsHotelCoordinates.TabIndex = 1;
			this.lblIsHotelCoordinates.Text = "Is hotel coordinates";
			// 
			// txtDiffDays
			// 
			this.txtDiffDays.AutoSize = true;
			this.txtDiffDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtDiffDays.Location = new System.Drawing.Point(125, 353);
			this.txtDiffDays.Name = "txtDiffDays";
			this.txtDiffDays.Size = new System.Drawing.Size(19, 13);
			this.txtDiffDays.TabIndex = 0;
			this.txtDiffDays.Text = "\"\"";
			// 
			// lblDiffDay
			// 
			this.lblDiffDay.AutoSize = true;
			this.lblDiffDay.Location = new System.Drawing.Point(12, 353);
			this.lblDiffDay.Name = "lblDiffDay";
			this.lblDiffDay.Size = new System.Drawing.Size(48, 13);
			this.lblDiffDay.TabIndex = 1;
			this.lblDiffDay.Text = "Diff days";
			// 
			// txtDiffHours
			// 
			this.txtDiffHours.AutoSize = true;
			this.txtDiffHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtDiffHours.Location = new System.Drawing.Point(125, 381);
			this.txtDiffHours.Name = "txtDiffHours";
			this.txtDiffHours.Size = new System.Drawing.Size(19, 13);
			this.txtDiffHours.TabIndex = 0;
			this.txtDiffHours.Text = "\"\"";
			// 
			// lblDiffHours
			// 
			this.lblDiffHours.AutoSize = true;
			this.lblDiffHours.Location = new System.Drawing.Point(12, 381);
			this.lblDiffHours.Name = "lblDiffHours";
			this.lblDiffHours.Size = new System.Drawing.Size(52, 13);
			this.lblDiffHours.TabIndex = 1;
			this.lblDiffHours.Text = "Diff hours";
			// 
			// txtDiffMinutes
			// 
			this.txtDiffMinutes.AutoSize = true;
			this.txtDiffMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtDiffMinutes.Location = new System.Drawing.Point(125, 412);
			this.txtDiffMinutes.Name = "txtDiffMinutes";
			this.txtDiffMinutes.Size = new System.Drawing.Size(19, 13);
			this.txtDiffMinutes.TabIndex = 0;
			this.txtDiffMinutes.Text = "\"\"";
			// 
			// lblDiffMinutes
			// 
			this.lblDiffMinutes.AutoSize = true;
			this.lblDiffMinutes.Location = new System.Drawing.Point(12, 412);
			this.lblDiffMinutes.Name = "lblDiffMinutes";
			this.lblDiffMinutes.Size = new System.Drawing.Size(62, 13);
			this.lblDiffMinutes.TabIndex = 1;
			this.lblDiffMinutes.Text = "Diff minutes";
			// 
			// txtDiffMonths
			// 
			this.txtDiffMonths.AutoSize = true;
			this.txtDiffMonths.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtDiffMonths.Location = new System.Drawing.Point(125, 324);
			this.txtDiffMonths.Name = "txtDiffMonths";
			this.txtDiffMonths.Size = new System.Drawing.Size(19, 13);
			this.txtDiffMonths.TabIndex = 0;
			this.txtDiffMonths.Text = "\"\"";
			// 
			// lblMonthDiff
			// 
			this.lblMonthDiff.AutoSize = true;
			this.lblMonthDiff.Location = new System.Drawing.Point(12, 324);
			this.lblMonthDiff.Name = "lblMonthDiff";
			this.lblMonthDiff.Size = new System.Drawing.Size(60, 13);
			this.lblMonthDiff.TabIndex = 1;
			this.lblMonthDiff.Text = "Diff months";
			// 
			// txtEditMode
			// 
			this.txtEditMode.AutoSize = true;
			this.txtEditMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtEditMode.Location = new System.Drawing.Point(125, 443);
			this.txtEditMode.Name = "txtEditMode";
			this.txtEditMode.Size = new System.Drawing.Size(19, 13);
			this.txtEditMode.TabIndex = 0;
			this.txtEditMode.Text = "\"\"";
			// 
			// lblChartGridEditMode
			// 
			this.lblChartGridEditMode.AutoSize = true;
			this.lblChartGridEditMode.Location = new System.Drawing.Point(12, 443);
			this.lblChartGridEditMode.Name = "lblChartGridEditMode";
			this.lblChartGridEditMode.Size = new System.Drawing.Size(54, 13);
			this.lblChartGridEditMode.TabIndex = 1;
			this.lblChartGridEditMode.Text = "Edit mode";
			// 
			// txtIsShiftPressed
			// 
			this.txtIsShiftPressed.AutoSize = true;
			this.txtIsShiftPressed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtIsShiftPressed.Location = new System.Drawing.Point(125, 472);
			this.txtIsShiftPressed.Name = "txtIsShiftPressed";
			this.txtIsShiftPressed.Size = new System.Drawing.Size(19, 13);
			this.txtIsShiftPressed.TabIndex = 0;
			this.txtIsShiftPressed.Text = "\"\"";
			// 
			// lblIsShiftPressed
			// 
			this.lblIsShiftPressed.AutoSize = true;
			this.lblIsShiftPressed.Location = new System.Drawing.Point(12, 472);
			this.lblIsShiftPressed.Name = "lblIsShiftPressed";
			this.lblIsShiftPressed.Size = new System.Drawing.Size(77, 13);
			this.lblIsShiftPressed.TabIndex = 1;
			this.lblIsShiftPressed.Text = "Is shift pressed";
			// 
			// txtHScrollValue
			// 
			this.txtHScrollValue.AutoSize = true;
			this.txtHScrollValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtHScrollValue.Location = new System.Drawing.Point(125, 499);
			this.txtHScrollValue.Name = "txtHScrollValue";
			this.txtHScrollValue.Size = new System.Drawing.Size(19, 13);
			this.txtHScrollValue.TabIndex = 0;
			this.txtHScrollValue.Text = "\"\"";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 499);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "HScroll Value";
			// 
			// CoordinatesChartGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(733, 547);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblIsShiftPressed);
			this.Controls.Add(this.txtHScrollValue);
			this.Controls.Add(this.lblChartGridEditMode);
			this.Controls.Add(this.txtIsShiftPressed);
			this.Controls.Add(this.txtEditMode);
			this.Controls.Add(this.lblDiffMinutes);
			this.Controls.Add(this.txtDiffMinutes);
			this.Controls.Add(this.lblDiffHours);
			this.Controls.Add(this.txtDiffHours);
			this.Controls.Add(this.lblMonthDiff);
			this.Controls.Add(this.txtDiffMonths);
			this.Controls.Add(this.lblDiffDay);
			this.Controls.Add(this.txtDiffDays);
			this.Controls.Add(this.lblIsHotelCoordinates);
			this.Controls.Add(this.txtIsHotelCoordinate);
			this.Controls.Add(this.lblIsChangesAllowed);
			this.Controls.Add(this.txtAllowRemove);
			this.Controls.Add(this.lblCurrentDate);
			this.Controls.Add(this.txtCurrentDate);
			this.Controls.Add(this.lblEndDate);
			this.Controls.Add(this.txtEndDate);
			this.Controls.Add(this.lblStartDate);
			this.Controls.Add(this.txtStartDate);
			this.Controls.Add(this.lblSelectedCells);
			this.Controls.Add(this.txtSelectedCells);
			this.Controls.Add(this.txtNewDates);
			this.Controls.Add(this.txtEditingResource);
			this.Controls.Add(this.txtMouseLocation);
			this.Controls.Add(this.txtSelectedItemCount);
			this.Controls.Add(this.txtIsEditingMode);
			this.Controls.Add(this.lblNewDates);
			this.Controls.Add(this.lblEditingResource);
			this.Controls.Add(this.lblMouseLocation);
			this.Controls.Add(this.lblSelectedItemCount);
			this.Controls.Add(this.lblEditingMode);
			this.Name = "CoordinatesChartGrid";
			this.Text = "CoordinatesChartGrid";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region C'tor
		/// <summary>
		/// The labels must be built first, because setting txtIsHotelCoordinate before
		/// InitializeComponent would hit a null reference. An interval of 0 marks hotel
		/// coordinates: chartInterval 0 shows True, and any other value, negative included, shows
		/// False.
		/// </summary>
		public CoordinatesChartGrid( int chartInterval )
		{
			InitializeComponent();
			_isHotelCoordinates = ( chartInterval == 0 );
			txtIsHotelCoordinate.Text = _isHotelCoordinates.ToString();
		}
		#endregion
		#region Properties
		public ChartGridEditingMode EditingMode
		{
			get { return _editingMode; }
			set
			{
				_editingMode = value;
				txtEditMode.Text = value.ToString();
			}
		}
		/// <summary>
		/// The value appears in the label captioned HScroll Value, beside the Is shift pressed row.
		/// </summary>
		public Int32 ScrollBarValue
		{
			get { return _scrollBarValue; }
			set
			{
				_scrollBarValue = value;
				txtHScrollValue.Text = value.ToString();
			}
		}
		/// <summary>
		/// Unlike the typed properties, these three keep no backing field. The label text is the
		/// only store, so the getter returns the last string set, or the designer's initial text if
		/// nothing was set.
		/// </summary>
		public string DiffDays
		{
			get { return txtDiffDays.Text; }
			set { txtDiffDays.Text = value; }
		}
		public string DiffMinutes
		{
			get { return txtDiffMinutes.Text; }
			set { txtDiffMinutes.Text = value; }
		}
		public string DiffHours
		{
			get { return txtDiffHours.Text; }
			set { txtDiffHours.Text = value; }
		}
		private void UpdatePosition()
		{

		}
		/// <summary>
		/// Shows the range using each date's default ToString, joined as "from - to". The dates are
		/// only displayed and are not kept in any field.
		/// </summary>
		public void UpdatePostion(DateTime dateFrom, DateTime dateTo)
		{
			txtNewDates.Text = String.Format("{0} - {1}", dateFrom, dateTo);
		}
		/// <summary>
		/// The value goes into txtAllowRemove, whose caption reads Allow remove/resizing.
		/// </summary>
		public bool IsResizingAllowed
		{
			get { return _isResizingAllowed; }
			set
			{
				_isResizingAllowed = value;
				txtAllowRemove.Text = value.ToString();
			}
		}
		/// <summary>
		/// A null resource shows "Is null" instead of the booked range and ids, so clearing the
		/// property never reads members of a null object.
		/// </summary>
		public ChartGridResource OrginResource
		{
			get { return _orginResource; }
			set
			{
				_orginResource = value;
				txtEditingResource.Text =
					value != null ?
					String.Format("Date From = {0}, Date To {1}, ResId = {2}, ResDetId = {3}", value.BookedFrom, value.BookedTo, value.ReservationId, value.BookingDetailId) :
					"Is null";
			}
		}
		public DateTime CurrentDate
		{
			get { return _currentDate; }
			set
			{
				_currentDate = value;
				txtCurrentDate.Text = value.ToString();
				UpdatePosition();
			}
		}
		public DateTime EndDate
		{
			get { return _endDate; }
			set
			{
				_endDate = value;
				txtEndDate.Text = value.ToString();
			}
		}
		public DateTime StartDate
		{
			get { return _startDate; }
			set
			{
				_startDate = value;
				txtStartDate.Text = value.ToString();
			}
		}
		public int SelectedItemCount
		{
			get { return _selectedItemCount; }
			set
			{
				_selectedItemCount = value;
				txtSelectedItemCount.Text = value.ToString();
			}
		}
		/// <summary>
		/// Point(10, 20) is shown as "X = 10, Y= 20".
		/// </summary>
		public Point MouseLocation
		{
			get { return _mouseLocation; }
			set
			{
				_mouseLocation = value;
				txtMouseLocation.Text = String.Format("X = {0}, Y= {1}", value.X, value.Y);
			}
		}
		public bool IsShiftPressed
		{
			get { return _isShiftPressed; }
			set
			{
				_isShiftPressed = value;
				txtIsShiftPressed.Text = value.ToString();
			}
		}
		public int SelectedCellCount
		{
			get { return _selectedCellCount; }
			set
			{
				_selectedCellCount = value;
				txtSelectedCells.Text = value.ToString();
			}
		}
		public bool IsEditingMode
		{
			get { return _isEditingMode; }
			set
			{
				_isEditingMode = value;
				txtIsEditingMode.Text = value.ToString();
			}
		}
		#endregion
	}
}
