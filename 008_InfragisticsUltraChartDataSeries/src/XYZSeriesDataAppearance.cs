using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using WinForms = System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Resources;
using System.Runtime.CompilerServices;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	#region XYZSeriesDataAppearance Class

	/// <summary>
	/// XYZSeriesDataAppearance Class
	/// </summary>
	public class XYZSeriesDataAppearance : SeriesDataAppearance
	{
		#region Private Vars

		/// <summary>
		/// The three column keys start out null; nothing here checks them against the data source,
		/// so a key that names no column is only caught, if at all, where the series reads its
		/// data.
		/// </summary>
		private string   _ValueXColumn;
		/// <summary>
		/// Held apart from the X and Z keys, so the same column may be chosen for more than one
		/// axis; no rule here forbids duplicates.
		/// </summary>
		private string   _ValueYColumn;
		/// <summary>
		/// Same as the X and Y keys: null, empty or any other string is stored as given.
		/// </summary>
		private string   _ValueZColumn;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public XYZSeriesDataAppearance( ) : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public XYZSeriesDataAppearance( IChartComponent chartComponent ) : base(chartComponent)
		{
		}

		#endregion // Constructor

		#region ValueXColumn 

		/// <summary>
		/// Key of the column that is to be used to source X-axis values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify the column that will be used to source values for the x-axis. The value 
		/// specified in this property must be a valid key from the data source specified in the <b>SeriesDataAppearance.DataSource</b> property.</p>
		/// <seealso cref="SeriesDataAppearance.DataSource"/>
		/// </remarks>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueXColumn
		{
			get
			{
				return this._ValueXColumn;
			}
			// The setter stores the key as is, with no trimming, case change or check that the
			// column is numeric; the designer editor only limits what can be picked from its list,
			// not what code may assign.
			set
			{
				this._ValueXColumn = value;
			}
		}

		#endregion // ValueXColumn 

		#region ValueYColumn 

		/// <summary>
		/// Key of the column that is to be used to source Y values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify the column that will be used to source values for the y-axis. The value 
		/// specified in this property must be a valid key from the data source specified in the <b>SeriesDataAppearance.DataSource</b> property.</p>
		/// <seealso cref="SeriesDataAppearance.DataSource"/>
		/// </remarks>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueYColumn
		{
			get
			{
				return this._ValueYColumn;
			}
			// No change notice is raised here, so a chart already drawn is not told that the Y
			// column changed.
			set
			{
				this._ValueYColumn = value;
			}
		}

		#endregion // ValueYColumn 

		#region ValueZColumn

		/// <summary>
		/// Key of the column that is to be used to source Z values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify the column that will be used to source values for the z-axis. The value 
		/// specified in this property must be a valid key from the data source specified in the <b>SeriesDataAppearance.DataSource</b> property.</p>
		/// <seealso cref="SeriesDataAppearance.DataSource"/>
		/// </remarks>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v25.2.Design, Version=25.2.20252.41, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueZColumn
		{
			get
			{
				return this._ValueZColumn;
			}
			// As with X and Y, assigning the same key again has no further effect than storing it.
			set
			{
				this._ValueZColumn = value;
			}
		}

		#endregion // ValueZColumn

	}

	#endregion
}
