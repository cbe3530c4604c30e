namespace Infragistics.UltraChart.Data.Series
{
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Resources;

	/// <summary>
	/// A collection of XYDataPoints which supports binding and IProvidePointSets.
	/// </summary>
	public class XYDataPointCollection : DataPointCollection
	{

		#region Constructors
		/// <summary>
		/// Constructs a XYDataPointCollection object.
		/// </summary>
		public XYDataPointCollection() : this(null) { }

		/// <summary>
		/// Constructs a XYDataPointCollection object.
		/// </summary>
		/// <param name="component">An IChartComponent to attach this collection to.</param>
		public XYDataPointCollection(IChartComponent component) : base(component) {}
		#endregion //Constructors

		#region Indexer
		/// <summary>
		/// Provides strongly typed access to the DataPointBase object found in the collection.
		/// </summary>
		public new XYDataPoint this[int index]
		{
			get
			{
				// Returns null instead of throwing when the stored item is not an XYDataPoint.
				return List[index] as XYDataPoint;
			}
			set
			{
				List[index] = value;
			}
		}
		#endregion //Indexer

		#region Add
		/// <summary>
		/// Adds a XYDataPoint object to the data point collection.
		/// </summary>
		/// <param name="point">A XYDataPoint object</param>
		/// <returns>The index of the added point</returns>
		public int Add(XYDataPoint point)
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
		public XYDataPointCollection Clone()
		{
			// The new collection has no chart component; callers must attach one if the copy is
			// drawn.
			XYDataPointCollection newCol = new XYDataPointCollection();
			for (int i = 0; i < Count; i++)
			{
				// Points are cloned one by one, so the copy shares no point objects with this
				// collection.
				newCol.Add((this[i]).Clone());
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
			return this[Add(new XYDataPoint())];
		}
		#endregion //OnAddNew
	}
}
