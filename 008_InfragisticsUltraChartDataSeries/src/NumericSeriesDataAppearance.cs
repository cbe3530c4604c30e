using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Resources;
using Infragistics.Shared;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The Appearance class is returned by the Chart when the DataType property has been set
	/// to NumericSeries.  It contains all of the necessary values for configuring the Chart
	/// to bind to a JDBC data source of numeric series data.
	/// </summary>
	public class NumericSeriesDataAppearance : SeriesDataAppearance 
	{
		/// <summary>
		/// Starts null, which matches DefaultValue(null), so an unset column is not serialized.
		/// </summary>
		private string _ValueColumn;

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public NumericSeriesDataAppearance():this( null ){}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">IChartComponent object used internally to display the object for the DesignTime Editor.</param>
		public NumericSeriesDataAppearance( IChartComponent chartComponent ) : base(chartComponent) {}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Gets or sets a String that determines the ValueColumn column in the JDBC data.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string ValueColumn
		{
			get
			{
				// Null means no value column has been chosen.
				return this._ValueColumn;
			}
			set
			{
				this._ValueColumn = value;
			}
		}
		#endregion
	}
}
