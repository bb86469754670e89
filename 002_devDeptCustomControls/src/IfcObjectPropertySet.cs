using System.Collections.Generic;
using System.ComponentModel;

namespace devDept.CustomControls
{
	/// <summary>
	/// Property set
	/// </summary>
	public class IfcObjectPropertySet
	{
		/// <summary>
		/// Properties maps property names to their text values. Its setter replaces the whole
		/// dictionary.
		/// </summary>
		private string name;
		private Dictionary<string, string> properties;

		#region [Properties]

		/// <summary>
		/// The name of the property set
		/// </summary>
		[Category("PropertySet")]
		[Description("Property set name")]
		[ReadOnly(true)]
		public string Name
		{
			get { return (name); }
			set { name = value; }
		}

		/// <summary>
		/// The values of the property set
		/// </summary>
		[Category("PropertySet")]
		[Description("Property set values")]
		[ReadOnly(true)]
		public Dictionary<string, string> Properties
		{
			get { return (properties); }
			set { properties = value; }
		}

		#endregion [Properties]

		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcObjectPropertySet()
		{
			// A new set has an empty name and an empty dictionary, never null.
			properties = new Dictionary<string, string>();
			name = string.Empty;
		}

		#endregion [Constructors]
	}
}
