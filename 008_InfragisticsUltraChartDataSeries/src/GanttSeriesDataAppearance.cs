namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Infragistics.UltraChart.Resources;
	using Infragistics.Shared;
	using Infragistics.UltraChart.Resources.Editor;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Data.Series;

	/// <summary>
	/// The Appearance class is returned by the Chart when the DataType property has been set
	/// to GanttSeries.  It contains all of the necessary values for configuring the Chart
	/// to bind to a JDBC data source of series data.
	/// </summary>
	public class GanttSeriesDataAppearance : SeriesDataAppearance 
	{
		#region Private Members
		/// <summary>
		/// All Gantt column names start null, and none has a DefaultValue, ShouldSerialize or Reset
		/// member here.
		/// </summary>
		private string _StartTimeColumn;
		private string _EndTimeColumn;
		private string _TimeEntryIDColumn;
		private string _LinkToIDColumn;
		private string _PercentCompleteColumn;
		private string _OwnerColumn;
		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public GanttSeriesDataAppearance() : this( null ){}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">IChartComponent object used internally to display the object for the DesignTime Editor.</param>
		public GanttSeriesDataAppearance( IChartComponent chartComponent ) : base(chartComponent) {}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Gets or sets a String that determines the StartTime Column of the JDBC data.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		public string StartTimeColumn
		{
			get
			{
				// The editor attribute lists date-time columns for this property; the setter
				// itself accepts any string.
				return this._StartTimeColumn;
			}
			set
			{
				this._StartTimeColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets a String that determines the EndTime Column of the JDBC data.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		public string EndTimeColumn
		{
			get
			{
				// Date-time editor as for StartTimeColumn; no check here ties the end column to
				// the start column.
				return this._EndTimeColumn;
			}
			set
			{
				this._EndTimeColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets a String that determines the TimeEntryID Column of the JDBC data.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		public string TimeEntryIDColumn
		{
			get
			{
				// Offered through the Int32 column editor; nothing here checks the type of the
				// named column.
				return this._TimeEntryIDColumn;
			}
			set
			{
				this._TimeEntryIDColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets a String that determines the LinkToID Column of the JDBC data.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesInt32DataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		public string LinkToIDColumn
		{
			get
			{
				// Also uses the Int32 editor, the same kind of column as TimeEntryIDColumn.
				return this._LinkToIDColumn;
			}
			set
			{
				this._LinkToIDColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets a String that determines the PercentComplete Column of the JDBC data.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		public string PercentCompleteColumn
		{
			get
			{
				// Offered through the numeric column editor; nothing here enforces a value range.
				return this._PercentCompleteColumn;
			}
			set
			{
				this._PercentCompleteColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets a String that determines the Owner Column of the JDBC data.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesStringDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		public string OwnerColumn
		{
			get
			{
				// Offered through the string column editor.
				return this._OwnerColumn;
			}
			set
			{
				this._OwnerColumn = value;
			}
		}
		#endregion Properties
	}
}
