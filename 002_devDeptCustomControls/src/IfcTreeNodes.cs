/*
 * Defines typed tree-node objects for an IFC model, in three groups: folders, aggregations and
 * parts. Each constructor stamps a fixed IfcObjectType and an ImageKey that selects the node's
 * icon. A folder and its matching part share the same Type value, so ImageKey and base class are
 * what tell them apart. IfcFile also owns two property objects whose attributes drive how a
 * property grid shows the file details and load statistics.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using devDept.Geometry;

namespace devDept.CustomControls
{
    #region [Folders]
    /// <summary>
    /// Every folder class derives from IfcObject rather than IfcPart and uses the shared
    /// "IfcElement" key, so all folders show the same icon whatever element type they group.
    /// </summary>
    public class IfcBeamFolder : IfcObject
    {
        public IfcBeamFolder()
        {
            Type = IfcObjectType.IfcBeam;
            // This is a fixed key, unlike the aggregation and part classes, which derive their key
            // from Type.
            ImageKey = "IfcElement";
        }
    }

    public class IfcBuildingElementProxyFolder : IfcObject
    {
        public IfcBuildingElementProxyFolder()
        {
            Type = IfcObjectType.IfcBuildingElementProxy;
            ImageKey = "IfcElement";
        }
    }

    public class IfcColumnFolder : IfcObject
    {
        public IfcColumnFolder()
        {
            Type = IfcObjectType.IfcColumn;
            ImageKey = "IfcElement";
        }
    }

    public class IfcDiscreteAccessoryFolder : IfcObject
    {
        public IfcDiscreteAccessoryFolder()
        {
            Type = IfcObjectType.IfcDiscreteAccessory;
            ImageKey = "IfcElement";
        }
    }

    public class IfcElementAssemblyFolder : IfcObject
    {
        public IfcElementAssemblyFolder()
        {
            Type = IfcObjectType.IfcElementAssembly;
            ImageKey = "IfcElement";
        }
    }

    public class IfcFastenerFolder : IfcObject
    {
        public IfcFastenerFolder()
        {
            Type = IfcObjectType.IfcFastener;
            ImageKey = "IfcElement";
        }
    }

    public class IfcMechanicalFastenerFolder : IfcObject
    {
        public IfcMechanicalFastenerFolder()
        {
            Type = IfcObjectType.IfcMechanicalFastener;
            ImageKey = "IfcElement";
        }
    }

    public class IfcMemberFolder : IfcObject
    {
        public IfcMemberFolder()
        {
            Type = IfcObjectType.IfcMember;
            ImageKey = "IfcElement";
        }
    }
    #endregion ---

    #region [Aggregations]
    /// <summary>
    /// Aggregation nodes derive from IfcObject, like the folders, but each gets its own icon.
    /// </summary>
    public class IfcBuilding : IfcObject
    {
        public IfcBuilding()
        {
            Type = IfcObjectType.IfcBuilding;
            // Type must be assigned first because the key is built from it; for IfcBuilding the
            // key becomes "IfcBuilding".
            ImageKey = Type.ToString();
        }
    }

    public class IfcBuildingStorey : IfcObject
    {
        public IfcBuildingStorey()
        {
            Type = IfcObjectType.IfcBuildingStorey;
            ImageKey = Type.ToString();
        }
    }

    /// <summary>
    /// Shares IfcObjectType.IfcElementAssembly with IfcElementAssemblyFolder but uses the key
    /// "IfcElementAssembly" instead of "IfcElement".
    /// </summary>
    public class IfcElementAssembly : IfcObject
    {
        public IfcElementAssembly()
        {
            Type = IfcObjectType.IfcElementAssembly;
            ImageKey = Type.ToString();
        }
    }

    public class IfcFastener : IfcObject
    {
        public IfcFastener()
        {
            Type = IfcObjectType.IfcFastener;
            ImageKey = Type.ToString();
        }
    }

    /// <summary>
    /// Root node for a loaded file; it carries file metadata and log statistics in two separate
    /// objects so each can be shown on its own.
    /// </summary>
    public class IfcFile : IfcObject
    {
        /// <summary>
        /// Both backing objects are created in the constructor, but the public setters can replace
        /// them with null, which the FileName and FilePath guards handle.
        /// </summary>
        private IfcFileProperties properties;
        private IfcFileLogProperties logs;

        [Browsable(false), Category("IFC File")]
        public IfcFileProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        [Browsable(false)]
        public string FileName
        {
            // Returns an empty string rather than null when there is no properties object.
            get { return (properties != null) ? properties.FileName : string.Empty; }
            // The value is silently dropped when properties is null; it is not cached anywhere
            // else.
            set { if (properties != null) properties.FileName = value; }
        }

        [Browsable(false)]
        public string FilePath
        {
            get { return (properties != null) ? properties.FilePath : string.Empty; }
            set { if (properties != null) properties.FilePath = value; }
        }

        /// <summary>
        /// Browsable(false) keeps these wrapper properties out of the IfcFile node's own grid view,
        /// so the nested objects are shown on their own instead.
        /// </summary>
        [Browsable(false), Category("Log")]
        public IfcFileLogProperties Logs
        {
            get { return logs; }
            set { logs = value; }
        }

        public IfcFile()
        {
            Type = IfcObjectType.IfcFile;
            ImageKey = Type.ToString();

            // Created here so that FileName and FilePath work on a new node without any further
            // setup.
            properties = new IfcFileProperties();
            logs = new IfcFileLogProperties();
        }
    }

    /// <summary>
    /// Every property here is marked ReadOnly for the grid, but stays writable from code through
    /// its public setter.
    /// </summary>
    public class IfcFileProperties
    {
        [Category("IFC File")]
        [Description("IFC file name")]
        [ReadOnly(true)]
        public string FileName { get; set; }

        [Category("IFC File")]
        [Description("IFC file path")]
        [ReadOnly(true)]
        public string FilePath { get; set; }

        [Category("IFC File")]
        [Description("IFC file units")]
        [ReadOnly(true)]
        public string Units { get; set; }
    }

    /// <summary>
    /// These counters are plain values that the loading code fills in; the class computes nothing
    /// itself.
    /// </summary>
    public class IfcFileLogProperties
    {
        [Category("Log")]
        [Description("Detail Log")]
        [ReadOnly(true)]
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        public string Log { get; set; }

        [Category("Log")]
        [Description("Execution Time")]
        [ReadOnly(true)]
        public long ExecutionTime { get; set; }

        [Category("Log")]
        [Description("Nb of entities")]
        [ReadOnly(true)]
        public int EntitiesCount { get; set; }

        [Category("Log")]
        [Description("Nb of blocks")]
        [ReadOnly(true)]
        public int BlocksCount { get; set; }

        [Category("Log")]
        [Description("Nb of layers")]
        [ReadOnly(true)]
        public int LayersCount { get; set; }

        [Category("Log")]
        [Description("Nb of containers")]
        [ReadOnly(true)]
        public int ContainersCount { get; set; }
    }
    #endregion ---

    #region [Parts]
    /// <summary>
    /// Part classes derive from IfcPart and key their icon on the type name, so IfcBeam shows
    /// "IfcBeam" while IfcBeamFolder shows "IfcElement".
    /// </summary>
    public class IfcBeam : IfcPart
    {
        public IfcBeam()
        {
            Type = IfcObjectType.IfcBeam;
            ImageKey = Type.ToString();
        }
    }

    public class IfcBuildingElementProxy : IfcPart
    {
        public IfcBuildingElementProxy()
        {
            Type = IfcObjectType.IfcBuildingElementProxy;
            ImageKey = Type.ToString();
        }
    }

    public class IfcColumn : IfcPart
    {
        public IfcColumn()
        {
            Type = IfcObjectType.IfcColumn;
            ImageKey = Type.ToString();
        }
    }

    public class IfcDiscreteAccessory : IfcPart
    {
        public IfcDiscreteAccessory()
        {
            Type = IfcObjectType.IfcDiscreteAccessory;
            ImageKey = Type.ToString();
        }
    }

    public class IfcMechanicalFastener : IfcPart
    {
        public IfcMechanicalFastener()
        {
            Type = IfcObjectType.IfcMechanicalFastener;
            ImageKey = Type.ToString();
        }
    }

    public class IfcMember : IfcPart
    {
        public IfcMember()
        {
            Type = IfcObjectType.IfcMember;
            ImageKey = Type.ToString();
        }
    }
    #endregion ---
}
