/*
 * Saves and loads objects through cSaveItems, where each object writes its values and child
 * objects under named keys and reads them back by the same keys. P1_ObjectToSerialize supplies
 * empty virtual LoadObjectData and SaveObjectData hooks. ProjectObjectToSerialize stores
 * preferences, project info, wall blocks, five grid labels and sections. DataObjectToSerialize
 * stores a vendor and its block type, plus either block, connection and shear tables or a grid
 * table, chosen by the vendor type. Each list is stored as a short count followed by one child
 * object per entry, keyed by a prefix plus the entry's index, and loading appends to the lists
 * already held.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

namespace CydaZo
{
    /// <summary>
    /// Both hooks are empty, so the base calls in the overrides add nothing to what is saved or
    /// loaded.
    /// </summary>
    public abstract class P1_ObjectToSerialize
    {
        protected P1_ObjectToSerialize()
        {
        }
        
        public virtual void LoadObjectData(cSaveItems items)
        {
        }


        public virtual void SaveObjectData(cSaveItems items)
        {
        }
    }

    public class ProjectObjectToSerialize: P1_ObjectToSerialize
    {
        // ----------------------------------------------
        // SAVED VALUES
        // ----------------------------------------------
        public Preferences Preferences { get; set; }
        public ProjectInfo Project { get; set; }

        public List<Section> Sections = new List<Section>();

        public List<WallBlocks> WallBlocks = new List<WallBlocks>();
        public List<ConnectionRec> ConnectionRecord = new List<ConnectionRec>();
        public List<GridRec> _grid = new List<GridRec>();
        public List<ShearRec> _shearrec = new List<ShearRec>();

        public Vendor _vendor;
        public BlockType _blocktype;

        public List<ConnectionRec> ConnRec { get; set; }

        public string GridPrimary, GridSecondary, GridThird, GridForth, GridFifth;
        

        public ProjectObjectToSerialize()
        {
        }

        public override void LoadObjectData(cSaveItems items)
        {
            // *** CALL BASE METHOD FIRST *** 
            base.LoadObjectData(items);

            // Each child object is passed to its type's constructor, which reads that type's own
            // fields from it.
            this.Preferences = new Preferences(items.GetObjectItems("Preferences"));

            Project = new ProjectInfo(items.GetObjectItems("Project"));

            // The block count is stored as a short. Loaded blocks go into the WallBlocks field,
            // while SaveObjectData writes GlobalVar.BlocksAvailable instead.
            short Numofblocks = items.GetValue("NumOfBlocks", (short)0);
            for (int i = 0; i < Numofblocks; i++)
            {
                string block = "block_" + i.ToString();
                WallBlocks R0 = new WallBlocks(items.GetObjectItems(block));
                this.WallBlocks.Add(R0);
            }
            // Each grid label is read with an empty string as its default.
            GridPrimary = items.GetValue("GridPrimary", "");
            GridSecondary = items.GetValue("GridSecondary", "");
            GridThird = items.GetValue("GridThird", "");
            GridForth = items.GetValue("GridForth", "");
            GridFifth = items.GetValue("GridFifth", "");

            // NumOfSections counts only the sections that were not deleted, and these were saved
            // under consecutive indexes, so Section_0 through Section_(n-1) are read.
            int Numofsec = items.GetValue("NumOfSections", (short)0);
            for (int i = 0; i < Numofsec; i++)
            {
                string sec = "Section_" + i.ToString();
                Section S0 = new Section(items.GetObjectItems(sec));
                Sections.Add(S0);
            }

        }



        public override void SaveObjectData(cSaveItems items)
        {
            // *** CALL BASE METHOD FIRST *** 
            base.SaveObjectData(items);


            //// General storage
            Preferences.SaveObjectData(items.AddObject("Preferences"));

            Project.SaveObjectData(items.AddObject("Project"));

            ////for Engineering Full Page Table Wall Block Table
            int i = 0;
            // When GlobalVar.BlocksAvailable is null, neither NumOfBlocks nor any block_ child is
            // written.
            if (GlobalVar.BlocksAvailable != null) 
            {
                // The count is cast to short to match the short that LoadObjectData reads.
                items.AddValue("NumOfBlocks", (short)GlobalVar.BlocksAvailable.Count);

                i = 0;
                foreach (WallBlocks S in GlobalVar.BlocksAvailable)
                {
                    string strSec = "";
                    strSec = "block_" + i.ToString();
                    S.SaveObjectData(items.AddObject(strSec));
                    i = i + 1;
                }
            }
            
            items.AddValue("GridPrimary", GridPrimary);
            items.AddValue("GridSecondary", GridSecondary);
            items.AddValue("GridThird", GridThird);
            items.AddValue("GridForth", GridForth);
            items.AddValue("GridFifth", GridFifth);

            // Clears the global flag marking connections as unsaved, since the project data is now
            // being written.
            GlobalVar.ConnectionNotSaved = false;

            // Deleted sections are left out of the count, and i advances only when a section is
            // written, so the indexes stay consecutive. For example, with sections [A, B deleted,
            // C], NumOfSections is 2 and A and C become Section_0 and Section_1.
            items.AddValue("NumOfSections", (short)Sections.Count(s => s.Deleted == false));
            i = 0;
            foreach (Section S in Sections)
            {
                string strSec = "";
                if (S.Deleted == false)
                {
                    strSec = "Section_" + i.ToString();
                    S.SaveObjectData(items.AddObject(strSec));
                    i = i + 1;
                }
            }
            
        }
    }

    /// <summary>
    /// Vendor and Blocktype start as new instances and are replaced when data is loaded.
    /// </summary>
    public class DataObjectToSerialize: P1_ObjectToSerialize
    {
        public Vendor Vendor=new Vendor();
        public BlockType Blocktype=new BlockType();
        public List<BlockRec> Block = new List<BlockRec>();
        public List<GridRec> Grid = new List<GridRec>();
        public List<ConnectionRec> Connrec = new List<ConnectionRec>();
        public List<ShearRec> Shearrec = new List<ShearRec>();

        public DataObjectToSerialize()
        {

        }

        public override void LoadObjectData(cSaveItems items)
        {
            this.Vendor = new Vendor(items.GetObjectItems("Vendor_"));
            Blocktype = new BlockType(items.GetObjectItems("BlockType_"));
            // Links the loaded block type to the vendor, because the two are saved as separate
            // children.
            Vendor.BlockType = Blocktype;

            short blockcount = items.GetValue("blockCount_", (short)0);
            // Vendor type 'B' reads the block, connection and shear tables, and any other type
            // reads only the grid table. SaveObjectData makes the same test, so a saved vendor
            // holds only the set that fits its type.
            if (Vendor.VendorType=='B')
            {
                //WALL BLOCK DETAILS
                for (int j = 0; j < blockcount; j++)
                {
                    //for each tab create a number for the name
                    string tabname2 = "block_" + j.ToString();
                    BlockRec Block0 = new BlockRec(items.GetObjectItems(tabname2));
                    Block.Add(Block0);
                }

                //CONNECTION RECORD RECORD SAVED VALUES
                blockcount = items.GetValue("connrecCount_", (short)0);
                // blockcount is reused to hold each table's count in turn, so each loop runs over
                // the count just read for its own table.
                for (int i = 0; i < blockcount; i++)
                {
                    string tabname = "connrec_" + i.ToString();
                    ConnectionRec Connrec0 = new ConnectionRec(items.GetObjectItems(tabname));
                    Connrec.Add(Connrec0);
                }

                //BLOCK SHEAR VALUES 
                blockcount = items.GetValue("shearCount_", (short)0);

                for (int i = 0; i < blockcount; i++)
                {
                    string tabname = "shearrec_" + i.ToString();
                    ShearRec Shearrec0 = new ShearRec(items.GetObjectItems(tabname));
                    Shearrec.Add(Shearrec0);
                }
            }
            else
            {
                //GRID VALUES
                blockcount = items.GetValue("gridCount_", (short)0);
                for (int i = 0; i < blockcount; i++)
                {
                    string tabname2 = "grid_" + i.ToString();
                    GridRec Grid0 = new GridRec(items.GetObjectItems(tabname2));
                    Grid.Add(Grid0);
                }
            }
        }

        public override void SaveObjectData(cSaveItems items)
        {
            Vendor.SaveObjectData(items.AddObject("Vendor_"));
            Blocktype.SaveObjectData(items.AddObject("BlockType_"));

            // Mirrors the branch in LoadObjectData, so the count keys and child prefixes here must
            // stay identical to the ones read there.
            if (Vendor.VendorType == 'B')
            {
                // Save Block Definition Table
                items.AddValue("blockCount_", (short)Block.Count);
                // Each table's count is written as a short before its entries, which are keyed
                // block_0, block_1 and so on.
                for (int i = 0; i < Block.Count; i++)
                {
                    string tabname2 = "";
                    tabname2 = "block_" + i.ToString();
                    Block[i].SaveObjectData(items.AddObject(tabname2));
                }

                //Save Connection Recorded Table
                items.AddValue("connrecCount_", (short)Connrec.Count);
                for(int i = 0; i < Connrec.Count; i++)
                {
                    string tabname = "";
                    tabname = "connrec_" + i.ToString();
                    Connrec[i].SaveObjectData(items.AddObject(tabname));
                }

                //Save Shear Recorded Value Table
                items.AddValue("shearCount_", (short)Shearrec.Count);
                for(int i = 0; i < Shearrec.Count; i++)
                {
                    string tabname = "";
                    tabname = "shearrec_" + i.ToString();
                    Shearrec[i].SaveObjectData(items.AddObject(tabname));
                }
            }
            else
            {
                //GRID VALUES
                items.AddValue("gridCount_", (short)Grid.Count);
                // Non-'B' vendors write only the grid table, under gridCount_ and grid_i keys.
                for (int i = 0; i < Grid.Count; i++)
                {
                    string tabname = "";
                    tabname = "grid_" + i.ToString();
                    Grid[i].SaveObjectData(items.AddObject(tabname));
                }
            }
        }
    }

}
