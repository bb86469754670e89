using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CydaZo.Systems;

namespace CydaZo
{
    /// <summary>
    /// Console start: reads the defaults and the block and geogrid data shipped in the data folder,
    /// loads the project given as the first argument (or builds one section from the defaults),
    /// lays out and designs every section, prints the results and saves the project back.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Run(args.Length > 0 ? args[0] : null);
        }

        /// <summary>Runs the start on one project file (or none) and returns the project it designed.</summary>
        public static ProjectObjectToSerialize Run(string file)
        {
            // 1. The data folder beside the program holds the defaults INI and the data files.
            GlobalVar.DefaultPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

            // 2. Project info first: its EngUnits picks the US_ or metric_ keys the preferences read.
            GlobalVar.Project = new ProjectInfo();
            GlobalVar.Project.ReadDefaults();
            Util.EngUnits = GlobalVar.Project.EngUnits;
            GlobalVar.Preferences = new Preferences();
            GlobalVar.Preferences.ReadDefaults(GlobalVar.Preferences);

            // 3. The project: cSaveItems binary file, cSaveItems text file (first line
            // "BRARIVO_Wall ..."), older BinaryFormatter file (its stream starts with a zero byte),
            // or one section from the defaults when no existing file is given.
            bool oldFormat = false, textFormat = false;
            var project = new ProjectObjectToSerialize { Preferences = GlobalVar.Preferences, Project = GlobalVar.Project };
            if (file != null && File.Exists(file))
            {
                byte[] bytes = File.ReadAllBytes(file);
                oldFormat = bytes.FirstOrDefault() == 0;
                textFormat = Encoding.ASCII.GetString(bytes, 0, Math.Min(12, bytes.Length)) == "BRARIVO_Wall";
                if (textFormat)
                {
                    var items = new cSaveItems();
                    if (!items.LoadTextFile(file))
                        return null;
                    project.LoadObjectData(items);
                }
                else if (oldFormat)
                {
                    string error = "";
                    ObjectToSerialize old = new Serializer().DeSerializeObject(file, ref error);
                    if (old == null)
                    {
                        Console.WriteLine(error);
                        return null;
                    }
                    project.Preferences = old.Preferences;
                    project.Project = old.Project;
                    project.Sections = old.Sections;
                }
                else if (!new P1_Serializer().DeSerializeObject(file, project))
                    return null;
                GlobalVar.Preferences = project.Preferences;
                GlobalVar.Project = project.Project;
                Util.EngUnits = GlobalVar.Project.EngUnits;
            }
            else
            {
                // A new project file named *.txt is written in the text form, so it can be edited.
                textFormat = file != null && file.EndsWith(".txt", StringComparison.OrdinalIgnoreCase);
                var section = new Section("1");
                section.ReadDefaults(section);
                project.Sections.Add(section);
            }

            // The block catalogue and the geogrid catalogue named by the project, else the SRW
            // catalogue and the geogrids shipped in the data folder.
            DataObjectToSerialize blocks = LoadData(GlobalVar.Project.BlockFile, "Blocks_SRW.txt");
            DataObjectToSerialize grids = LoadData(GlobalVar.Project.GeogridFile, "Geogrids.txt");
            GlobalVar.BlockVendor = blocks.Vendor;
            GlobalVar.GridVendor = grids.Vendor.CompanyName;
            GlobalVar.AllVendors = new() { blocks.Vendor, grids.Vendor };
            GlobalVar.AllBlocksAvailable = blocks.Block.Select(b => new WallBlocks(b)).ToList();
            SelectBlocks(blocks.Blocktype.StackMethod);
            GlobalVar.FaceBlocks = GlobalVar.BlocksAvailable.OfType<WallBlocks>().Where(b => b.Blktype.StartsWith("F")).ToList();
            GlobalVar.CapBlocks = GravityDesign.GetCapCount().Item1;
            GlobalVar.FaceBlockHeight = GlobalVar.FaceBlocks[0].Height_M;
            GlobalVar.FaceBlockWidth = GlobalVar.FaceBlocks[0].Width_M;

            // 4. and 5. Each section: its block system lays out and designs the wall, then the
            // slope stability runs when the project asks for it, and the results are printed.
            for (int n = 0; n < project.Sections.Count; n++)
            {
                Section section = project.Sections[n];
                GlobalVar.GridsAvailable = grids.Grid.Select(g => Grid(g, section, blocks)).ToList();
                section.WallStructures.Clear();
                section.BlockSystem = MakeSystem(section, blocks.Blocktype.StackMethod, string.IsNullOrEmpty(section.PrimaryGrid));
                if (section.BlockSystem.Design == null)
                {
                    Console.WriteLine("Section " + (n + 1) + ": " + section.DesignMethod + " is not offered by " + section.BlockSystem.GetType().Name);
                    continue;
                }
                section.BlockSystem.CreateLayoutBlocks(section, 0, false);
                section.BlockSystem.SystemLayout(TCalcMode.cmNewCalc);
                Print(n, section);
                if (GlobalVar.Project.DesignForSlopes)
                    SlopeStability(section);
            }

            // 6. Back to the file it came from, in the format it came in.
            if (file == null)
                return project;
            if (textFormat)
            {
                var items = new cSaveItems();
                project.SaveObjectData(items);
                items.SaveTextFile(file);
            }
            else if (oldFormat)
                new Serializer().SerializeObject(file, new ObjectToSerialize { Preferences = project.Preferences, Project = project.Project, Sections = project.Sections });
            else
                new P1_Serializer().SerializeObject(file, project);
            return project;
        }

        static DataObjectToSerialize LoadData(string name, string standard)
        {
            var data = new DataObjectToSerialize();
            var items = new cSaveItems();
            if (items.LoadTextFile(Path.Combine(GlobalVar.DefaultPath, string.IsNullOrEmpty(name) ? standard : name)))
                data.LoadObjectData(items);
            return data;
        }

        /// <summary>
        /// Every block of the catalogue is taken, as if each were ticked in the block list; the
        /// stacked systems sort them into their tags from ticked check boxes.
        /// </summary>
        static void SelectBlocks(TStackMethod method)
        {
            GlobalVar.BlocksAvailable = new();
            switch (method)
            {
                case TStackMethod.SRW:
                    GlobalVar.VendorBlockID = TBlockID.SRW_Stacked;
                    SRWStackedRoutines.SetSRWStackedBlockAvailable(Ticked(new GroupBox()));
                    break;
                case TStackMethod.PMB:
                    GlobalVar.VendorBlockID = TBlockID.PMB_Stacked;
                    PMBStackedRoutines.SetPMBStackedBlockAvailable(Ticked(new GroupBox()));
                    break;
                case TStackMethod.BSK:
                    GlobalVar.VendorBlockID = TBlockID.BSK_Stacked;
                    BSKStackedRoutines.SetBSKStackedBlockAvailable(Ticked(new GroupBox()));
                    break;
                case TStackMethod.GVX:
                    GlobalVar.VendorBlockID = TBlockID.EWP_Gravix;
                    GravixSystemRoutines.SetGravixBlockAvailable(Ticked(new GroupBox()), Ticked(new Panel()));
                    break;
                default:
                    GlobalVar.BlocksAvailable.AddRange(GlobalVar.AllBlocksAvailable);
                    // MagnumStone's block screen defaults the top to Top Cap (SetTopRadio).
                    if (MagnumStone)
                        Systems.MagnumStoneRoutines.PopulateBlockList(new GroupBox(), new GroupBox(), GlobalVar.AllBlocksAvailable);
                    break;
            }
        }

        /// <summary>The vendor MagnumStone has its own system, whatever the catalogue's stacking method.</summary>
        static bool MagnumStone => GlobalVar.BlockVendor.CompanyName.ToUpper().StartsWith("MAGNUMSTONE");

        static T Ticked<T>(T box) where T : Control
        {
            for (int i = 0; i < GlobalVar.AllBlocksAvailable.Count; i++)
                box.Controls.Add(new CheckBox { Tag = i, Checked = true });
            return box;
        }

        /// <summary>
        /// The vendor MagnumStone, else the stacking method of the block catalogue, picks the
        /// system; the system picks the design class from Section.DesignMethod.
        /// </summary>
        static BlockSystem MakeSystem(Section section, TStackMethod method, bool gravity)
        {
            if (MagnumStone)
                return new MagnumStoneSystem(section);
            switch (method)
            {
                case TStackMethod.GVX: return new GravixSystem(section);
                case TStackMethod.OPT: return new OptimaSystem(section);
                case TStackMethod.PMB: return new PMBStackedSystem(section, gravity);
                case TStackMethod.BSK: return new BSKStackedSystem(section, gravity);
                default: return new SRWStackedSystem(section, gravity);
            }
        }

        /// <summary>
        /// A geogrid of the catalogue with its connection and shear records for the catalogue's
        /// blocks, in the place the section names it (primary, secondary, third) or none.
        /// </summary>
        static Reinforcing Grid(GridRec grid, Section section, DataObjectToSerialize blocks)
        {
            string name = grid.Name;
            return new Reinforcing(grid)
            {
                ConnRec = blocks.Connrec.FirstOrDefault(c => c.GridRec.Name == name),
                ShearRec = blocks.Shearrec.FirstOrDefault(s => s.GridRec.Name == name),
                Reintype = name == section.PrimaryGrid ? TReinTypes.rfprimary
                    : name == section.SecondaryGrid ? TReinTypes.rfsecondary
                    : name == section.ThirdGrid ? TReinTypes.rfthird : TReinTypes.rfnone
            };
        }

        /// <summary>
        /// Compound (arcs exiting through the face) and global (arcs passing under the wall)
        /// stability by Bishop's method, entry and exit points every 20 % of the wall height,
        /// search depth twice the height, arcs stepped 1 ft (0.3 m).
        /// </summary>
        static void SlopeStability(Section section)
        {
            var slope = new SlopeDesign(section.BlockSystem.Design);
            if (slope.SlopeStructure == null)
                return;
            GlobalVar.SlopeDesign = slope;
            slope.SearchIncrements = Util.ft_mt(1.0);
            slope.SelectedInput = slope.SelectedInputTo = slope.SelectedOutput = slope.SelectedOutputTo = -1;
            slope.SelectedRadiusMin = slope.SelectedRadiusMax = -1;
            slope.SlopeStructure.DepthOfSearch = 2.0;
            slope.MakeRegions();
            slope.DefineRegions();

            slope.DefineInputPoints(20);
            slope.DefineExitPoints();
            slope.Calc_Compound_Stability(p => true);
            if (slope.SlopeStructure.CompoundData.Count > 0)
                Console.WriteLine("  Compound stability FS (Bishop) " + F(slope.SlopeStructure.CompoundData[0].MinBishopFs));

            slope.DefineExitPoints(20);
            slope.Calc_Global_Stability(p => true);
            if (slope.SlopeStructure.GlobalData.Count > 0)
                Console.WriteLine("  Global stability FS (Bishop) " + F(slope.SlopeStructure.GlobalData.Min(a => a.MinBishopFs)));
        }

        static void Print(int n, Section section)
        {
            WallStructure ws = section.WallStructure;
            Console.WriteLine("Section " + (n + 1) + ": " + section.BlockSystem.GetType().Name + ", " + section.DesignMethod + (GlobalVar.Gravity ? ", gravity wall" : ", reinforced wall"));
            Console.WriteLine("  Stack code " + section.BlockStackCode);
            // Only gravity designs leave the design height set; reinforced ones read it as a depth.
            Console.WriteLine("  Height " + F(ws.Geometry.Ht) + Util.tLen + (GlobalVar.Gravity ? ", design height " + F(ws.Geometry.DesignHt) + Util.tLen : ""));
            foreach (Row row in ws.WallRows)
                Console.WriteLine("  Row " + row.BlockName + " at " + F(row.BlockOrigin.Y) + Util.tLen + ", depth " + F(row.Length) + Util.tLen);
            if (Routines.Routines.IsLRFDMethod(section))
                Lrfd(ws);
            else
            {
                Safety("Static", ws.OFoS);
                if (ws.Seismic.SeismicOn)
                    Safety("Seismic", ws.seisOFoS);
                Console.WriteLine("  Bearing pressure " + F(ws.Bearing) + Util.tPsf + ", ultimate bearing " + F(ws.Qult) + Util.tPsf);
            }
            Pressure("External", ws.ExternalEP);
            if (!GlobalVar.Gravity)
                Pressure("Internal", ws.InternalEP);
            foreach (Reinforcing r in ws.Reinforcing)
                Console.WriteLine("  Grid " + r.Name + " at " + F(r.ReinOrigin.Y) + Util.tLen + ", length " + F(r.Lngth) + Util.tLen
                    + ", Tmax " + F(r.Tmax) + Util.tPpf + ", LTDS " + F(r.Ltds) + Util.tPpf
                    + ", connection " + F(r.Conn) + Util.tPpf + ", pullout " + F(r.Pullout) + Util.tPpf);
        }

        static void Pressure(string zone, EarthPressure ep)
        {
            Console.WriteLine("  " + zone + " earth pressure: Ka " + ep.FKa.ToString("F3", CultureInfo.InvariantCulture)
                + (ep.FKaTrialWedge ? " (trial wedge)" : " (closed form)") + ", Pa " + F(ep.FPa) + Util.tPpf
                + ", live load " + F(ep.FPqLL) + Util.tPpf + ", dead load " + F(ep.FPqDL) + Util.tPpf
                + ", seismic Kae " + ep.FKae.ToString("F3", CultureInfo.InvariantCulture) + ", Pae " + F(ep.FPae) + Util.tPpf);
        }

        /// <summary>LRFD designs store capacity/demand ratios (1.0 passes) and e/B at the base.</summary>
        static void Lrfd(WallStructure ws)
        {
            // On a concrete pad the eccentricities are taken over the pad (the F values).
            bool pad = ws.LevelingPad == LevelingPdTypes.lpConcrete;
            FactorsOfSafety o = ws.OFoS, so = ws.seisOFoS;
            Console.WriteLine("  Static CDR: sliding " + F(o.Sliding) + ", bearing " + F(o.BearingLRFD_S1b)
                + "; e/B strength " + F(pad ? o.Eccentricity_S1aF : o.Eccentricity_S1a) + " / " + F(pad ? o.Eccentricity_S1bF : o.Eccentricity_S1b)
                + ", service " + F(pad ? o.Eccentricity_ServiceF : o.Eccentricity_Service));
            if (ws.Seismic.SeismicOn)
                Console.WriteLine("  Seismic CDR: sliding Pae " + F(so.SlidingPae) + ", Pir " + F(so.SlidingPir)
                    + ", bearing " + F(so.BearingLRFD_S1b) + (so.BearingLRFD_Pae_S1b > 0 ? " (Pae " + F(so.BearingLRFD_Pae_S1b) + ", Pir " + F(so.BearingLRFD_Pir_S1b) + ")" : "")
                    + "; e/B " + F(pad ? so.Eccentricity_S1aF : so.Eccentricity_S1a) + " / " + F(pad ? so.Eccentricity_S1bF : so.Eccentricity_S1b));
            Console.WriteLine("  Factored bearing pressure " + F(ws.BearingLRFD_S1b) + Util.tPsf + ", factored resistance " + F(ws.QrS1b) + Util.tPsf);
        }

        static void Safety(string load, FactorsOfSafety fos)
        {
            Console.WriteLine("  " + load + " FS: sliding " + F(fos.Sliding) + ", overturning " + F(fos.Overturning)
                + ", bearing " + F(fos.Bearing) + ", eccentricity " + F(fos.Eccentricity)
                + ", shear " + F(fos.Shear) + ", bending " + F(fos.Bending));
        }

        static string F(double value)
        {
            return value.ToString("F2", CultureInfo.InvariantCulture);
        }
    }
}
