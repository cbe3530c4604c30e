namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Resources;

	/// <summary>
	/// A collection of XYZDataPoints which supports binding and IProvidePointSets.
	/// </summary>
	public class XYZDataPointCollection : DataPointCollection
	{

		#region Constructors
		/// <summary>
		/// Constructs a XYZDataPointCollection object.
		/// </summary>
		public XYZDataPointCollection() : this(null) { }

		/// <summary>
		/// Constructs a XYZDataPointCollection object.
		/// </summary>
		/// <param name="component">An IChartComponent to attach this collection to.</param>
		public XYZDataPointCollection(IChartComponent component) : base(component) {}
		#endregion //Constructors

		#region Indexer
		/// <summary>
		/// Provides strongly typed access to the DataPointBase object found in the collection.
		/// </summary>
		public new XYZDataPoint this[int index]
		{
			get
			{
				// Returns null instead of throwing when the stored item is not an XYZDataPoint.
				return List[index] as XYZDataPoint;
			}
			set
			{
				List[index] = value;
			}
		}
		#endregion //Indexer

		#region Add
		/// <summary>
		/// Adds a XYZDataPoint object to the data point collection.
		/// </summary>
		/// <param name="point">A XYZDataPoint object</param>
		/// <returns>The index of the added point</returns>
		public int Add(XYZDataPoint point)
		{
			return AddPoint(point);
		}
		#endregion //Add

		#region Clone
		/// <summary>
		/// Actual object cloning occurs in this routine (virtual).
		/// </summary>
		/// <returns>A clone of this object</returns>
		protected override DataPointCollection OnClone()
		{
			// The base clone hook hands back the typed deep copy built below.
			return Clone();
		}

		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns>An exact copy of this object</returns>
		public XYZDataPointCollection Clone()
		{
			// The copy is built unattached to any chart component.
			XYZDataPointCollection newCol = new XYZDataPointCollection();
			for (int i = 0; i < Count; i++)
			{
				// Cloned through ICloneable; if that clone is not an XYZDataPoint, the "as" cast
				// adds null to the copy.
				newCol.Add(((ICloneable)this[i]).Clone() as XYZDataPoint);
			}
			return newCol;
		}
		#endregion //Clone

		#region OnAddNew
		/// <summary>
		/// Invoked by the parent collection classes to create a new data object.
		/// </summary>
		/// <returns>DataPointBase object</returns>
		protected override object OnAddNew()
		{
			// Adds a default point and returns that stored instance, looked up by the index Add
			// reports.
			return this[Add(new XYZDataPoint())];
		}
		#endregion //OnAddNew
	}
}
