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
	/// to NumericSeries.  It contains all of the necessary values for configuring the Chart
	/// to bind to a JDBC data source of numeric series data.
	/// </summary>
	public class FourDimensionalNumericSeriesDataAppearance : SeriesDataAppearance
	{
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public FourDimensionalNumericSeriesDataAppearance():this( null ){}

		/// <summary>
		/// All four column names start empty, which matches DefaultValue("") and the
		/// ShouldSerialize checks below.
		/// </summary>
		private string _ValueWColumn = "";
		private string _ValueXColumn = "";
		private string _ValueYColumn = "";
		private string _ValueZColumn = "";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">IChartComponent object used internally to display the object for the DesignTime Editor.</param>
		public FourDimensionalNumericSeriesDataAppearance( IChartComponent chartComponent ) : base(chartComponent) {}

		#endregion Constructor

		#region Properties
		/// <summary>
		/// Gets or sets a String that determines the ValueW Column of the JDBC data.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		[DefaultValue("")]
		public string ValueWColumn
		{
			get
			{
				// An empty or null name means no W column is chosen.
				return this._ValueWColumn;
			}
			set
			{
				this._ValueWColumn = value;
			}
		}

		/// <summary>
		/// Determines if the ValueWColumn property should be serialized.
		/// </summary>
		/// <returns>True if the ValueWColumn property is not empty.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeValueWColumn()
		{
			// Null and empty are both left out of serialization, so either one reloads as empty.
			return (this.ValueWColumn != null) && (this.ValueWColumn.Length > 0);
		}

		/// <summary>
		/// Resets the ValueWColumn property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetValueWColumn()
		{
			// Reset writes back the same empty string the field starts with, keeping design-time
			// reset and serialization in step.
			this.ValueWColumn = "";
		}

		/// <summary>
		/// Gets or sets a String that determines the ValueX Column of the JDBC data.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		[DefaultValue("")]
		public string ValueXColumn
		{
			get
			{
				// An empty or null name means no X column is chosen.
				return this._ValueXColumn;
			}
			set
			{
				this._ValueXColumn = value;
			}
		}

		/// <summary>
		/// Determines if the ValueXColumn property should be serialized.
		/// </summary>
		/// <returns>True if the ValueXColumn property is not empty.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeValueXColumn()
		{
			// Null and empty are both left out of serialization, so either one reloads as empty.
			return (this.ValueXColumn != null) && (this.ValueXColumn.Length > 0);
		}

		/// <summary>
		/// Resets the ValueXColumn property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetValueXColumn()
		{
			// Reset restores the initial empty string.
			this.ValueXColumn = "";
		}

		/// <summary>
		/// Gets or sets a String that determines the ValueY Column of the JDBC data.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		[DefaultValue("")]
		public string ValueYColumn
		{
			get
			{
				// An empty or null name means no Y column is chosen.
				return this._ValueYColumn;
			}
			set
			{
				this._ValueYColumn = value;
			}
		}

		/// <summary>
		/// Determines if the ValueYColumn property should be serialized.
		/// </summary>
		/// <returns>True if the ValueYColumn property is not empty.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeValueYColumn()
		{
			// Null and empty are both left out of serialization, so either one reloads as empty.
			return (this.ValueYColumn != null) && (this.ValueYColumn.Length > 0);
		}

		/// <summary>
		/// Resets the ValueYColumn property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetValueYColumn()
		{
			// Reset restores the initial empty string.
			this.ValueYColumn = "";
		}

		/// <summary>
		/// Gets or sets a String that determines the ValueZ Column of the JDBC data.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			 typeof(UITypeEditor))]
		[DefaultValue("")]
		public string ValueZColumn
		{
			get
			{
				// An empty or null name means no Z column is chosen.
				return this._ValueZColumn;
			}
			set
			{
				this._ValueZColumn = value;
			}
		}

		/// <summary>
		/// Determines if the ValueZColumn property should be serialized.
		/// </summary>
		/// <returns>True if the ValueZColumn property is not empty.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeValueZColumn()
		{
			// Null and empty are both left out of serialization, so either one reloads as empty.
			return (this.ValueZColumn != null) && (this.ValueZColumn.Length > 0);
		}

		/// <summary>
		/// Resets the ValueZColumn property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetValueZColumn()
		{
			// Reset restores the initial empty string.
			this.ValueZColumn = "";
		}
		#endregion Properties
	}
}
