/*
 * Holds project-wide descriptive text, design switches and the list of walls in the project. Both
 * ordinary constructors create one default wall numbered and named "1", and put that same object
 * in ProjectWallInfo and as the only entry of WallData, so a change through either reference shows
 * in the other. LoadObjectData and SaveObjectData exchange one matching set of keys with a
 * cSaveItems store. ReadDefaults and SaveDefaults exchange four settings with the main INI file
 * under section "Project".
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CydaZo;
public class ProjectInfo
{
    /// <summary>
    /// Leaves the text properties null and sets Date to today with a midnight time part.
    /// </summary>
    public ProjectInfo()
    {
        Date = DateTime.Today;
        ProjectWallInfo = new ProjectWallData
        {
            WallNumber = "1",
            WallName = "1",
            ReferenceElevation = 0,
            ReferenceIncrement = 0
        };
        WallData = new List<ProjectWallData>
            {
                ProjectWallInfo
            };
    }

    public string Project { get; set; }
    public DateTime Date { get; set; }
    public string SiteLocation { get; set; }
    public string Designer { get; set; }
    public bool EngUnits { get; set; }
    public int ActiveSection { get; set; }
    public string FileName { get; set; }
    public bool OldGraphic { get; set; }
    public string Owner { get; set; }
    public string SiteDesigner { get; set; }
    public string Client { get; set; }
    public bool Evaluation { get; set; }
    public bool UseProjectDataFiles { get; set; }
    public string BlockFile { get; set; }
    public string GeogridFile { get; set; }
    public bool BaseFriction { get; set; }

    public string BrarivoWallVersion { get; set; }
    public bool DesignForSlopes { get; set; }
    public bool TopOfWallControls { get; set; }
    /// <summary>
    /// A public field, not a property. Both ordinary constructors replace its empty initializer
    /// with a one-entry list. The cSaveItems constructor keeps it empty, because LoadObjectData
    /// sets ProjectWallInfo without adding it here.
    /// </summary>
    public List<ProjectWallData> WallData = new();
    public ProjectWallData ProjectWallInfo { get; set; }

    /// <summary>
    /// Unlike the parameterless constructor, this one also sets ActiveSection to 0 and places the
    /// default wall at location (0, 0).
    /// </summary>
    public ProjectInfo(string project, DateTime dateCreated, string location, string designer)
    {
        Project = project;
        Date = dateCreated;
        SiteLocation = location;
        Designer = designer;
        ActiveSection = 0;
        ProjectWallInfo = new ProjectWallData
        {
            WallNumber = "1",
            WallName = "1",
            WallLocation = new PointF(0f, 0f),
            ReferenceElevation = 0,
            ReferenceIncrement = 0
        };
        WallData = new List<ProjectWallData>
        {
            ProjectWallInfo
        };
    }

    public ProjectInfo(cSaveItems items)
    {
        LoadObjectData(items);
    }

    /// <summary>
    /// A null store returns with nothing changed. Each GetValue is given a fallback: EngUnits,
    /// DesignForSlopes and TopOfWallControls fall back to true, and the version to "0.0".
    /// ActiveSection, FileName, OldGraphic and BaseFriction are neither read here nor written by
    /// SaveObjectData.
    /// </summary>
    public void LoadObjectData(cSaveItems items)
    {
        if (items == null)
            return;

        Project = items.GetValue("Project", "");
        Date = items.GetValue("Date", DateTime.Today);
        SiteLocation = items.GetValue("SiteLocation", "");
        Designer = items.GetValue("Designer", "");
        EngUnits = items.GetValue("EngUnits", true);
        Client = items.GetValue("Client", "");
        Owner = items.GetValue("Owner", "");
        SiteDesigner = items.GetValue("SiteDesigner", "");
        // The stored key is BRARIVOVersion, not the property name; SaveObjectData writes under the
        // same key.
        BrarivoWallVersion = items.GetValue("BRARIVOVersion", "0.0");
        ProjectWallInfo = new ProjectWallData(items.GetObjectItems("ProjectWallInfo"));
        DesignForSlopes = items.GetValue("DesignForSlopes", true);
        TopOfWallControls = items.GetValue("TopOfWallControls", true);
        Evaluation = items.GetValue("Evaluation", false);
        UseProjectDataFiles = items.GetValue("UseProjectDataFiles", false);
        BlockFile = items.GetValue("BlockFile", "");
        GeogridFile = items.GetValue("GeogridFile", "");
    }

    public void SaveObjectData(cSaveItems items)
    {
        if (items == null)
            return;

        items.AddValue("Project", Project);
        items.AddValue("Date", Date);
        items.AddValue("SiteLocation", SiteLocation);
        items.AddValue("Designer", Designer);
        items.AddValue("EngUnits", EngUnits);
        items.AddValue("Client", Client);
        items.AddValue("Owner", Owner);
        items.AddValue("SiteDesigner", SiteDesigner);
        items.AddValue("BRARIVOVersion", BrarivoWallVersion);
        // ProjectWallInfo must be non-null here, since its own SaveObjectData writes the wall into
        // the item set returned by AddObject.
        ProjectWallInfo.SaveObjectData(items.AddObject("ProjectWallInfo"));
        items.AddValue("DesignForSlopes", DesignForSlopes);
        items.AddValue("TopOfWallControls", TopOfWallControls);
        items.AddValue("Evaluation", Evaluation);
        items.AddValue("UseProjectDataFiles", UseProjectDataFiles);
        items.AddValue("BlockFile", BlockFile);
        items.AddValue("GeogridFile", GeogridFile);
    }

    /// <summary>
    /// Save data back to the INI file
    /// </summary>
    /// <param name="project">Project information to save</param>
    public void SaveDefaults(ProjectInfo project)
    {
        // A null project throws before the INI file is opened. The four values written come from
        // GlobalVar.Project and Util.EngUnits, stored as their ToString text, for example "True".
        if (project == null)
        {
            throw new ArgumentNullException("project");
        }

        var ini = Util.OpenMainIni();
        ini.IniWriteValue("Project", "Designer", GlobalVar.Project.Designer.ToString());
        ini.IniWriteValue("Project", "EngUnits", Util.EngUnits.ToString());
        ini.IniWriteValue("Project", "DesignForSlopes", GlobalVar.Project.DesignForSlopes.ToString());
        ini.IniWriteValue("Project", "TopOfWallControls", GlobalVar.Project.TopOfWallControls.ToString());
    }

    /// <summary>
    /// Read the project.ini file
    /// </summary>
    public void ReadDefaults()
    {
        var ini = Util.OpenMainIni();
        Designer = ini.IniReadValue("Project", "Designer", "xxx");
        // bool.Parse accepts only true or false text in any letter case. A hand-edited value such
        // as "1" or "yes" throws FormatException, while the text SaveDefaults writes parses back.
        EngUnits = bool.Parse(ini.IniReadValue("Project", "EngUnits", "true"));
        DesignForSlopes = bool.Parse(ini.IniReadValue("Project", "DesignForSlopes", "true"));
        TopOfWallControls = bool.Parse(ini.IniReadValue("Project", "TopOfWallControls", "true"));
    }
}
