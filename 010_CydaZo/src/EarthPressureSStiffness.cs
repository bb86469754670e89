/*
 * Computes lateral earth-pressure coefficients for a wall by extending the AASHTO earth-pressure
 * class, and holds the parameters of a stiffness-based pressure method. CalcKa works from the
 * friction angle FPhi and the wall batter. CalcKavh assumes a vertical back and level backfill,
 * with wall friction FDelta. CalcKabh scales the stored FKa by the cosine of the batter. Pa, Href
 * and Ch each return one of two constants, chosen by Util.EngUnits.
 */
using System;
using System.Collections.Generic;

namespace CydaZo
{
    public class EarthPressureSStiffness : EarthPressureAASHTO
    {
        public List<double> Slocal;
        public List<double> JtensileStiffness;
        public List<double> PHIlocal;
        public double Sglobal { get; set; }
        public double Jave { get; set; }
        public double Pa
        {
            get
            {
                if (Util.EngUnits)
                    return 2.076358;
                else
                    return 101.0;
            }
        }
        public double Ff { get; set; }
        public double Dmax { get; set; }
        public double Tmax { get; set; }
        public double Ka { get; set; }
        public double Kavh { get; set; }
        public double Kabh { get; set; }
        public double Href
        {
            get
            {
                if (Util.EngUnits)
                    return 19.685;
                else
                    return 6.0;
            }
        }

        public double PHIfb { get; set; }
        public double PHIg { get; set; }
        public double PHIfs { get; set; }
        public double PHIc { get; set; }
        public double zb { get; set; }

        private double ch { get; set; }

        public double Dtmax { get; set; }
        public double Ch 
        {
            get 
            { 
                if (Util.EngUnits)
                    return 0.42;
                else
                    return 0.4;
            }
        }

        /// <summary>
        /// These defaults are public fields, so each instance can have them changed after
        /// construction.
        /// </summary>
        public double alphi = 0.16;
        public double beta = 0.26;
        public double a = 0.5;
        public double d = 0.4;
        public double eta = 0.57;
        public double kappa = 0.15;
        public double lamda = -16;
        public double y = 1.2;
        public double Dtmax0 = 0.12;

        public EarthPressureSStiffness()
        {
        }

        public EarthPressureSStiffness(WallStructure wallStructure, bool external) : base(wallStructure, external)
        {
            // The internal flag is the inverse of external, so a true external argument marks the
            // instance as not internal.
            this.FZoneInternal = !external;
            this.WallStructure = wallStructure;
        }

        public EarthPressureSStiffness(Section section, WallStructure wallStructure, bool external) : base(section, wallStructure, external)
        {
            this.Section = section;
            this.WallStructure = section.WallStructure;
        }

        public EarthPressureSStiffness(Section section, bool external) : base(section, external)
        {
            // If the base constructor left Section null, a new Section is built from the argument;
            // otherwise the argument is copied into the existing object.
            if (this.Section == null)
                this.Section = new Section(section);
            else
            {
                this.Section.Copy(section);
            }
        }

        public override double CalcKa()
        {
            double ka = 0;
            // Angles are in radians. With zero batter the ratio reduces to (1 − sin φ)/(1 + sin
            // φ), so φ = 30° gives 0.5/1.5 ≈ 0.333.
            double num = Math.Pow(Math.Cos(FPhi + this.WallStructure.Geometry.Batter), 2);
            double den = Math.Pow(Math.Cos(this.WallStructure.Geometry.Batter), 3) * Math.Pow(1 + Math.Sin(FPhi) / Math.Cos(this.WallStructure.Geometry.Batter), 2);
            try
            {
                ka = num / den;
            }
            catch
            {
            }
            // A zero or negative result is replaced by a small positive floor.
            if (ka <= 0)
            {
                ka = 0.001f;
            }
            return ka;
        }

        internal double CalcKavh()
        {
            double ka = 0;
            // The back face is fixed at 90° and the backfill slope at 0, which reduces this to
            // Coulomb's form with wall friction only.
            double thetaBack = Math.PI / 2.0;
            double theta = 0.0;
            double num = Util.Square(Math.Sin(thetaBack + FPhi));
            double den = Util.Square(Math.Sin(thetaBack)) * Math.Sin(thetaBack - FDelta);
            double num2 = Math.Sin(FPhi + FDelta) * Math.Sin(FPhi - theta);
            double den2 = Math.Sin(thetaBack - FDelta) * Math.Sin(thetaBack + theta);
            // For φ = 30° and δ = 0: num = 0.75, den = 1, num2/den2 = 0.25, frac = 2.25, so ka ≈
            // 0.333.
            double frac = Util.Square(1 + Math.Sqrt(num2 / den2));
            try
            {
                ka = num / (den * frac);
            }
            catch
            {
            }
            if (ka <= 0)
            {
                ka = 0.001f;
            }
            return ka;
        }

        internal double CalcKabh()
        {
            double ka = 0;
            // With zero batter the cosine is 1, so FKa is returned unchanged.
            ka = FKa * Math.Cos(WallStructure.Geometry.Batter);
            return ka;
        }
    }
}
