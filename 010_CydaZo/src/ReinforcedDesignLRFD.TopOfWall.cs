namespace CydaZo
{
    /// <summary>
    /// Reinforced Design LRFD Class
    /// </summary>
    public partial class ReinforcedDesignLRFD : ReinforcedDesign
    {
        /// <summary>
        /// Calculate The Stability Of The Top Part Of Wall
        /// </summary>
        /// <returns>Bool</returns>
        public override bool CalcStabilityOfTopOfWall()
        {
            // ==============================================
            // saving global variable for gravity

            bool saveGravity = GlobalVar.Gravity;
            // Gravity is forced on for the top-of-wall check and must be set back from saveGravity
            // before returning, since it is shared global state read by the force and weight
            // routines.
            GlobalVar.Gravity = true;

            // ==============================================
            // calculate geometry with the new design height

            double newDesignHt = WallStructureRef.Geometry.Ht - WallStructureRef.Reinforcing[0].ReinOrigin.Y;
            // The original design height is kept so it can be restored after the check. An
            // exception thrown before the restore leaves the reduced height in place.
            double saveDesignHt = WallStructureRef.Geometry.DesignHt;
            WallStructureRef.Geometry.DesignHt = newDesignHt;

            // Geometry has to be rebuilt first because every later force, weight, length and
            // moment reads the reduced design height.
            CalcGeometry(newDesignHt);  // depends on the Design Height

            // ==============================================

            //new top driving forces are needed for these coef
            //calculate driving coefficients (coef due to external applied forces)
            CalcEarthForces(WallStructureRef);

            //Calculate the weight of each component of the mechanically stabilized earth segemnt 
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
            // The pass or fail result comes from overturning alone. Eccentricity is computed after
            // it and does not change the returned value.
            bool isDesignPassed = CalcOverturning();

            CalcEccentricity();

            // ==============================================
            //reseting global variable and Design Height

            GlobalVar.Gravity = saveGravity;
            WallStructureRef.Geometry.DesignHt = saveDesignHt;

            // ==============================================

            return isDesignPassed;
        }
    }
}
