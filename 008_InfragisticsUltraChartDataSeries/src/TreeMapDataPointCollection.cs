namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using System.Collections;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Resources;

	/// <summary>
	/// A collection of TreeMapDataPoints which supports binding and IProvidePointSets.
	/// </summary>
	public class TreeMapDataPointCollection : DataPointCollection
	{
		/// <summary>
		/// Converts this bindable list to an array of TreeMapDataPoints.
		/// </summary>
		/// <returns>An array of TreeMapDataPoints</returns>
		public virtual TreeMapDataPoint[] ToArray()
		{
			// Sized from Count at call time, so the array is a snapshot; later adds or removes do
			// not change it.
			TreeMapDataPoint[] arr = new TreeMapDataPoint[Count];
			CopyTo(arr, 0);
			return arr;
		}

		/// <summary>
		/// Takes an array of TreeMapDataPoints and adds them to this TreeMapDataPointCollection.
		/// </summary>
		/// <param name="points">Array of objects which derive from TreeMapDataPoint.</param>
		public virtual void AddRange(TreeMapDataPoint[] points)
		{
			// A null array throws before anything is added; a null element inside it is passed to
			// Add as is.
			foreach (TreeMapDataPoint point in points)
			{
				Add(point);
			}
		}

		/// <summary>
		/// Returns true or false indicating if a TreeMapDataPoint is in this collection.
		/// </summary>
		/// <param name="point">A TreeMapDataPoint to look for.</param>
		/// <returns>True if the DataPoint is in this collection. False otherwise.</returns>
		public virtual bool Contains(TreeMapDataPoint point)
		{
			// Contains uses the list's own equality check on the point.
			return List.Contains(point);
		}

	
		#region Constructors
		/// <summary>
		/// Constructs a TreeMapDataPointCollection not linked to a Chart.
		/// </summary>
		public TreeMapDataPointCollection() : this(null) { }

		/// <summary>
		/// Constructs a TreeMapDataPointCollection.
		/// </summary>
		/// <param name="chartComponent">An IChartComponent to attach this collection to.</param>
		public TreeMapDataPointCollection(IChartComponent chartComponent) : base(chartComponent) {}
		#endregion //Constructors

		#region Indexer
		/// <summary>
		/// Provides strongly typed access to the DataPointBase object found in the collection.
		/// </summary>
		public new TreeMapDataPoint this[int index]
		{
			get
			{
				// The "as" cast yields null rather than throwing when the slot holds some other
				// DataPointBase type.
				return List[index] as TreeMapDataPoint;
			}
			set
			{
				List[index] = value;
			}
		}
		#endregion //Indexer

		#region Add
		/// <summary>
		/// Adds a TreeMapDataPoint object to the data point collection.
		/// </summary>
		/// <param name="point">A TreeMapDataPoint object</param>
		/// <returns>The index of the added point</returns>
		public int Add(TreeMapDataPoint point)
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
			// Routes the base class's virtual clone to the typed Clone, so both return the same
			// deep copy.
			return Clone();
		}

		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns>An exact copy of this object</returns>
		public TreeMapDataPointCollection Clone()
		{
			// The copy is built with the parameterless constructor, so it is not attached to any
			// chart component.
			TreeMapDataPointCollection newCol = new TreeMapDataPointCollection();
			for (int i = 0; i < Count; i++)
			{
				// Each point is cloned, so editing the copy's points leaves this collection's
				// points unchanged.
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
			// Add returns the new index, and reading it back returns the point the binding layer
			// will edit.
			return this[Add(new TreeMapDataPoint())];
		}
		#endregion //OnAddNew

		#region Sort
		/// <summary>
		/// Sorts the data points based on the data point value.
		/// </summary>
		public virtual void Sort()
		{
			// Sorts ascending by SizeValue; the order of points with equal sizes is not kept.
			List.Sort(new ValueComparer());
		}
		#endregion //Sort

		#region ValueComparer

		/// <summary>
		/// Compares TreeMapDataPoint values
		/// </summary>
		internal class ValueComparer : IComparer

		{
			#region Compare
			int IComparer.Compare(object a, object b)
			{
				// The same reference, including two nulls, compares equal before any cast is
				// tried.
				if (a == b)
					return 0;

				TreeMapDataPoint xa = a as TreeMapDataPoint;
				TreeMapDataPoint xb = b as TreeMapDataPoint;

				if (xa != null && xb != null)
					return xa.SizeValue.CompareTo(xb.SizeValue);

				// Any non-TreeMapDataPoint or null counts as equal to everything, so such items do
				// not fix a sort position.
				return 0;
			}
			#endregion //Compare
		}
		#endregion //ValueComparer

		#region Reverse
		/// <summary>
		/// Reverses the order of the DataPoints in this collection.
		/// </summary>
		public virtual void Reverse()
		{	
			// Reverse after Sort gives descending SizeValue order.
			List.Reverse();
		}
		#endregion //Reverse

	}
}
