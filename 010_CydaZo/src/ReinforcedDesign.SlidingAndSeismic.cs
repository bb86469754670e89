/*
 * Runs the per-layer and whole-wall stability checks for a reinforced wall section.
 * CalcSlidingRein walks the reinforcement layers from the bottom up and, for each layer, sets a
 * sliding factor of resisting over driving force; in new-calculation mode it lengthens layers
 * until each one passes. GetShear and GetBaseShear supply the face and base shear capacities.
 * CalcShear, CalcBending and CalcSeismicExt write wall-wide factors, and CalcStabilityOfTopOfWall
 * reruns the gravity chain for the part above the top layer. FinishLayout folds the per-layer
 * factors into wall-wide minima and pullout totals, and it must run after the layer values are
 * set.
 */
using System;
using System.Windows.Forms;

namespace CydaZo
{
  public partial class ReinforcedDesign : GravityDesign
  {
    /// <summary>
    /// Returns true when the smallest OFoS.SlidingRein over all layers, intermediate ones included
    /// at their value of 100, reaches IFoS.Sliding. With no layers the minimum stays 1000, so the
    /// check passes. Resisting force is friction on the layer's normal force, split by Rc: the Rc
    /// share is scaled by Cd and the rest is plain soil friction. Face shear is added for the top
    /// layer always, and for other layers unless ExcludeFaceShear is set.
    /// </summary>
    public virtual bool CalcSlidingRein()
    {
      // Holds the running minimum sliding factor, not a force.
      double baseShear;
      if (Section.WallStructure.Reinforcing.Count > 0)
      {
        // Pud stays zero unless the water branch runs, so with no water table the driving sum has
        // no water term.
        double Fresist, FDrive, Pud = 0;
        double PqCos;

        // Reactions are first taken at the base (Y = 0) using the bottom layer's length, before
        // the loop works through the individual layers.
        CalcReactions(0.0, Section.WallStructure.Reinforcing[Section.WallStructure.Reinforcing.Count - 1].Lngth);
        // Walks from the bottom layer (last index) up to the top layer (index 0).
        for (int i = Section.WallStructure.Reinforcing.Count - 1; i >= 0; i--)
        {
            if (Section.WallStructure.Reinforcing[i].Intermediate)
            {
              // Intermediate layers get a fixed factor of 100 and skip every force calculation.
              Section.WallStructure.Reinforcing[i].OFoS.SlidingRein = 100;
            }
            else
            {
              if (Section.WallStructure.CalcMode == TCalcMode.cmNewCalc)
              {
                // 9/23/03 - temporary fix to negative A, B in placereinforce
                // still can happen if external angle is negative
                if (Section.WallStructure.Reinforcing[i].Lngth < WallStructureRef.ResultData.FreinLength)
                  Section.WallStructure.Reinforcing[i].Lngth = WallStructureRef.ResultData.FreinLength;
              }
              // 1/23/04 - get normal in CalcReactions
              CalcReactions(Section.WallStructure.Reinforcing[i].ReinOrigin.Y, Section.WallStructure.Reinforcing[i].Lngth);
              double normal, Pa;
              normal = GetNormal(i);
              // Example: Rc 0.8, Cd 0.9, normal 1000, tan(Phi) 0.6 gives 0.8*1000*0.6*0.9 = 432
              // plus 0.2*1000*0.6 = 120, so 552 before shear. The shear term is capped by the base
              // shear.
              if (!(GlobalVar.Preferences.ExcludeFaceShear && i != 0))
                Fresist = Section.WallStructure.Reinforcing[i].Rc * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi) * Section.WallStructure.Reinforcing[i].Cd +
                          (1 - Section.WallStructure.Reinforcing[i].Rc) * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi) +
                          Math.Min(GetShear(i), GetBaseShear()); // shear added to friction so surcharge works
              else
                Fresist = Section.WallStructure.Reinforcing[i].Rc * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi) * Section.WallStructure.Reinforcing[i].Cd
                          + (1 - Section.WallStructure.Reinforcing[i].Rc) * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi);

              Fresist += Section.WallStructure.ExternalEP.FPwr;
              // With water behind the wall at or above elevation 0, the active thrust is the sum
              // of the three water-zone parts, and the water forces are added to the drive through
              // Pud.
              if (Section.WallStructure.Geometry.Water && Section.WallStructure.GeoPts.W_ElevBack.Y >= 0)
              {
                Pa = (Section.WallStructure.ExternalEP.FPaw1 + Section.WallStructure.ExternalEP.FPaw2
                  + Section.WallStructure.ExternalEP.FPaw3) * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                Pud = Section.WallStructure.ExternalEP.FPwd + Section.WallStructure.ExternalEP.FPwr;
              }
              else
                Pa = Section.WallStructure.ExternalEP.FPa * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              // Each thrust component is multiplied by cos(ResultAngle) to give its horizontal
              // part.
              PqCos = Section.WallStructure.ExternalEP.FPqLL * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              double Pq2Cos = Section.WallStructure.ExternalEP.FPqLL2 * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              double PqdCos = Section.WallStructure.ExternalEP.FPqDL * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              double Pqd2Cos = Section.WallStructure.ExternalEP.FPqDL2 * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              double PacCos = Section.WallStructure.ExternalEP.FPaC * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              double PqUniformCos = Section.WallStructure.ExternalEP.FPaSUniform * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              // FPaC is the only component subtracted. Every other component, and Pud, adds to the
              // drive.
              FDrive = Pa + PqCos + Pq2Cos + PqdCos + Pqd2Cos - PacCos + PqUniformCos + Pud;
              Section.WallStructure.Reinforcing[i].FRresisting = Fresist;
              Section.WallStructure.Reinforcing[i].OFoS.SlidingRein = Fresist / FDrive;
              // A negative ratio is replaced by 1000 so it can never govern the minimum.
              if (Section.WallStructure.Reinforcing[i].OFoS.SlidingRein < 0)
                Section.WallStructure.Reinforcing[i].OFoS.SlidingRein = 1000;
              // Automatic lengthening happens only when no fixed length is set, that is when
              // FixedLen <= 0.
              if (Routines.Routines.LTE(Section.WallStructure.Geometry.FixedLen, 0))
              {
                if (Section.WallStructure.CalcMode == TCalcMode.cmNewCalc && FDrive > 0)
                {
                  // Each pass grows this layer by Increment, lets LengthenReinforcing raise the
                  // other layers if needed, then recomputes reactions and forces at the new
                  // length. Unlike the first estimate, the shear term here is GetShear alone and
                  // FPwr is not added.
                  while (Fresist / FDrive < Section.WallStructure.IFoS.Sliding)
                  {
                    Section.WallStructure.Reinforcing[i].Lngth += WallStructureRef.Geometry.Increment;
                    LengthenReinforcing(i, Section.WallStructure.Geometry.Increment);
                    // Example: Ht 3.0 stops the search once a layer passes 12.0; the method then
                    // returns false, and the lengths already added stay in place.
                    if (Section.WallStructure.Reinforcing[i].Lngth > 4 * Section.WallStructure.Geometry.Ht)
                    {
                      MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                      return false;
                    }
                    CalcReactions(Section.WallStructure.Reinforcing[i].ReinOrigin.Y, Section.WallStructure.Reinforcing[i].Lngth);
                    normal = GetNormal(i);
                    if (!(GlobalVar.Preferences.ExcludeFaceShear && i != 0))
                      Fresist = Section.WallStructure.Reinforcing[i].Rc * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi) * Section.WallStructure.Reinforcing[i].Cd +
                                (1 - Section.WallStructure.Reinforcing[i].Rc) * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi) +
                                GetShear(i);
                    else
                      Fresist = Section.WallStructure.Reinforcing[i].Rc * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi) * Section.WallStructure.Reinforcing[i].Cd
                                + (1 - Section.WallStructure.Reinforcing[i].Rc) * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi);

                    if (Section.WallStructure.Geometry.Water && Section.WallStructure.GeoPts.W_ElevBack.Y >= 0)
                    {
                      Pa = (Section.WallStructure.ExternalEP.FPaw1 + Section.WallStructure.ExternalEP.FPaw2
                        + Section.WallStructure.ExternalEP.FPaw3) * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                      Pud = Section.WallStructure.ExternalEP.FPwd + Section.WallStructure.ExternalEP.FPwr;
                    }
                    else
                      Pa = Section.WallStructure.ExternalEP.FPa * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                    PqCos = Section.WallStructure.ExternalEP.FPqLL * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                    Pq2Cos = Section.WallStructure.ExternalEP.FPqLL2 * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                    PqdCos = Section.WallStructure.ExternalEP.FPqDL * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                    Pqd2Cos = Section.WallStructure.ExternalEP.FPqDL2 * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                    PacCos = Section.WallStructure.ExternalEP.FPaC * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                    PqUniformCos = Section.WallStructure.ExternalEP.FPaSUniform * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                    FDrive = Pa + PqCos + Pq2Cos + PqdCos + Pqd2Cos - PacCos + PqUniformCos + Pud;
                  }
                }
              }
              // continuity check
              normal = GetNormal(i);
              // Final pass at the settled length, using the reactions last computed for this
              // layer; its per-component results are stored on the layer.
              Fresist = Section.WallStructure.Reinforcing[i].Rc * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi) * Section.WallStructure.Reinforcing[i].Cd;
              Fresist = Fresist + (1 - Section.WallStructure.Reinforcing[i].Rc) * normal * Math.Tan(Section.WallStructure.InternalSoil.Phi);

              if (!(GlobalVar.Preferences.ExcludeFaceShear && i != 0))
                Fresist += GetShear(i);
              if (Section.WallStructure.Geometry.Water && Section.WallStructure.GeoPts.W_ElevBack.Y >= 0)
              {
                Pa = (Section.WallStructure.ExternalEP.FPaw1 + Section.WallStructure.ExternalEP.FPaw2
                  + Section.WallStructure.ExternalEP.FPaw3) * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                Pud = Section.WallStructure.ExternalEP.FPwd + Section.WallStructure.ExternalEP.FPwr;
              }
              else
                Pa = Section.WallStructure.ExternalEP.FPa * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              PqCos = Section.WallStructure.ExternalEP.FPqLL * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              Pq2Cos = Section.WallStructure.ExternalEP.FPqLL2 * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              PqdCos = Section.WallStructure.ExternalEP.FPqDL * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              Pqd2Cos = Section.WallStructure.ExternalEP.FPqDL2 * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              PacCos = Section.WallStructure.ExternalEP.FPaC * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              PqUniformCos = Section.WallStructure.ExternalEP.FPaSUniform * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
              FDrive = Pa + PqCos + Pq2Cos + PqdCos + Pqd2Cos - PacCos + PqUniformCos + Pud;
              // The horizontal components are kept per layer for the summary results.
              Section.WallStructure.Reinforcing[i].PaExt = Pa;
              Section.WallStructure.Reinforcing[i].PqExt = PqCos;
              Section.WallStructure.Reinforcing[i].Pq2Ext = Pq2Cos;
              Section.WallStructure.Reinforcing[i].PqdExt = PqdCos;
              Section.WallStructure.Reinforcing[i].Pqd2Ext = Pqd2Cos;
              Section.WallStructure.Reinforcing[i].PacExt = PacCos;
              Section.WallStructure.Reinforcing[i].PqUniformExt = PqUniformCos;
              Section.WallStructure.Reinforcing[i].FDriving = FDrive;
              // FaceShear holds the uncapped GetShear value. The line below adds min(shear, base
              // shear) minus FaceShear, so the net face term is the capped value. Example: shear
              // 500 and base shear 400 add 500, then 400 - 500, for a net of 400.
              Section.WallStructure.Reinforcing[i].FaceShear = GetShear(i);
              Section.WallStructure.Reinforcing[i].NormalSliding = normal;
              Section.WallStructure.Reinforcing[i].DepthExternal = WallStructureRef.ExternalEP.DepthExternal; // for creating summary results
              if (!(GlobalVar.Preferences.ExcludeFaceShear && i != 0))
                Fresist += Math.Min(GetShear(i), GetBaseShear()) - Section.WallStructure.Reinforcing[i].FaceShear;
              Section.WallStructure.Reinforcing[i].FRresisting = Fresist;
              Section.WallStructure.Reinforcing[i].OFoS.SlidingRein = Fresist / FDrive;
              if (Section.WallStructure.Reinforcing[i].OFoS.SlidingRein < 0)
                Section.WallStructure.Reinforcing[i].OFoS.SlidingRein = 1000;

              // The seismic factor adds only the horizontal part of FPae to the drive; the
              // resisting force is unchanged.
              if (Section.WallStructure.Seismic.SeismicOn)
              {
                FDrive += Section.WallStructure.ExternalEP.FPae * Math.Cos(Section.WallStructure.ExternalEP.ResultAngle);
                Section.WallStructure.Reinforcing[i].SeisOFoS.SlidingRein = Fresist / FDrive;
                if (Section.WallStructure.Reinforcing[i].SeisOFoS.SlidingRein < 0)
                  Section.WallStructure.Reinforcing[i].SeisOFoS.SlidingRein = 1000;
              }
            } //!intermediate
        }
      }
      // Takes the minimum factor over every layer; starting at 1000 means values above 1000 never
      // become the result.
      baseShear = 1000;
      foreach (Reinforcing rein in Section.WallStructure.Reinforcing)
      {
        if (rein.OFoS.SlidingRein < baseShear)
          baseShear = rein.OFoS.SlidingRein;
      }
      return baseShear >= Section.WallStructure.IFoS.Sliding;
    }

    /// <summary>
    /// Returns the face shear capacity as a straight line in normal force:
    /// (Vert[0]+Vert[1])*tan(Slope) + Intercept_M. Example: a normal of 2000, tan(Slope) 0.5 and an
    /// intercept of 300 give 1300. It returns -1 when the layer has no ShearRec.
    /// </summary>
    public virtual double GetShear(int i)
    {
      double x;
      if (Section.WallStructure.Reinforcing[i].ShearRec == null) return -1;
      // Once Vert[1] exceeds MaxNormal_M, the capacity is held at its value at MaxNormal_M; the
      // first term is multiplied by tan(0) and so adds nothing.
      if (WallStructureRef.ResultData.Vert[1] > Section.WallStructure.Reinforcing[i].ShearRec.MaxNormal_M)
      {
        x = (WallStructureRef.ResultData.Vert[0] + WallStructureRef.ResultData.Vert[1]) * Math.Tan(0) +
          (Section.WallStructure.Reinforcing[i].ShearRec.MaxNormal_M * Math.Tan(Section.WallStructure.Reinforcing[i].ShearRec.Slope) +
          Section.WallStructure.Reinforcing[i].ShearRec.Intercept_M);
      }
      else
      {
        x = (WallStructureRef.ResultData.Vert[0] + WallStructureRef.ResultData.Vert[1]) * Math.Tan(Section.WallStructure.Reinforcing[i].ShearRec.Slope)
            + Section.WallStructure.Reinforcing[i].ShearRec.Intercept_M;
      }
      // A result within 0.001 of zero shows a message and returns -1, unless ReturnValueBaskets is
      // true.
      if (Routines.Routines.ReturnValueBaskets() || !(Math.Abs(x) < 0.001)) return x;
      else
      {
        MessageBox.Show("error in shear");
        return -1;
      }
    }

    /// <summary>
    /// Also writes InteractionCoef from the third tuple item and ResultData.BaseShear, so calling
    /// it changes state. It uses the stone intercept of the last wall row.
    /// </summary>
    public virtual double GetBaseShear()
    {
      Tuple<double, double, double> output = Routines.Routines.GetLevelingPadInteractionCoefficient(WallStructureRef);
      double baseShear;
      WallStructureRef.LevelingPadSoil.InteractionCoef = output.Item3;
      int j = WallStructureRef.WallRows.Count - 1;
      if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
      {
        // For a gravel pad: normal * InteractionCoef * tan(Phi) + intercept. Any other pad uses a
        // flat 0.6 times the normal, so a normal of 1000 gives 600.
        baseShear = (WallStructureRef.ResultData.Vert[0] + WallStructureRef.ResultData.Vert[1]) * WallStructureRef.LevelingPadSoil.InteractionCoef * Math.Tan(WallStructureRef.LevelingPadSoil.Phi) +
          WallStructureRef.WallRows[j].StoneIntercept_M;
      }
      else
      {
        baseShear = (WallStructureRef.ResultData.Vert[0] + WallStructureRef.ResultData.Vert[1]) * 0.6;
      }

      // A non-positive result stores 0 as BaseShear and returns -1 after the message.
      if (baseShear <= 0)
      {
        MessageBox.Show("error in base shear, check the friction angle");
        WallStructureRef.ResultData.BaseShear = 0;
        return -1;
      }
      else
      {
        WallStructureRef.ResultData.BaseShear = baseShear;
        return baseShear;
      }
    }

    /// <summary>
    /// Sets OFoS.Shear to the smallest ratio of face shear to PS = Tmax/VertSection *
    /// cos(ResultAngle)/2. Example: Tmax 10, VertSection 0.5 and cos 1 give PS 10, so a shear of 15
    /// gives 1.5.
    /// </summary>
    public void CalcShear()
    {
      double PS = 0;
      double Shear;
      for (int i = 0; i < Section.WallStructure.Reinforcing.Count; i++)
      {
        Shear = GetShear(i);
        // Layer 0 always overwrites OFoS.Shear, which resets the minimum. Its VertSection is
        // divided by without the guard used for lower layers.
        if (i == 0)
        {
          PS = Section.WallStructure.Reinforcing[i].Tmax / Section.WallStructure.Reinforcing[i].VertSection *
            Math.Cos(Section.WallStructure.ExternalEP.ResultAngle) / 2.0;
        }
        else
        {
          if (Section.WallStructure.Reinforcing[i].VertSection > 0)
          {
            PS = Section.WallStructure.Reinforcing[i].Tmax / Section.WallStructure.Reinforcing[i].VertSection *
             Math.Cos(Section.WallStructure.ExternalEP.ResultAngle) / 2.0;
          }
          else
          {
            // Lower layers with no vertical section get PS = -1.
            PS = -1;
          }

        }
        if (i == 0 || Shear / PS < Section.WallStructure.OFoS.Shear)
          Section.WallStructure.OFoS.Shear = Shear / PS;
      }
    }

    public double GetResistForce(int index, double verticalDepth)
    {
      // Weight of block over the given vertical depth: density * depth * block depth.
      return Routines.Routines.GetBlockDensity() * verticalDepth * Routines.Routines.GetBlockDepth();
    }

    /// <summary>
    /// Sets OFoS.Bending to the smallest ratio of resisting moment to driving moment. Only the top
    /// layer and non-intermediate layers above grade take part. bendingSet makes the first layer
    /// that takes part overwrite any earlier value.
    /// </summary>
    public virtual void CalcBending()
    {
      double Tr;
      double MomentArm = 0;
      bool bendingSet = false;

      for (int i = 0; i < Section.WallStructure.Reinforcing.Count; i++)
      {
        if (!Section.WallStructure.Reinforcing[i].Intermediate) 
        {
          double VertSectionVerticalOffset = 0;
          double ResistForce = 0;

          // Special case for the top layout row.
          if (i == 0)
          {
            // At the top layer, Pa acts as a triangle at a third of the block depth and Pas+Pasd
            // act as a uniform load at half of it.
            MomentArm = Section.WallStructure.Reinforcing[i].Pa * Routines.Routines.GetBlockDepth() / 3.0 +
              (Section.WallStructure.Reinforcing[i].Pas + Section.WallStructure.Reinforcing[i].Pasd) * Routines.Routines.GetBlockDepth() / 2.0;

            ResistForce = GetResistForce(i, Routines.Routines.GetBlockDepth());
            // Block weight times a lever of half the block depth, plus the offset from
            // tan(Batter+Tilt) over half the depth.
            VertSectionVerticalOffset = ResistForce * (Routines.Routines.GetBlockDepth() / 2.0 + Routines.Routines.GetBlockDepth() / 2.0 * Math.Tan(Section.WallStructure.Geometry.Batter + Section.WallStructure.Geometry.Tilt));
          }
          else
          {
            if (Section.WallStructure.Reinforcing[i].ReinOrigin.Y > 0) // check above grade
            {
              if (Section.WallStructure.Reinforcing[i].VertSection <= 0)
              {
                // Layers above grade need a positive vertical section, because Tmax/VertSection is
                // the face pressure used below.
                throw new Exception("error in vertical section");
              }
              if (Section.WallStructure.Reinforcing.Count > 1)
              {
                // Tr is the mean of the pressures Tmax/VertSection at the layer above and at this
                // layer.
                Tr = (Section.WallStructure.Reinforcing[i - 1].Tmax / Section.WallStructure.Reinforcing[i - 1].VertSection + 
                  Section.WallStructure.Reinforcing[i].Tmax / Section.WallStructure.Reinforcing[i].VertSection) / 2;
              }
              else // one reinforcing layout row
              {
                // Get average between 0 and Tmax/VertSection
                Tr = Section.WallStructure.Reinforcing[i].Tmax / Section.WallStructure.Reinforcing[i].VertSection / 2.0;
              }

              // Half the vertical spacing to the layer above. Example: Y values of 2.0 and 1.4
              // give 0.3.
              double SectionMomentArmAvg = (Section.WallStructure.Reinforcing[i - 1].ReinOrigin.Y - Section.WallStructure.Reinforcing[i].ReinOrigin.Y) / 2f;
              // A uniform part Tr*a²/2 plus a triangular part (p - Tr)/2 * a/3. Example: Tr 8, p
              // 10 and a 0.3 give 0.36 + 0.1 = 0.46.
              double Pl_Section = Tr * SectionMomentArmAvg * SectionMomentArmAvg / 2;
              double Pth_Section = (Section.WallStructure.Reinforcing[i].Tmax / Section.WallStructure.Reinforcing[i].VertSection - Tr) / 2 * SectionMomentArmAvg / 3;
              double Pv_Section = Pl_Section + Pth_Section;
              MomentArm = Pv_Section;

              ResistForce = GetResistForce(i, Routines.Routines.GetBlockDepth() - SectionMomentArmAvg);
              // Three resisting terms: block weight over the reduced depth at two thirds of the
              // block depth, the weight of half the section with its batter lever, and the
              // vertical part of the reinforcement pressure through sin of the internal result
              // angle.
              VertSectionVerticalOffset = ResistForce * 2.0 / 3.0 * Routines.Routines.GetBlockDepth() + Section.WallStructure.Reinforcing[i].VertSection / 2 * Routines.Routines.GetBlockDensity() * Routines.Routines.GetBlockDepth() *
                  (Routines.Routines.GetBlockDepth() / 2.0 + Section.WallStructure.Reinforcing[i].VertSection / 2.0 * Math.Tan(Section.WallStructure.Geometry.Batter + Section.WallStructure.Geometry.Tilt)) +
                  Section.WallStructure.Reinforcing[i].Tmax / Section.WallStructure.Reinforcing[i].VertSection * Math.Sin(Section.WallStructure.InternalEP.ResultAngle) * Routines.Routines.GetBlockDepth();
            }
          }

          if (i == 0 || Section.WallStructure.Reinforcing[i].ReinOrigin.Y > 0)
          {
            double bending;
            if (MomentArm > 0)
            {
              bending = VertSectionVerticalOffset / MomentArm;
            }
            else
            {
              // A driving moment of zero or less records -1.
              bending = -1;
            }
            if (!bendingSet || bending < Section.WallStructure.OFoS.Bending)
              Section.WallStructure.OFoS.Bending = bending;
            bendingSet = true;
          }
        }
      }
    }

    public virtual void CalcSeismicExt()
    {
      // Seismic sliding uses the smaller friction angle of the foundation soil and the internal
      // soil. It reads the force sums in ResultData, which SetSeismicSlidingLength refreshes
      // through SumForces just before calling this method.
      if (Section.WallStructure.FoundationSoil.Phi < Section.WallStructure.InternalSoil.Phi)
        Section.WallStructure.seisOFoS.Sliding = WallStructureRef.ResultData.SumForcesReS * Math.Tan(Section.WallStructure.FoundationSoil.Phi) / WallStructureRef.ResultData.SumForcesDrS;
      else
        Section.WallStructure.seisOFoS.Sliding = WallStructureRef.ResultData.SumForcesReS * Math.Tan(Section.WallStructure.InternalSoil.Phi) / WallStructureRef.ResultData.SumForcesDrS;
      Section.WallStructure.seisOFoS.Overturning = Math.Abs(WallStructureRef.ResultData.SumMomReS / WallStructureRef.ResultData.SumMomDrS);
    }

    /// <summary>
    /// A flat slope (|angle| &lt; 0.001 rad) returns DesignHt. A slope shorter than half DesignHt
    /// adds its full rise over the run from SlopeToe to SlopeOff.
    /// </summary>
    public virtual double GetMechanicalHt()
    {
      if (Math.Abs(Section.WallStructure.Geometry.SlopeAngle) < 0.001)
      {
        return Section.WallStructure.Geometry.DesignHt;
      }
      else
      {
        if (Section.WallStructure.Geometry.SlopeLength < 0.5 * Section.WallStructure.Geometry.DesignHt)
          return Section.WallStructure.Geometry.DesignHt + (Section.WallStructure.GeoPts.SlopeOff.X - Section.WallStructure.GeoPts.SlopeToe.X) * Math.Tan(Section.WallStructure.Geometry.SlopeAngle);
        else
          return Section.WallStructure.Geometry.DesignHt + (Math.Tan(Section.WallStructure.Geometry.SlopeAngle) * 0.5 * Section.WallStructure.Geometry.DesignHt - Section.WallStructure.GeoPts.SlopeToe.X *
              Math.Tan(Section.WallStructure.Geometry.SlopeAngle)) / (1 - 0.5 * Math.Tan(Section.WallStructure.Geometry.SlopeAngle));
      }
    }

    public virtual void CalcSeismicInt()
    {
      double FwTH = 0.5 * Section.WallStructure.InternalSoil.Gamma * Math.Pow(Section.WallStructure.Geometry.DesignHt, 2) * Section.WallStructure.InternalEP.FD_Kae;
    }

    public virtual void CalcSeismicTension()
    {
    }

    /// <summary>
    /// Raises the reinforcement length by Increment until seismic sliding reaches 75% of its
    /// required factor (1.125 for a required 1.5). Each pass reruns the force chain at DesignHt.
    /// The passing length is written back, and that ends the loop. If the factor already passes on
    /// entry, nothing is recalculated.
    /// </summary>
    public virtual void SetSeismicSlidingLength()
    {

      double FreinLength = WallStructureRef.ResultData.FreinLength;
      while (Section.WallStructure.seisOFoS.Sliding < 0.75 * Section.WallStructure.seisIFoS.Sliding)
      {
        CalcReactions(Section.WallStructure.Geometry.DesignHt, FreinLength);
        CalcWeights();
        CalcVerticals();
        CalcHorizontals();
        CalcLengths();
        CalcLengthsCenter();
        SumForces();
        CalcSeismicExt();
        if (Section.WallStructure.seisOFoS.Sliding < 0.75 * Section.WallStructure.seisIFoS.Sliding)
        {
          FreinLength = FreinLength + Section.WallStructure.Geometry.Increment;
        }
        else
        {
          WallStructureRef.ResultData.FreinLength = FreinLength;
        }
      }
    }

    /// <summary>
    /// Does nothing unless MakeGridsEqualLength is set. When it is set, the shared FreinLength
    /// grows and every shorter layer is pulled up to it. The caller has already lengthened the
    /// current layer.
    /// </summary>
    public virtual void LengthenReinforcing(int i, double increment)
    {
      if (GlobalVar.Preferences.MakeGridsEqualLength)
      {
        WallStructureRef.ResultData.FreinLength += increment;
        foreach (Reinforcing r in WallStructureRef.Reinforcing)
          if (r.Lngth < WallStructureRef.ResultData.FreinLength)
            r.Lngth = WallStructureRef.ResultData.FreinLength;
      }
    }

    /// <summary>
    /// Checks the part of the wall above the top layer as a gravity wall. Example: Ht 3.0 with the
    /// top layer at Y 2.4 checks a height of 0.6. The returned value is the CalcOverturning result.
    /// </summary>
    public virtual bool CalcStabilityOfTopOfWall()
    {
      bool orgGravity = GlobalVar.Gravity;
      GlobalVar.Gravity = true;
      double newHt = Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[0].ReinOrigin.Y;
      double orgDesignHt = Section.WallStructure.Geometry.DesignHt;
      Section.WallStructure.Geometry.DesignHt = newHt;
      // Temporarily change design Ht and recalculate er forces... will revert back
      CalcGeometry(newHt);
      CalcEarthForces(WallStructureRef);
      CalcWeights();
      CalcVerticals();
      CalcHorizontals();
      CalcCenterOfMassBlock();
      CalcCenterOfMassSoil2();
      CalcCenterOfMassSoil0();
      CalcLengths();
      CalcLengthsCenter();
      CalcMoments();
      CalcMomentsCenter();
      SumForces();
      SumMoments();
      SumMomentsCenter();
      bool sufficicentResults = CalcOverturning();
      CalcEccentricity();
      // revert
      GlobalVar.Gravity = orgGravity;
      Section.WallStructure.Geometry.DesignHt = orgDesignHt;
      return sufficicentResults;
    }

    /// <summary>
    /// Resets the wall-wide minima to 1000 and the totals to 0, creating the factor objects first
    /// if they are absent. It then folds every non-intermediate layer into minimum sliding, seismic
    /// sliding, pullout (Pullout/Tmax_po), seismic pullout (SPullout/(Srs_po+Srt_po)) and
    /// connection (Conn/Tmax_cn) factors.
    /// </summary>
    public override void FinishLayout()
    {
      if (WallStructureRef.OFoS == null) WallStructureRef.OFoS = new FactorsOfSafety(false);
      if (WallStructureRef.seisOFoS == null) WallStructureRef.seisOFoS = new FactorsOfSafety(true);
      WallStructureRef.OFoS.SlidingRein = 1000;
      WallStructureRef.OFoS.ConnPeak = 1000;
      WallStructureRef.seisOFoS.SlidingRein = 1000;
      WallStructureRef.OFoS.Pullout = 1000;
      WallStructureRef.seisOFoS.SPullout = 1000;
      WallStructureRef.TotalPullout = 0;
      WallStructureRef.TotalPulloutS = 0;
      bool blockShearAdded = false;
      for (int i = 0; i < WallStructureRef.Reinforcing.Count; i++)
      {
        if (WallStructureRef.Reinforcing[i].OFoS.SlidingRein < WallStructureRef.OFoS.SlidingRein && !WallStructureRef.Reinforcing[i].Intermediate)
          WallStructureRef.OFoS.SlidingRein = WallStructureRef.Reinforcing[i].OFoS.SlidingRein;
        // Seismic sliding counts only when seismic is on and the layer has a SeisOFoS object.
        if (WallStructureRef.Seismic.SeismicOn)
          if (WallStructureRef.Reinforcing[i].SeisOFoS != null)
            if (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein < WallStructureRef.seisOFoS.SlidingRein && !WallStructureRef.Reinforcing[i].Intermediate)
            {
              WallStructureRef.seisOFoS.SlidingRein = WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein;
            }
        if (!WallStructureRef.Reinforcing[i].Intermediate)
        {
          if (WallStructureRef.Reinforcing[i].Pullout / WallStructureRef.Reinforcing[i].Tmax_po < WallStructureRef.OFoS.Pullout)
          {
            WallStructureRef.OFoS.Pullout = WallStructureRef.Reinforcing[i].Pullout / WallStructureRef.Reinforcing[i].Tmax_po;
          }
          if (WallStructureRef.Reinforcing[i].SPullout / (WallStructureRef.Reinforcing[i].Srs_po + WallStructureRef.Reinforcing[i].Srt_po) < WallStructureRef.seisOFoS.SPullout)
          {
            WallStructureRef.seisOFoS.SPullout = WallStructureRef.Reinforcing[i].SPullout / (WallStructureRef.Reinforcing[i].Srs_po + WallStructureRef.Reinforcing[i].Srt_po);
          }
          WallStructureRef.TotalPullout = WallStructureRef.TotalPullout + WallStructureRef.Reinforcing[i].Pullout;
          // Base shear is added to each pullout total at most once, at the first non-intermediate
          // layer. Example: pullouts of 20 and 30 with a base shear of 10 total 60.
          if (GlobalVar.Preferences.BlockShearInTotalPullout && !blockShearAdded) WallStructureRef.TotalPullout += WallStructureRef.GetBaseShear(WallStructureRef.ResultData.Vert[1]);
          WallStructureRef.TotalPulloutS += WallStructureRef.Reinforcing[i].SPullout;
          if (GlobalVar.Preferences.BlockShearInTotalPullout && !blockShearAdded) WallStructureRef.TotalPulloutS += WallStructureRef.GetBaseShear(WallStructureRef.ResultData.Vert[1]);
          blockShearAdded = true;
          double connPeak = WallStructureRef.Reinforcing[i].Conn / WallStructureRef.Reinforcing[i].Tmax_cn;
          if (connPeak < WallStructureRef.OFoS.ConnPeak)
            WallStructureRef.OFoS.ConnPeak = connPeak;
        }
      }
    }
  }
}
