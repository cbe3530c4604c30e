using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Resources;
using Infragistics.Shared;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The Appearance class is returned by the Chart when the DataType property has been set
	/// to NumericTimeSeries.  It contains all of the necessary values for configuring the Chart
	/// to bind to a JDBC data source of numeric-time series data.
	/// </summary>
	public class NumericTimeSeriesDataAppearance : SeriesDataAppearance 
	{
		/// <summary>
		/// Both names start null; with no DefaultValue attribute the designer treats any value as
		/// changed.
		/// </summary>
		private string _ValueColumn;
		private string _TimeValueColumn;

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public NumericTimeSeriesDataAppearance():this( null ){}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">IChartComponent object used internally to display the object for the DesignTime Editor.</param>
		public NumericTimeSeriesDataAppearance( IChartComponent chartComponent ) : base(chartComponent) {}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Gets or sets a String that determines the Value Column of the JDBC data.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		public string ValueColumn
		{
			get
			{
				// Picked through the numeric column editor.
				return this._ValueColumn;
			}
			set
			{
				this._ValueColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets a String that determines the TimeValue Column of the JDBC data.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		public string TimeValueColumn
		{
			get
			{
				// Picked through the date-time column editor; the time column is held apart from
				// the value column.
				return this._TimeValueColumn;
			}
			set
			{
				this._TimeValueColumn = value;
			}
		}
		#endregion Properties
	}
}
