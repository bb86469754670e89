using System.ComponentModel;

namespace devDept.CustomControls
{
	/// <summary>
	/// Bounding box representation
	/// </summary>
	public class IfcObjectLocation
	{
		/// <summary>
		/// Minimums start at double.MaxValue and maximums at double.MinValue, the most negative
		/// double. This inverted box marks an axis with no extent yet.
		/// </summary>
		private double xMin;
		private double xMax;
		private double yMin;
		private double yMax;
		private double zMin;
		private double zMax;

		#region [Properties]

		/// <summary>
		/// IFC bounding box length (x axis)
		/// </summary>
		[Category("Bounding box")]
		[Description("Bounding box length (X axis)")]
		[ReadOnly(true)]
		public string Length
		{
			get
			{
				// The extent is shown only when both bounds have left their starting values,
				// otherwise 0.00. Example: xMin 1.234 and xMax 5.678 give 4.44.
				if (xMin < double.MaxValue && xMax > double.MinValue)
					return string.Format("{0:0.00}", System.Math.Round(xMax - xMin, 2));
				// string.Format without a provider uses the current culture, so the decimal
				// separator follows the user's settings.
				return string.Format("{0:0.00}", 0);
			}
		}

		/// <summary>
		/// IFC bounding box width (y axis)
		/// </summary>
		[Category("Bounding box")]
		[Description("Bounding box width (Y axis)")]
		[ReadOnly(true)]
		public string Width
		{
			get
			{
				if (yMin < double.MaxValue && yMax > double.MinValue)
					return string.Format("{0:0.00}", System.Math.Round(yMax - yMin, 2));
				return string.Format("{0:0.00}", 0);
			}
		}

		/// <summary>
		/// IFC bounding box height (z axis)
		/// </summary>
		[Category("Bounding box")]
		[Description("Bounding box height (Z axis)")]
		[ReadOnly(true)]
		public string Height
		{
			get
			{
				if (zMin < double.MaxValue && zMax > double.MinValue)
					return string.Format("{0:0.00}", System.Math.Round(zMax - zMin, 2));
				return string.Format("{0:0.00}", 0);
			}
		}

		/// <summary>
		/// IFC bottom elevation (z min)
		/// </summary>
		[Category("Elevation")]
		[Description("Bottom elevation (Z min)")]
		[ReadOnly(true)]
		public string BottomElevation
		{
			get
			{
				// Each elevation checks only its own bound, so a box with just zMin set still
				// shows a bottom elevation.
				if (zMin < double.MaxValue)
					return string.Format("{0:0.00}", System.Math.Round(zMin, 2));
				return string.Format("{0:0.00}", 0);
			}
		}

		/// <summary>
		/// IFC top elevation (z max)
		/// </summary>
		[Category("Elevation")]
		[Description("Top elevation (Z max)")]
		[ReadOnly(true)]
		public string TopElevation
		{
			get
			{
				// Example: zMax 12.345 shows 12.35. A zMax that was never set shows 0.00.
				if (zMax > double.MinValue)
					return string.Format("{0:0.00}", System.Math.Round(zMax, 2));
				return string.Format("{0:0.00}", 0);
			}
		}

		/// <summary>
		/// The site
		/// </summary>
		[Category("Container")]
		[Description("Site")]
		[ReadOnly(true)]
		public string Site { get; set; }

		/// <summary>
		/// The building
		/// </summary>
		[Category("Container")]
		[Description("Building")]
		[ReadOnly(true)]
		public string Building { get; set; }

		/// <summary>
		/// The building storey
		/// </summary>
		[Category("Container")]
		[Description("Building storey")]
		[ReadOnly(true)]
		public string BuildingStorey { get; set; }

		/// <summary>
		/// X min
		/// </summary>
		[Browsable(false)]
		public double XMin
		{
			get { return (xMin); }
			set { xMin = value; }
		}

		/// <summary>
		/// X max
		/// </summary>
		[Browsable(false)]
		public double XMax
		{
			get { return (xMax); }
			set { xMax = value; }
		}

		/// <summary>
		/// Y min
		/// </summary>
		[Browsable(false)]
		public double YMin
		{
			get { return (yMin); }
			set { yMin = value; }
		}

		/// <summary>
		/// Y max
		/// </summary>
		[Browsable(false)]
		public double YMax
		{
			get { return (yMax); }
			set { yMax = value; }
		}

		/// <summary>
		/// Z min
		/// </summary>
		[Browsable(false)]
		public double ZMin
		{
			get { return (zMin); }
			set { zMin = value; }
		}

		/// <summary>
		/// Z max
		/// </summary>
		[Browsable(false)]
		public double ZMax
		{
			get { return (zMax); }
			set { zMax = value; }
		}

		#endregion [Properties]

		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcObjectLocation()
		{
			// Initialize attributes
			xMin = double.MaxValue;
			xMax = double.MinValue;
			yMin = double.MaxValue;
			yMax = double.MinValue;
			zMin = double.MaxValue;
			zMax = double.MinValue;
		}

		#endregion [Constructors]
	}
}
