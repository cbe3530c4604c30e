namespace Infragistics.UltraChart.Data.Series
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing.Design;
	using System.Collections;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.Shared;
	using Infragistics.UltraChart.Resources.Editor;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// An abstract class which represents a data series in the chart.
	/// The data series consists of a data set, and the paint elements used
	/// to display the series, as well as labels and an owner.
	/// </summary>
	[Editor( "Infragistics.UltraChart.Resources.Editor.DataPointCollectionEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor) )]
	[TypeConverter(typeof(ChartCollectionObjectConverter))]
	public abstract class SeriesBase : ISeries, ICloneable, IProvideChartComponent
	{
		#region Fields
		private IChartComponent _ChartComponent;
		private PaintElementCollection _Palette;
		private string _Key = "";
		private string _Label = "";
		/// <summary>
		/// Keeps the handlers attached to the source DataView, so they can be detached later
		/// without the caller keeping them.
		/// </summary>
		private ArrayList ListChangedDelegates = new ArrayList();
		private bool _Visible = true;
		#endregion //Fields

		#region Abstract Methods
		/// <summary>
		/// Intended for clone methods in subclasses.  Do not use this method to clone this
		/// series, use the public ICloneable.Clone method instead.
		/// </summary>
		/// <returns>A copy of the ISeries object.</returns>
		protected abstract ISeries OnClone();

		/// <summary>
		/// Provides an IProvideDataPoints object.
		/// </summary>
		/// <returns>An IProvideDataPoints object</returns>
		public abstract IProvideDataPoints ProvidePoints();

		/// <summary>
		/// Retrieves a SeriesDataApperance object.
		/// </summary>
		/// <returns>A SeriesDataAppearance object.</returns>
		protected abstract SeriesDataAppearance GetDataAppearance();
		#endregion //Abstract Methods

		#region Key
		/// <summary>
		/// Function returning the data key.
		/// </summary>
		[LocalizedDescription("SR_20053_31"),
        DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true)]
		public virtual string Key
		{
			get
			{
				return this._Key;
			}
			set
			{
				this._Key = value;
			}
		}
		#endregion //Key

		#region Constructors
		/// <summary>
		/// Constructs a SeriesBase object.
		/// </summary>
		protected SeriesBase() : this(null) { }

		/// <summary>
		/// Constructs a SeriesBase object.
		/// </summary>
		/// <param name="chartComponent">The IChartComponent this object is attached to.</param>
		protected SeriesBase(IChartComponent chartComponent) 
		{
			// The component is stored before the palette is built, and the palette gets the same
			// component.
			this._ChartComponent = chartComponent;
			this._Palette = new PaintElementCollection(chartComponent);
		}
		#endregion //Constructors

		#region SetPEs
		/// <summary>
		/// For internal Chart use only.
		/// </summary>
		/// <param name="pes"></param>
		protected void SetPEs(PaintElementCollection pes)
		{
			this._Palette = pes;
			// The given collection is taken as is and then pointed at this series' component.
			this._Palette.Component = this.ChartComponent;
		}
		#endregion //SetPEs

		#region ChartComponent
        /// <summary>
        /// Provides access to the Chart object.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IChartComponent ChartComponent
        {
            get
			{
				return this._ChartComponent;
			}
            set 
            { 
                this._ChartComponent = value;

                // An existing palette component is kept; only a missing one is filled in.
                if (this.PEs.Component == null)
                    this.PEs.Component = value;

                // ProvidePoints is abstract, so this setter runs subclass code, and the point
                // provider gets the same component.
                IProvideChartComponent prov = this.ProvidePoints() as IProvideChartComponent;
                if (prov != null)
                    prov.ChartComponent = this.ChartComponent;
            }

        }
		#endregion //ChartComponent

		#region PEs
		/// <summary>
		/// Provides access to the PaintElement array used for this data series.
		/// </summary>
        [LocalizedDescription("SR_20053_32"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Editor( "Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor) ),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual PaintElementCollection PEs
		{
			get
			{
				return this._Palette;
			}
		}
		#endregion //PEs

		#region ToString
		/// <summary>
		/// Used internally to show the right string in the Collection editor.
		/// </summary>
		/// <returns>Key</returns>
		public override string ToString() 
		{
			return this.Key;
		}
		#endregion //ToString

		#region ICloneable.Clone
		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns>A new ISeries object.</returns>
		object ICloneable.Clone()
		{
			return this.OnClone();
		}
		#endregion //ICloneable.Clone

		#region Label
		/// <summary>
		/// Function returning the label.
		/// </summary>
		[LocalizedDescription("SR_20053_33"),
        DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.Attribute),
		Localizable(true), NotifyParentProperty(true)]
		public virtual string Label
		{
			get
			{
				return this._Label;
			}
			set
			{
				this._Label = value;
			}
		}
		#endregion //Label

		#region Internal Methods
		#region SetNoUpdate
		/// <summary>
		/// For internal Chart use only.
		/// </summary>
		/// <param name="noUpdate"></param>
		public virtual void SetNoUpdate(bool noUpdate)
		{
			// Only a DataPointCollection can switch updates off; any other provider is left alone.
			DataPointCollection points = this.ProvidePoints() as DataPointCollection;
			if (points != null)
				points.SetNoUpdate(noUpdate);
		}
		#endregion //SetNoUpdate
		#endregion //Internal Methods

		#region InitalizeData
		/// <summary>
		/// Marks bound data for removal
		/// </summary>
		protected virtual void InitializeData() 
		{
			IProvideDataPoints points = this.ProvidePoints();
			DataPointCollection points2 = points as DataPointCollection;
			if (points2 != null)
			{
				// Loops against the live Count, which drops by one on each removal.
				for(int index = 0; index < points.Count; index++) 
				{
					DataPointBase point = points[index] as DataPointBase;
					if (point != null)
					{
						if ( point.DataBound )
						{
							points2.Remove( point );
							// Steps back because removing shifts the next point into this index;
							// without it adjacent bound points would be skipped.
							index--;
						}
					}
				}		
			}
		}
		#endregion //InitalizeData

		#region DataBind
		/// <summary>
		/// For internal chart use only.
		/// </summary>
		public virtual void DataBind()
		{
			// Bound points are removed first, then old handlers are detached before one new
			// handler is attached, so repeated calls never stack handlers.
			InitializeData();
			ClearListChangedEventHandlers();
			ListChanged += new ListChangedEventHandler(BindingListChanged);
		}

		private DataView GetSourceDataView()
		{
			// Only a DataTable source is watched, through its DefaultView; any other source gives
			// null and no change tracking.
			object ds =  this.GetDataAppearance().DataSource;
			if (ds is DataTable)
			{
				DataTable table = (System.Data.DataTable)ds;
				return table.DefaultView;
			}
			return null;
		}

		private event ListChangedEventHandler ListChanged
		{
			// When there is no DataTable source the handler is neither attached nor recorded.
			add
			{
				DataView dataView = this.GetSourceDataView();
				if (dataView != null)
				{
					dataView.ListChanged += value;
					ListChangedDelegates.Add(value);
				}
			}
			remove
			{
				DataView dataView = this.GetSourceDataView();				
				if (dataView != null)				
				{
					// Both the detach and the record removal depend on the DataView looked up now.
					dataView.ListChanged -= value;
					ListChangedDelegates.Remove(value);
				}
			}
		}

		
		internal void ClearListChangedEventHandlers()
		{
			DataView dataView = this.GetSourceDataView();				
			if (dataView != null)				
			{
				// Detaches from the DataView of the current source; the record is cleared even
				// when there is no DataTable.
				foreach(ListChangedEventHandler event2 in ListChangedDelegates)
				{
					dataView.ListChanged -= event2;
				}
			}
			ListChangedDelegates.Clear();
		}


		private void BindingListChanged(object sender, ListChangedEventArgs e)
		{
			// A data change only invalidates the layer cache, and does nothing while the series
			// has no component.
			if ( this.ChartComponent != null )
				this.ChartComponent.Invalidate( CacheLevel.LayerLevelCache );
		}
		#endregion //DataBind

		#region IProvideDataPoints Members

		IProvideDataPoints ISeries.GetPoints() 
		{
			// ProvidePoints already returns IProvideDataPoints, so the cast changes nothing.
			return ProvidePoints() as IProvideDataPoints;
		}

		#endregion

		#region Visible
		/// <summary>
		/// Function returning whether the series is visible.
		/// </summary>
		[DefaultValue( true ),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.Attribute),
        LocalizedDescription("SR_20063_01")] 
		public virtual bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
            {
                // Call Invalidate to invalidate the cache
                this._Visible = value;
                // The chart is invalidated on every set, even when the value has not changed.
                this.Invalidate();
            }
		}

        #region Invalidate

        /// <summary>
        /// Invalidates the chart
        /// </summary>
        protected virtual void Invalidate()
        {
            // A series with no component only stores the new value.
            if (this.ChartComponent != null)
                this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
        }

        #endregion //Invalidate

		#endregion //Visible
	}
}
