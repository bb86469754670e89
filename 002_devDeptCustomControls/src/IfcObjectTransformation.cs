using System.ComponentModel;
using System.Linq;

namespace devDept.CustomControls
{
	/// <summary>
	/// Object transformations
	/// </summary>
	public class IfcObjectTransformation
	{
		/// <summary>
		/// Both matrices stay null until assigned, and the display strings are empty while null.
		/// </summary>
		private double[,] globalMatrix;
		private double[,] localMatrix;

		#region [Properties]

		/// <summary>
		/// Global transformations 
		/// </summary>
		[Category("Transformations")]
		[Description("Global transformation matrix")]
		[ReadOnly(true)]
		public string GlobalTransformation
		{ 
			get
			{
				if (globalMatrix != null)
				{
					// OfType flattens the 2D array in row-major order, and index divided by the
					// column count regroups values into rows. Example: {{1,2},{3,4}} gives
					// "{1,2},{3,4}".
					string result = string.Join (",",
									from val in globalMatrix.OfType<double> ().Select ((value, index) => new { value, index })
									group val.value by val.index / globalMatrix.GetLength (1) into intsByLine
									select "{" + string.Join(",", intsByLine) + "}");
					return (result);
				}
				return (string.Empty);
			}
		}

		/// <summary>
		/// Local transformations 
		/// </summary>
		[Category("Transformations")]
		[Description("Local transformation matrix")]
		[ReadOnly(true)]
		public string LocalTransformation
		{ 
			get
			{
				if (localMatrix != null)
				{
					// Same row grouping as GlobalTransformation. An empty matrix yields an empty
					// string.
					string result = string.Join (",",
									from val in localMatrix.OfType<double> ().Select ((value, index) => new { value, index })
									group val.value by val.index / localMatrix.GetLength (1) into intsByLine
									select "{" + string.Join(",", intsByLine) + "}");
					return (result);
				}
				return (string.Empty);
			}
		}

		/// <summary>
		/// Global transformations matrix
		/// </summary>
		[Browsable(false)]
		public double[,] GlobalMatrix
		{
			get { return (globalMatrix); }
			set { globalMatrix = value; }
		}

		/// <summary>
		/// Local transformations matrix
		/// </summary>
		[Browsable(false)]
		public double[,] LocalMatrix
		{
			get { return (localMatrix); }
			set { localMatrix = value; }
		}

		#endregion [Properties]

		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcObjectTransformation()
		{
			// Initialize attributes
			globalMatrix = null;
			localMatrix = null;
		}

		#endregion [Constructors]
	}
}
