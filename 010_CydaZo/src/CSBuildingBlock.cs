/*
 * Models a wall course and the shear data tied to its blocks. ShearRec holds a shear line (slope,
 * intercept, maximum normal and peak capacity) linked to a BlockRec and a GridRec, and keeps the
 * three pressure values in the form Util.kNm2 returns, converting them on each property read and
 * write. Row is a BlockRec that also holds a list of BlockRec units laid end to end. Its Replace,
 * Add and Subtract methods edit that list, reset each block's BlockOrigin along the wall's tilt,
 * and recompute the course's Length, depth-weighted Density_M and CenterOfGravity_M. Both classes
 * persist through cSaveItems, and each LoadObjectData reads the keys its SaveObjectData writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;


namespace CydaZo
{
	public class ShearRec
	{
		public DateTime RevisionDate { get; set; }
		public int ShearID { get; set; }
		public double Slope { get; set; }
		/// <summary>
		/// Backing fields hold values in the form Util.kNm2 returns. The copy constructors,
		/// LoadObjectData and SaveObjectData read and write them directly, so those paths do no
		/// conversion.
		/// </summary>
		double intercept_m;
		double maxNormal_m;
		double peakShearCapacity_m;
		/// <summary>
		/// A read passes the stored value through Util.kNm2_psf and a write passes it through
		/// Util.kNm2, so a value that is set and read back goes through both conversions.
		/// </summary>
		public double Intercept_M { get => Util.kNm2_psf(intercept_m); set => intercept_m = Util.kNm2(value); }
		public double PeakShearCapacity_M { get => Util.kNm2_psf(peakShearCapacity_m); set => peakShearCapacity_m = Util.kNm2(value); }
		public double MaxNormal_M { get => Util.kNm2_psf(maxNormal_m); set => maxNormal_m = Util.kNm2(value); }
		public BlockRec BlkRec { get; set; }
		public GridRec GridRec { get; set; }

		public ShearRec()
		{
		}

		/// <summary>
		/// BlkRec is shared with vrec rather than cloned, so changes to that block show through
		/// both records.
		/// </summary>
		public ShearRec(ShearRec vrec)
		{
			RevisionDate = vrec.RevisionDate;
			ShearID = vrec.ShearID;
			Slope = vrec.Slope;
			intercept_m = vrec.intercept_m;
			maxNormal_m = vrec.maxNormal_m;
			peakShearCapacity_m = vrec.peakShearCapacity_m;
			GridRec = vrec.GridRec;
			BlkRec = vrec.BlkRec;
		}

		/// <summary>
		/// Same field copy as the constructor above, but vgrid becomes the grid record.
		/// </summary>
		public ShearRec( ShearRec vrec, GridRec vgrid)
		{
			RevisionDate = vrec.RevisionDate;
			Slope = vrec.Slope;
			intercept_m = vrec.intercept_m;
			maxNormal_m = vrec.maxNormal_m;
			peakShearCapacity_m = vrec.peakShearCapacity_m;
			GridRec = vgrid;
			BlkRec = vrec.BlkRec;
		}

		/// <summary>
		/// Same field copy, but vblock takes the place of the source's block record.
		/// </summary>
		public ShearRec( ShearRec vrec, BlockRec vblock)
		{
			ShearID = vrec.ShearID;
			RevisionDate = vrec.RevisionDate;
			Slope = vrec.Slope;
			intercept_m = vrec.intercept_m;
			maxNormal_m = vrec.maxNormal_m;
			peakShearCapacity_m = vrec.peakShearCapacity_m;
			GridRec = vrec.GridRec;
			BlkRec = vblock;
		}

		/// <summary>
		/// RevisionDate is stamped with today's date. vint and vmax go through the property
		/// setters, so Util.kNm2 converts them before they are stored.
		/// </summary>
		public ShearRec( int vID, double vslope, double vint, double vmax, GridRec vgrid,
			BlockRec vblock)
		{

			RevisionDate = DateTime.Today;
			ShearID = vID;
			Slope = vslope;
			Intercept_M = vint;
			MaxNormal_M = vmax;
			GridRec = vgrid;
			BlkRec = vblock;
		}

		public void Copy(ShearRec source)
		{
		}

		/// <summary>
		/// Unlike the copy constructors, the pressure values are copied through the public
		/// properties. BlkRec becomes a new BlockRec filled by BlockRec.Copy, while GridRec stays
		/// shared with source.
		/// </summary>
		public void CopyToNewVendor(ShearRec source, Vendor vvendor)
		{
			this.RevisionDate = source.RevisionDate;
			this.ShearID = source.ShearID;
			this.Slope = source.Slope;
			this.Intercept_M = source.Intercept_M;
			this.MaxNormal_M = source.MaxNormal_M;
			this.PeakShearCapacity_M = source.PeakShearCapacity_M;
			this.GridRec = source.GridRec;
			this.BlkRec = new BlockRec();
			this.BlkRec.Copy(source.BlkRec);
			// This sets Vendor on the copied BlockRec, so the source's block keeps its vendor.
			BlkRec.Vendor = vvendor;
		}

		public ShearRec( cSaveItems items)
		{
			LoadObjectData(items);
		}

		/// <summary>
		/// A null items leaves every member unchanged. Missing keys fall back to the defaults
		/// given. The pressure values go straight into the backing fields, matching what
		/// SaveObjectData writes. BlkRec and GridRec are built from nested entries.
		/// </summary>
		public void LoadObjectData( cSaveItems items)
		{
			if(items != null)
			{
				RevisionDate = items.GetValue("Modified", DateTime.Today);
				ShearID = items.GetValue("ShearID", 0);
				Slope = items.GetValue("Slope", 0.00);
				intercept_m = items.GetValue("Intercept_M", 0.00);
				maxNormal_m = items.GetValue("MaxNormal_M", 0.00);
				peakShearCapacity_m = items.GetValue("PeakShearCapacity_M", 0.00);

				BlkRec = new BlockRec(items.GetObjectItems("BlkRec"));
				GridRec = new GridRec(items.GetObjectItems("GridRec"));
			}
		}

		/// <summary>
		/// Writes the keys LoadObjectData reads, with RevisionDate under "Modified". BlkRec and
		/// GridRec must be non-null, because their own SaveObjectData is called on nested entries.
		/// </summary>
		public void SaveObjectData(cSaveItems items)
		{
			if(items != null)
			{
				items.AddValue("Modified", RevisionDate);
				items.AddValue("ShearID", ShearID);
				items.AddValue("Slope", Slope);
				items.AddValue("Intercept_M", intercept_m);
				items.AddValue("MaxNormal_M", maxNormal_m);
				items.AddValue("PeakShearCapacity_M", peakShearCapacity_m);
				BlkRec.SaveObjectData(items.AddObject("BlkRec"));
				GridRec.SaveObjectData(items.AddObject("GridRec"));
			}
		}
	}

	/// <summary>
	/// A course of the wall: the inherited block fields describe the course as a whole, and Blocks
	/// keeps its units in order along the course, each with its own BlockOrigin.
	/// </summary>
	public class Row : BlockRec
	{
		public int RowID { get; set; }
		/// <summary>
		/// The parameterless and BlockRec constructors leave this null. LoadObjectData, Copy,
		/// CopyOldFiles and the Row copy constructor create it.
		/// </summary>
		public List<BlockRec> Blocks;
		public double Length { get; set; }
		public double Angle { get; set; }
		public bool Gr_Overturning { get; set; }

		public Row()
		{
		}

		/// <summary>
		/// Builds a course from one block. Length takes the block's Depth_M, and Blocks is left
		/// null.
		/// </summary>
		public Row( BlockRec vrec)
		{

			this.BlockName = vrec.BlockName;
			this.BlockOrigin = vrec.BlockOrigin;
			this.DrawingName = vrec.DrawingName;
			this.LayerName = vrec.LayerName;
			this.Length = vrec.Depth_M;
			this.Height_M = vrec.Height_M;
			this.Density_M = vrec.Density_M;
			this.CenterOfGravity_M = vrec.CenterOfGravity_M;
			this.Slope = vrec.Slope;
			this.Intercept_M = vrec.Intercept_M;
			this.StoneSlope = vrec.StoneSlope;
			this.StoneIntercept_M = vrec.StoneIntercept_M;
			this.Concrete_Vol = vrec.Concrete_Vol;
			this.Concrete_CG = vrec.Concrete_CG;
			this.Granular_CG = vrec.Granular_CG;
			this.Granular_V = vrec.Granular_V;
			this.IsSRW = vrec.IsSRW;
			this.HollowUnit = vrec.HollowUnit;
			this.DesignedByUnitMass = vrec.DesignedByUnitMass;
			this.BlockModel = vrec.BlockModel;
			this.Vendor = vrec.Vendor;
		}

		/// <summary>
		/// vrec.Blocks needs at least one entry, since the origin comes from its first block. The
		/// new list holds the same BlockRec instances as vrec, so editing a block through one row
		/// shows in the other.
		/// </summary>
		public Row( Row vrec)
		{
			this.BlockName = vrec.BlockName;
			this.DrawingName = vrec.DrawingName;
			this.LayerName = vrec.LayerName;
			this.BlockOrigin	 = vrec.Blocks[0].BlockOrigin;
			this.Length = vrec.Length;
			this.Height_M = vrec.Height_M;
			this.Density_M = vrec.Density_M;
			this.Depth_M = vrec.Depth_M;
			this.CenterOfGravity_M = vrec.CenterOfGravity_M;
			this.Angle = vrec.Angle;

			Blocks = new List<BlockRec>();

			foreach( BlockRec i in vrec.Blocks)
				Blocks.Add(i);

			this.Slope = vrec.Slope;
			this.Intercept_M = vrec.Intercept_M;

			this.StoneSlope = vrec.StoneSlope;
			this.StoneIntercept_M = vrec.StoneIntercept_M;
			this.Concrete_Vol = vrec.Concrete_Vol;
			this.Concrete_CG = vrec.Concrete_CG;
			this.Concrete_Density = vrec.Concrete_Density;
			this.Granular_CG = vrec.Granular_CG;
			this.Granular_M = vrec.Granular_M;
			this.Granular_V = vrec.Granular_V;
			this.IsSRW = vrec.IsSRW;
			this.HollowUnit = vrec.HollowUnit;
			this.DesignedByUnitMass = vrec.DesignedByUnitMass;
			this.BlockModel = vrec.BlockModel;

			this.Vendor = vrec.Vendor;
		}

		/// <summary>
		/// Fills the course-level fields from a single block and sets Length to its Depth_M. Blocks
		/// itself is not touched.
		/// </summary>
		public void CopyBlock( BlockRec vrec)
		{
			this.BlockName = vrec.BlockName;
			this.LongName = vrec.LongName;
			this.MetricName = vrec.MetricName;
			this.DrawingName = vrec.DrawingName;
			this.LayerName = vrec.LayerName;
			this.Height_M = vrec.Height_M;
			this.Density_M = vrec.Density_M;
			this.Depth_M = vrec.Depth_M;
			this.Length = vrec.Depth_M;
			this.BlockOrigin = vrec.BlockOrigin;
			this.Concrete_Vol = vrec.Concrete_Vol;
			this.Concrete_CG = vrec.Concrete_CG;
			this.Concrete_Density = vrec.Concrete_Density;
			this.CenterOfGravity_M = vrec.CenterOfGravity_M;
			this.Slope = vrec.Slope;
			this.Intercept_M = vrec.Intercept_M;
			this.StoneSlope = vrec.StoneSlope;
			this.StoneIntercept_M = vrec.StoneIntercept_M;
			this.Granular_CG = vrec.Granular_CG;
			this.Granular_M = vrec.Granular_M;
			this.Granular_V = vrec.Granular_V;
			this.IsSRW = vrec.IsSRW;
			this.HollowUnit = vrec.HollowUnit;
			this.DesignedByUnitMass = vrec.DesignedByUnitMass;
			this.Blktype = vrec.Blktype;
			this.BlockModel = vrec.BlockModel;
			this.Vendor = vrec.Vendor;
		}

		public Row( cSaveItems items)
		{
			LoadObjectData(items);
		}

		/// <summary>
		/// The base call reads the BlockRec fields first, and "Origin" then sets BlockOrigin again.
		/// "RowRecord" holds the block count, and each block sits under "RowRecord_0",
		/// "RowRecord_1" and so on. A missing count yields an empty list.
		/// </summary>
		public override void LoadObjectData( cSaveItems items)
		{
			if(items != null)
			{
				base.LoadObjectData(items);

				RowID = items.GetValue("RowID", 0);
				BlockOrigin = items.GetValue("Origin", new PointF(0.0f, 0.0f));
				Length = items.GetValue("Length", 0.00);
				Angle = items.GetValue("Angle", 0.00);

				Blocks = new List<BlockRec>();

				int count = items.GetValue("RowRecord", 0);

				for( long i = 0; i < count; i++)
				{
					string key = "RowRecord_" + i.ToString();

					BlockRec block =  new BlockRec(items.GetObjectItems(key));

					Blocks.Add(block);
				}
			}
		}

		/// <summary>
		/// Mirrors LoadObjectData: the count is written under "RowRecord" ahead of the numbered
		/// block entries. Blocks must be non-null.
		/// </summary>
		public override void SaveObjectData(cSaveItems items)
		{
			if(items != null)
			{
				base.SaveObjectData(items);

				items.AddValue("RowID", RowID);
				items.AddValue("Origin", BlockOrigin);

				items.AddValue("Length", Length);
				items.AddValue("Angle", Angle);

				items.AddValue("RowRecord", Blocks.Count);

				for( long i = 0; i < Blocks.Count; i++)
				{
					string key = "RowRecord_" + i.ToString();

					Blocks[(int)i].SaveObjectData(items.AddObject(key));
				}
			}
		}

		/// <summary>
		/// Makes a deep copy of the block list. Each source block is cloned through BlockRec.Copy
		/// into a fresh BlockRec, and an existing list is cleared and reused rather than replaced.
		/// </summary>
		public void Copy( Row source)
		{
			RowID = source.RowID;
			this.BlockName = source.BlockName;
			this.BlockOrigin = source.BlockOrigin;
			this.Length = source.Length;
			this.Angle	= source.Angle;
			this.Height_M = source.Height_M;
			this.Concrete_CG = source.Concrete_CG;
			this.Concrete_Vol = source.Concrete_Vol;
			this.Concrete_Density = source.Concrete_Density;
			this.Density_M = source.Density_M;
			this.CenterOfGravity_M = source.CenterOfGravity_M;
			this.Slope = source.Slope;
			this.Intercept_M = source.Intercept_M;
			this.StoneSlope = source.StoneSlope;
			this.StoneIntercept_M = source.StoneIntercept_M;
			this.Granular_M = source.Granular_M;
			this.Granular_V = source.Granular_V;
			this.Granular_CG = source.Granular_CG;
			this.IsSRW = source.IsSRW;
			this.HollowUnit = source.HollowUnit;
			this.DesignedByUnitMass = source.DesignedByUnitMass;
			this.BlockModel = source.BlockModel;

			if(this.Blocks == null)
				Blocks = new List<BlockRec>();
			else
				this.Blocks.Clear();

			for( int i = 0; i < source.Blocks.Count; i++)
			{
				BlockRec b = new BlockRec();
				b.Copy(source.Blocks[i]);
				this.Blocks.Add(b);
			}

			this.Vendor = source.Vendor;

			// A source without a vendor gets the entry of GlobalVar.AllVendors at the index
			// Routines.FindVendor returns for GlobalVar.BlockVendor's company name.
			if(this.Vendor == null)
				this.Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
		}

		public void CopyOldFiles( Row source)
		{
			RowID = source.RowID;
			this.BlockOrigin = source.BlockOrigin;
			this.Length = source.Length;
			this.Angle	= source.Angle;
			// The threshold is the float 0.2 widened to double, which is slightly above 0.2, so a
			// height of exactly 0.2 takes the else branch. source.Blocks must not be empty.
			if(source.Blocks[0].Height_M > (double)0.2f)
			{
				this.Height_M = source.Height_M;
				this.Density_M = source.Density_M;
				this.Concrete_CG = source.Concrete_CG;
				this.Concrete_Vol = source.Concrete_Vol;
				this.CenterOfGravity_M = source.CenterOfGravity_M;
				this.Slope = source.Slope;
				this.Intercept_M = source.Intercept_M;
				this.StoneSlope = source.StoneSlope;
				this.StoneIntercept_M = source.StoneIntercept_M;
				this.Granular_V = source.Granular_V;
				this.Granular_CG = source.Granular_CG;
			}
			else
			{
				// CopyOldFiles takes this branch when the first source block is 0.2 or less in
				// height; the course values are then read from the catalogue entry of that block,
				// found in GlobalVar.AllBlocksAvailable by vendor and long name.
				int row = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, source.Blocks[0].LongName, GlobalVar.AllBlocksAvailable);

				this.Height_M = GlobalVar.AllBlocksAvailable[row].Height_M;
				this.Density_M = GlobalVar.AllBlocksAvailable[row].Density_M;
				this.Concrete_CG = GlobalVar.AllBlocksAvailable[row].Concrete_CG;
				this.Concrete_Vol = GlobalVar.AllBlocksAvailable[row].Concrete_Vol;
				this.CenterOfGravity_M = GlobalVar.AllBlocksAvailable[row].CenterOfGravity_M;
				this.Slope = GlobalVar.AllBlocksAvailable[row].Slope;
				this.Intercept_M = GlobalVar.AllBlocksAvailable[row].Intercept_M;
				this.StoneSlope = GlobalVar.AllBlocksAvailable[row].StoneSlope;
				this.StoneIntercept_M = GlobalVar.AllBlocksAvailable[row].StoneIntercept_M;
				this.Granular_V = GlobalVar.AllBlocksAvailable[row].Granular_V;
				this.Granular_CG = GlobalVar.AllBlocksAvailable[row].Granular_CG;
			}

			if(this.Blocks == null)
				Blocks = new List<BlockRec>();
			else
				this.Blocks.Clear();

			// Each block is cloned and then moved to the source row's origin, so every block of
			// the copy starts at the same BlockOrigin.
			for( int i = 0; i < source.Blocks.Count; i++)
			{
				BlockRec block = new BlockRec();
				block.Copy(source.Blocks[i]);
				block.BlockOrigin = source.BlockOrigin;
				this.Blocks.Add(block);
			}
		}

	/// <summary>
	/// Copies by reference: this.Blocks[i] becomes the same instance as source.Blocks[i]. This row
	/// must already hold at least as many blocks as the source, or the exception is thrown before
	/// any element is replaced. Blocks beyond the source's count stay as they were.
	/// </summary>
	public void CopyRow( Row source)
		{
			RowID = source.RowID;
			string name = "";
			for( int i = 0; i < source.Blocks.Count; i++)
			{
				if( Blocks.Count < source.Blocks.Count)
				{
					throw new System.Exception("Block Counts do not match");  
				}
				this.Blocks[i] = source.Blocks[i];
				name += i != (source.Blocks.Count - 1) ? this.Blocks[i].BlockName + "-" : this.Blocks[i].BlockName;
			}

			this.BlockOrigin = source.BlockOrigin;
			this.Length = source.Length;
			this.Angle = source.Angle;

			this.Vendor = source.Vendor;
			// Course values are refreshed from the source's first block only when its height
			// exceeds 0.2 passed through Util.ft_mt. Otherwise this row keeps its current values.
			if(source.Blocks[0].Height_M > Util.ft_mt((double)0.2f))
			{
				this.Height_M = source.Blocks[0].Height_M;
				this.Density_M = source.Blocks[0].Density_M;
				this.Concrete_CG = source.Blocks[0].Concrete_CG;
				this.Concrete_Vol = source.Blocks[0].Concrete_Vol;
				this.CenterOfGravity_M = source.Blocks[0].CenterOfGravity_M;
				this.Slope = source.Blocks[0].Slope;
				this.Intercept_M = source.Blocks[0].Intercept_M ;
				this.StoneSlope = source.Blocks[0].StoneSlope;
				this.StoneIntercept_M = source.Blocks[0].StoneIntercept_M;
				this.ConcreteSlope = source.Blocks[0].ConcreteSlope;
				this.ConcreteIntercept_M = source.Blocks[0].ConcreteIntercept_M;
				this.Granular_V = source.Blocks[0].Granular_V;
				this.Granular_CG = source.Blocks[0].Granular_CG;
			}
		}

		/// <summary>
		/// Replaces the first block matching block1 with a copy of block2 at the old origin, and
		/// block2's own BlockOrigin is overwritten. A block with a non-null Blktype is matched by
		/// Blktype only, never by LongName. Every later block is then shifted to follow the new
		/// one.
		/// </summary>
		public void ReplaceBlock( BlockRec block1, BlockRec block2, PointF pty, Section section)
		{
			double length, granularV;
			// n starts past the last index, so no block moves until a match sets n. x carries the
			// end X of the block placed last.
			int n = Blocks.Count;
			float x = 0;
			bool boolean = false;
			for( int i = 0; i < Blocks.Count; i++)
			{
				if(Blocks[i].Blktype != null)
				{
					if( Blocks[i].Blktype == block1.Blktype && !boolean)
					{
						block2.BlockOrigin = Blocks[i].BlockOrigin;
						Blocks[i] = new BlockRec(block2);
						x = (float)(Blocks[i].BlockOrigin.X + Blocks[i].Depth_M);
						n = i;
						boolean =  true;
					}
				}
				else if( Blocks[i].LongName == block1.LongName && !boolean )
				{
					block2.BlockOrigin = Blocks[i].BlockOrigin;
					Blocks[i] = new BlockRec(block2);
					x = (float)(Blocks[i].BlockOrigin.X + Blocks[i].Depth_M);
					n = i;
					boolean = true;
				}
				if( n < i)				{

					// Each later block starts where the previous one ends in X, and its Y drops by
					// the previous depth times tan(Tilt). Example: depths 0.3, 0.3, 0.3 from X 0
					// with block 0 swapped for a 0.5 deep block give x 0.5, block 1 at X 0.5, x
					// 0.8, block 2 at X 0.8.
					Blocks[i].BlockOrigin = new PointF(x,(float) (Blocks[i - 1].BlockOrigin.Y -  Blocks[i - 1].Depth_M * Math.Tan(section.WallStructure.Geometry.Tilt)));
					
					x = (float)(Blocks[i].BlockOrigin.X + Blocks[i].Depth_M);
					
				}
			}
			// Length and Granular_V are rebuilt as sums of Depth_M and VoidArea_M, so the example
			// gives Length 1.1. These totals, and BlockName taking block2's name, happen even when
			// nothing matched.
			length = 0;
			granularV = 0;
			for( int i = 0; i < Blocks.Count; i++)
			{
				length += Blocks[i].Depth_M;
				granularV += Blocks[i].VoidArea_M;
			}
			this.Length = length;
			this.Granular_V = granularV;
			// With one block the CG is its Concrete_CG.X, and with more it is half of Length. An
			// empty list throws at Blocks[0].
			if( Blocks.Count  > 1)
				this.CenterOfGravity_M = Length / 2;
			 else
				this.CenterOfGravity_M = Blocks[0].Concrete_CG.X;
			this.BlockOrigin = Blocks[0].BlockOrigin;
			this.BlockName = block2.BlockName;
		}

		/// <summary>
		/// Replaces the first block matching trple with a copy of ultra, then appends a copy of
		/// dble through AddBlocks, which resets every origin from wall.WallRows[row]'s origin.
		/// Blocks[1] is then placed at the replaced block's end X, below pty.Y by Blocks[0].Depth_M
		/// times sin(Alpha − π/2).
		/// </summary>
		public void ReplaceBlock( int row, BlockRec trple, BlockRec ultra, BlockRec dble, 
			PointF pty, WallStructure vwall)
		{
			float x = 0;
			bool boolean = false;
			for( int i = 0; i < Blocks.Count; i++)
			{
				if(Blocks[i].Blktype != null)
				{
					if( Blocks[i].Blktype == trple.Blktype && !boolean)
					{
						ultra.BlockOrigin = Blocks[i].BlockOrigin;
						Blocks[i] = new BlockRec(ultra);
						x = (float)(Blocks[i].BlockOrigin.X + Blocks[i].Depth_M);
						// Setting i to Count ends the loop after the first replacement.
						i = Blocks.Count;
						boolean = true;
					}
				}
				else if( Blocks[i].LongName == trple.LongName && !boolean )
				{
					ultra.BlockOrigin = Blocks[i].BlockOrigin;
					Blocks[i] = new BlockRec(ultra);
					x = (float)(Blocks[i].BlockOrigin.X + Blocks[i].Depth_M);
					i = Blocks.Count;
					boolean = true;
				}
			}
			AddBlocks(row, dble, new PointF( (float)x, 
				(float)(pty.Y - this.Blocks[0].Depth_M * Math.Sin(vwall.Geometry.Alpha - (Math.PI / 2)) ) 
				) ,vwall);
			this.Blocks[1].BlockOrigin = new PointF(x,(float)(pty.Y - this.Blocks[0].Depth_M 
				* Math.Sin(vwall.Geometry.Alpha - (Math.PI/2))));
			double length = 0;
			for( int i = 0; i < Blocks.Count; i++)
			{
				length += Blocks[i].Depth_M;
			}
			this.Length = length;
			this.CenterOfGravity_M = Length / 2;
			this.BlockName = ultra.BlockName;
		}

		/// <summary>
		/// Replaces one block matching block1 with a copy of block2, then resets positions and
		/// totals for the whole course.
		/// </summary>
		public void ReplaceSubBlock( BlockRec block1, BlockRec block2, PointF pty, WallStructure wall)
		{
			double length, weight, prevLength;
			// When Routines.CheckName accepts the current vendor's company name for either test,
			// the search runs from the last block backward, so the last match is replaced.
			// Otherwise the first match is replaced.
			if(Routines.Routines.CheckName( GlobalVar.BlockVendor.CompanyName, 0, 4, "Edge") || 
				Routines.Routines.CheckName( GlobalVar.BlockVendor.CompanyName, 0, 12, "GravityStone"))
			{
				for( int i = this.Blocks.Count - 1; i >= 0 ; i--)
				{
					if(Blocks[i].Blktype != null)
					{
						if( Blocks[i].Blktype == block1.Blktype)
						{
							block2.BlockOrigin = Blocks[i].BlockOrigin;
							Blocks[i] = new BlockRec(block2);
							break;
						}
					}
					else if( Blocks[i].LongName == block1.LongName)
					{
						block2.BlockOrigin = Blocks[i].BlockOrigin;
						Blocks[i] = new BlockRec(block2);
						break;
					}
				}
			}
			else
			{
				for( int i = 0; i < Blocks.Count; i++)
				{
					if(Blocks[i].Blktype != null)
					{
						if( Blocks[i].Blktype == block1.Blktype)
						{
							block2.BlockOrigin = Blocks[i].BlockOrigin;
							Blocks[i] = new BlockRec(block2);
							break;
						}
					}
					else if( Blocks[i].LongName == block1.LongName)
					{
						block2.BlockOrigin = Blocks[i].BlockOrigin;
						Blocks[i] = new BlockRec(block2);
						break;
					}
				}
			}
			// Block 0 keeps its origin. Block i is set to Blocks[0].X plus the depths before it,
			// and to pty.Y minus that depth sum times sin(Tilt).
			length = 0;
			weight = 0;	
			prevLength = 0;
			for( int i = 0; i < Blocks.Count; i++)
			{
				weight += Blocks[i].Density_M * Blocks[i].Depth_M;
				length += Blocks[i].Depth_M;
				if( i > 0)
					if( i < Blocks.Count)
					Blocks[i].BlockOrigin = new PointF((float)(Blocks[0].BlockOrigin.X + prevLength), 
						(float)(pty.Y - prevLength * Math.Sin(wall.Geometry.Tilt)));
				prevLength = length;
			}
			// Density_M is the depth-weighted mean: depths 0.3 and 0.6 with densities 2000 and
			// 2300 give (600 + 1380) / 0.9 = 2200. An empty list gives 0/0, which is NaN.
			this.Density_M = weight / length;
			this.Length = length;
			this.CenterOfGravity_M = Length / 2;
		}

		public void ReplaceSubBlock( BlockRec vtrple, BlockRec vultra, BlockRec vdouble, PointF vorigin,
			WallStructure wallStructure)
		{
			// Acts only when vtrple's LongName is "Triple", swapping that block for vdouble. For
			// any other name the course is left as is.
			if( vtrple.LongName == "Triple")
			{
				this.ReplaceSubBlock( vtrple, vdouble, vorigin, wallStructure);
			}
			return;
		}

		/// <summary> This function is used to Add ultra and double blocks for the same row
		/// </summary>
		public void AddBlocks( BlockRec block1, BlockRec block2, 
			PointF pty, Section section)
		{
			// block1 and block2 are added as the given instances, not copies, and their
			// BlockOrigin is overwritten. block2 starts one block1 depth along the tilt: X grows
			// by Depth·cos(Tilt) and Y falls by Depth·sin(Tilt).
			block1.BlockOrigin = new PointF( (float)pty.X, pty.Y);
			Blocks.Add(block1);
			block2.BlockOrigin = new PointF((float)(block1.BlockOrigin.X + 
				block1.Depth_M * Math.Cos(section.WallStructure.Geometry.Tilt)),
				(float)(block1.BlockOrigin.Y - block1.Depth_M * Math.Sin(section.WallStructure.Geometry.Tilt)));
			Blocks.Add(block2);
			double length = 0;
			double weight = 0;
			for( int i = 0; i < Blocks.Count; i++)
			{
				length += Blocks[i].Depth_M;
				weight += Blocks[i].Density_M * Blocks[i].Depth_M;
			}
			// The totals cover every block in the course, not only the two just added.
			this.Density_M = weight / length;
			this.Length = length;
			this.CenterOfGravity_M = Length / 2;
		}

		/// <summary> This function is used to Add columns of different sizes in the same row
		/// </summary>
		public void AddBlocks(int row, BlockRec block1, PointF pty, WallStructure wall)
		{
			// Appends a copy of block1. The positions of all blocks are then rebuilt from
			// wall.WallRows[row]'s origin, not from pty.
			double prevLength = 0;
			for( int i = 0; i < wall.WallRows[row].Blocks.Count; i++)
				prevLength += wall.WallRows[row].Blocks[i].Depth_M;
			Blocks.Add(new BlockRec(block1));
			// An "F0" block is brought to the front by reversing the whole list, so any earlier
			// blocks also come out in reverse order.
			if(block1.Blktype == "F0")
			{
				List<BlockRec> temp = new List<BlockRec>(); 
				for( int i = Blocks.Count - 1; i >= 0 ; i--)
					temp.Add(Blocks[i]);
				this.Blocks = temp;
			}
			// Block 0 takes the row's origin. Block i sits at that X plus the depths of blocks 0
			// to i−1, and drops by that sum times tan(Tilt). Example: origin (1, 2), depths 0.3
			// and 0.5 and Tilt 0 put block 1 at (1.3, 2) and give Length 0.8.
			prevLength = 0;
			double length = 0;
			double weight = 0;
			for( int i = 0; i < Blocks.Count; i++)
			{
				length += Blocks[i].Depth_M;
				weight += Blocks[i].Density_M * Blocks[i].Depth_M;
				if( i == 0)
				{
					Blocks[0].BlockOrigin = new PointF( wall.WallRows[row].BlockOrigin.X,
						wall.WallRows[row].BlockOrigin.Y);
				}
				else
				{
					if( Blocks.Count > i - 1)
					{
						Blocks[i].BlockOrigin = new PointF((float)(wall.WallRows[row].BlockOrigin.X + prevLength), 
							(float)(Blocks[0].BlockOrigin.Y - prevLength * Math.Tan(wall.Geometry.Tilt)));
					}
				}
				prevLength = length;
			}
			this.Density_M = weight / length;
			this.Length = length;
			this.CenterOfGravity_M = Length / 2;
		}

		/// <summary>
		/// Appends the two given instances side by side at vpty's height, with no tilt. vblock2
		/// starts at vpty.X plus vblock1's depth.
		/// </summary>
		public void SubtractBlocks(BlockRec vblock1, BlockRec vblock2, PointF vpty)
		{
			vblock1.BlockOrigin = vpty;
			Blocks.Add(vblock1);
			float x = (float)(vpty.X + vblock1.Depth_M);
			vblock2.BlockOrigin = new PointF((float)x, (float)vpty.Y);
			Blocks.Add(vblock2);
			// Length adds on to its existing value; Density_M is summed from zero over all blocks
			// in the course.
			this.Length += vblock1.Depth_M + vblock2.Depth_M;
			this.Density_M = 0;
			for( int i = 0; i < Blocks.Count; i++)
			{
				this.Density_M += Blocks[i].Density_M * Blocks[i].Depth_M;
			}
			// Dividing by the accumulated Length gives a depth-weighted mean only while Length
			// equals the sum of all block depths.
			this.Density_M /= Length;
			CenterOfGravity_M = Length / 2;
		}

		public void SubtractBlocks(int row, BlockRec ultra, WallStructure wallStructure, Section section)
		{
			// Drops the first block of wallStructure.WallRows[row] and hands its origin to the new
			// first block. Each later block starts at the previous block's end X and sits lower by
			// the previous depth times sin(Tilt) of section's wall. That row needs at least two
			// blocks beforehand, or indexing the new first block throws.
			PointF ptyOrigin = wallStructure.WallRows[row].Blocks[0].BlockOrigin;
			wallStructure.WallRows[row].Blocks.Remove(
								wallStructure.WallRows[row].Blocks[0]);
			wallStructure.WallRows[row].Blocks[0].BlockOrigin = ptyOrigin;
			if( wallStructure.WallRows[row].Blocks.Count > 1)
			{
				for( int i = 1; i < wallStructure.WallRows[row].Blocks.Count; i++)
				{
					wallStructure.WallRows[row].Blocks[i].BlockOrigin = 
						new PointF( (float)(wallStructure.WallRows[row].Blocks[i - 1].BlockOrigin.X + 
						wallStructure.WallRows[row].Blocks[i - 1].Depth_M),
						(float)(wallStructure.WallRows[row].Blocks[i - 1].BlockOrigin.Y - 
						wallStructure.WallRows[row].Blocks[i - 1].Depth_M * Math.Sin(
						section.WallStructure.Geometry.Tilt)));
				}
			}
			// The totals come from this row's own Blocks, so they reflect the removal only when
			// this object is wallStructure.WallRows[row].
			double length = 0;
			double weight = 0;
			for( int i = 0; i < Blocks.Count; i++)
			{
				weight += Blocks[i].Density_M * Blocks[i].Depth_M;
				length += Blocks[i].Depth_M;
			}
			this.Density_M = weight / length;
			this.Length = length;
			this.CenterOfGravity_M = Length / 2;
		}
	}
}
