/*
 * Shared helpers for the wall design code: unit conversion factors and functions switched by the
 * static EngUnits flag, unit label strings, geometry routines that find where a straight failure
 * plane behind the wall meets the ground surface, a least-squares line fit, linear interpolation
 * and a key filter for numeric input. Every conversion function and label reads EngUnits each time
 * it is called, so changing the flag changes the results of all later calls. The two
 * slope-intercept routines read the wall's geometry points and the global Gravity and Preferences
 * settings. CheckItem pairs a display text with an index. Vendor holds vendor details that it can
 * copy from another Vendor and load or save by key through cSaveItems.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;


namespace CydaZo
{
	public class Util
	{
        public const double ft3tomt3 = 0.02831657935721365;
        public const double pcftoknm3 = 0.1570874638527647;
        /// <summary>
        /// Selects US customary units (true, the default) or SI units for every conversion helper
        /// and label property in this class. It is static, so one setting applies to the whole
        /// process.
        /// </summary>
        public static bool EngUnits { get; set; } = true; 
        public const double intomt = 3.65760000001463;
        public const double intomm = 25.4;
        public const double in2tomm2 = 645.16;
        public const double psitoMPa = 0.006894744825494008;
        public const double psitoGPa = 0.000006894744825494009;
        /// <summary>
        /// 144 square inches per square foot; psi_kNm2 and ft2xin2 also use this factor.
        /// </summary>
        public const double psitopsf = 144;
        public const double mttoft = 3.280839895;
        public const double mttoin = 39.370078740000004;
        public const double fttomm = 304.79999999999995;
        public const double fttocm = 30.48;
        public const double fttomt = 0.3048;
        public const double intoft = 1 / 12.0;
        public const double mttomm = 1000;
        public const double mttocm = 100;
        public const double mmtoin = 1 / 25.4;
        public const double mmtomt = 1 / 1000.0;
        public const double mmtocm = 1 / 10.0;
        public const double intopxl = 96;
        /// <summary>
        /// Equals 96 pixels per inch divided by 25.4 mm per inch.
        /// </summary>
        public const double mmtopxl = 3.7795275590551185;
        /// <summary>
        /// Equals 96 pixels per inch times 12 inches per foot.
        /// </summary>
        public const double fttopxl = 1152;
        public const double acrestoft = 43560.0;
        public const double kPa = 20.885;
        /// <summary>
        /// Each label starts with a space so it can be appended straight after a number, e.g. 12.5
        /// + tLen gives "12.5 ft" or "12.5 m". The text is chosen from EngUnits at each read.
        /// </summary>
        public static string tLen { get { return EngUnits ? " ft" : " m"; } }
        public static string tLen2 { get { return EngUnits ? " ft2" : " m2"; } }
        public static string tLen3 { get { return EngUnits ? " ft3" : " m3"; } }
        public static string tLenIn { get { return EngUnits ? " in" : " mm"; } }
        public static string tLenFt { get { return EngUnits ? " ft" : " m"; } }
        public static string tlbs { get { return EngUnits ? " lbf" : " kN"; } }
        public static string tPpf { get { return EngUnits ? " lbf/ft" : " kN/m"; } }
        public static string tPsf { get { return EngUnits ? " lbf/ft2" : " kN/m2"; } }
        public static string tPcf { get { return EngUnits ? " lbf/ft3" : " kN/m3"; } }
        public static string tFtLbf { get { return EngUnits ? " ft lbf/ft" : " kN m/m"; } }
        /// <summary>
        /// Returns the same text as tlbs.
        /// </summary>
        public static string tWt { get { return EngUnits ? " lbf" : " kN"; } }
        public static string tMom { get { return EngUnits ? " ft-lbs" : " kN-m"; } }
        /// <summary>
        /// Unlike the labels above, this is a settable static field rather than a property, and it
        /// does not depend on EngUnits.
        /// </summary>
        public static string tDeg = " deg";

        /// <summary>
        /// Example: Radians(180) returns Math.PI, and Degrees(Math.PI) returns 180.
        /// </summary>
        public static double Radians(double x) { return (x * Math.PI / (180)); }

        public static double Degrees(double x) { return (x * (180) / Math.PI); }

        /// <summary>
        /// In US units this divides by 12, so 30 gives 2.5. In SI it divides by 1000 instead, so
        /// 2500 gives 2.5.
        /// </summary>
        public static double in_ft(double x) { return (EngUnits ? x / 12 : x / Util.mttomm); }

        /// <summary>
        /// Inverse of in_ft: 2.5 gives 30 in US units and 2500 in SI.
        /// </summary>
        public static double ft_in(double x) { return (EngUnits ? x * 12 : x * Util.mttomm); }

        public static double ft_mm(double x) { return (EngUnits ? x : x /0.003280839895); }

        /// <summary>
        /// Passes the value through in US units. In SI it divides by feet per metre, so 3.280839895
        /// gives 1.
        /// </summary>
        public static double ft_mt(double x) { return (EngUnits ? x : x / Util.mttoft); }

        public static double ft2_mt2(double x) { return (EngUnits ? x : x /10.764); }

        public static double ft3_mt3(double x) { return (EngUnits ? x : x /35.313); }

        /// <summary>
        /// Only SI converts here, at 25.4 per inch: 2 gives 50.8.
        /// </summary>
        public static double in_mm(double x) { return (EngUnits ? x : x * Util.intomm); }

        /// <summary>
        /// The modes are the reverse of ft2_mt2: here US units divide by 10.764 and SI passes the
        /// value through.
        /// </summary>
        public static double ft2_m2(double x) { return (EngUnits ? x / 10.764f : x); }

        /// <summary>
        /// Like the other mt_* helpers, this returns the value unchanged in SI and scales it only
        /// when EngUnits is set. Example: 1 gives 3.280839895.
        /// </summary>
        public static double mt_ft(double x) { if (EngUnits) return (x * Util.mttoft); else return x; }

        public static double mt2_ft2(double x) { if (EngUnits) return (x * 10.764f); else return x; }

        /// <summary>
        /// Uses the area factor 10.764: the block catalogue's volumes are per unit length of wall
        /// (m3/m), so 1 gives 10.764 ft3/ft.
        /// </summary>
        public static double mt3_ft3(double x) { if (EngUnits) return (x * 10.764f); else return x; }

        /// <summary>
        /// mt and mt2 divide by feet per metre once or twice, and only in US units. Example:
        /// mt2(10.764) gives about 1, because 3.2808 squared is about 10.764.
        /// </summary>
        public static double mt(double x) { if (EngUnits) return (x / Util.mttoft); else return x; }

        public static double mt2(double x)
        {
            if (EngUnits) return (x / Util.mttoft / Util.mttoft); else return x;
            
        }
        /// <summary>
        /// Divides by the area factor 10.764, the reverse of mt3_ft3 (volumes per unit length).
        /// </summary>
        public static double mt3(double x) { if (EngUnits) return (x / 10.764f); else return x; }

        /// <summary>
        /// 1 gives 39.37 when EngUnits is set.
        /// </summary>
        public static double mt_in(double x) { if (EngUnits) return (x * Util.mttoin); else return x; }

        /// <summary>
        /// Only SI converts here: 100 gives about 4.788.
        /// </summary>
        public static double psf_kNm2(double x) { if (EngUnits) return (x); else return (x * 0.04788025947); }

        /// <summary>
        /// Multiplies by 144 before converting, so in US units the result is in lbf/ft2 rather than
        /// psi. Example: 1 gives 144 in US units and about 6.895 in SI.
        /// </summary>
        public static double psi_kNm2(double x) { return psf_kNm2(x * Util.psitopsf); }

        /// <summary>
        /// Only SI scales here: 29,000,000 becomes about 199.9. GPa_psi reverses this with the same
        /// factor.
        /// </summary>
        public static double psi_GPa(double x) { if (EngUnits) return (x); else return (x / 145037.7); }

        public static double GPa_psi(double x) { if (EngUnits) return (x); else return (x * 145037.7); }

        /// <summary>
        /// in2xm2 and m2xin2 are inverses that scale only in US units; in SI both return their
        /// input.
        /// </summary>
        public static double in2xm2(double x) { if (EngUnits) return x * 0.000645000021904707; else return x; }

        public static double m2xin2(double x) { if (EngUnits) return (x / 0.000645000021904707); else return x; }

        /// <summary>
        /// Scales by 144 in US units and by 100 in SI. ft3xin3 below works the same way with 1728
        /// (12 cubed) and 1000.
        /// </summary>
        public static double ft2xin2(double x) { if (EngUnits) return (x * Util.psitopsf); else return (x * Util.mttocm); }

        public static double ft3xin3(double x) { if (EngUnits) return (x * 1728.0); else return (x * Util.mttomm); }

        /// <summary>
        /// kNm, kNm2 and kNm3 scale only in US units. kNm_ppf, kNm2_psf and kNm3_pcf undo them with
        /// the same factors.
        /// </summary>
        public static double kNm(double x) { if (EngUnits) return (x / 68.51766); else return x; }

        public static double kNm2(double x) { if (EngUnits) return (x * 0.04788025947); else return x; }

        public static double kNm3(double x) { if (EngUnits) return (x / 6.365880354); else return x; }

        public static double kNm_ppf(double vx)
        {
            if (EngUnits)
                return (vx * 68.51766);
            else
                return vx;
        }

        public static double kNm2_psf(double vx)
        {
            if (EngUnits)
                return (vx / 0.04788025947);
            else
                return vx;
        }

        public static double kNm3_pcf(double vx)
        {
            if (EngUnits)
                return (vx * 6.365880354);
            else
                return vx;
        }

        /// <summary>
        /// Mode is opposite to kNm3_pcf: here SI divides and US units pass the value through.
        /// </summary>
        public static double pcf_kNm3(double x) { return (EngUnits ? x : x / 6.365880354); }

        /// <summary>
        /// mt_mm and mm_mt always scale by 1000, whatever EngUnits is set to.
        /// </summary>
        public static double mt_mm(double x) { return (x * Util.mttomm); }

        public static double mm_mt(double x) { return (x / Util.mttomm); }

        /// <summary>
        /// ppf_knm divides only in SI, and ppfxxknm divides by the same factor only in US units.
        /// </summary>
        public static double ppf_knm(double x) { if (EngUnits) return (x); else return x / 68.52177965; }

        public static double ppfxxknm(double x) { if (EngUnits) return (x / 68.52177965); else return x; }

        /// <summary>
        /// Fits y = b0 + b1*x by least squares over the first cnt points. b1 is the sum of (x -
        /// mean x)(y - mean y) divided by the sum of (x - mean x) squared, and b0 is mean y - b1 *
        /// mean x. Example: (0,1), (1,3), (2,5) give means 1 and 3, v1 = 4 and v2 = 2, so b1 = 2
        /// and b0 = 1.
        /// </summary>
        public static void LinearRegress(PointF[] linexy, float cnt, ref double b0, ref double b1)
        {
            double sumX = 0;
            double sumY = 0;
            // i is compared with the float cnt, so the loops visit the indices below cnt. A cnt
            // larger than linexy.Length throws IndexOutOfRangeException.
            for (int i = 0; i < cnt; i++)
            {
                sumX += linexy[i].X;
                sumY += linexy[i].Y;
            }

            // A cnt of zero makes both averages NaN.
            double averageX = sumX / (float)cnt;
            double averageY = sumY / (float)cnt;

            double v1 = 0;
            double v2 = 0;
            for (int i = 0; i < cnt; i++)
            {
                v1 += (linexy[i].X - averageX) * (linexy[i].Y - averageY);
                v2 += (linexy[i].X - averageX) * (linexy[i].X - averageX);
            }

            // If every X is equal, v2 is zero and b1 becomes infinity or NaN. Both results go
            // through Convert.ToSingle, so they hold only float precision even though they are
            // stored in doubles, and b0 is computed from the rounded b1.
            b1 = Convert.ToSingle(v1 / v2);
            b0 = Convert.ToSingle(averageY - b1 * averageX);
        }

        public static double Square(double vx) { return (vx * vx); }

        public static float Square(float vx) { return ((float)(vx * vx)); }
		// Returns the filename from a path
        public static string GetFileName(string szPath)
        {
            // Returns the text after the last backslash. The first loop collects characters
            // backwards from the end, and the second loop reverses them. Example: C:\data\wall.ini
            // gives wall.ini. A path with no backslash is returned whole, a path ending in a
            // backslash gives an empty string, and forward slashes are not treated as separators.
            string fileName = string.Empty;

            string sTemp = string.Empty;

            int i;

            i = szPath.Length - 1;

            while (i >= 0 && szPath[i] != '\\')
            {
                sTemp = sTemp + szPath[i];
                i--;
            }

            i = sTemp.Length;

            while (i != 0)
            {
                i = i - 1;
                fileName = fileName + sTemp[i];
            }
            sTemp = null;
            return fileName;
        }

        // Opens Main Ini
        public static IniFile OpenMainIni() {

            // Picks the settings file under GlobalVar.DefaultPath by an exact, case-sensitive
            // match on GlobalVar.SoftwareVendor. Any other value, including null, falls through to
            // the same file that the fourth case opens.
            switch (GlobalVar.SoftwareVendor)
            {
                case "LorvaVik":
                    return new IniFile(GlobalVar.DefaultPath + "\\Lorvavik.ini");
                case "ZaldeLor":
                    return new IniFile(GlobalVar.DefaultPath + "\\GravityStone.ini");
                case "ReCon":
                    return new IniFile(GlobalVar.DefaultPath + "\\ReConWallv5.ini");
                case "AlroNia":
                    return new IniFile(GlobalVar.DefaultPath + "\\MiroRix.ini");
                case "CornerStone":
                    return new IniFile(GlobalVar.DefaultPath + "\\CornerStone.ini");
                case "Garridor":
                    return new IniFile(GlobalVar.DefaultPath + "\\GEOWALL.ini");
                case "NORRITEC":
                    return new IniFile(GlobalVar.DefaultPath + "\\NORRITEC.ini");
                case "RenbeDex":
                    return new IniFile(GlobalVar.DefaultPath + "\\RENBEDEX.ini");
                case "BigBlock":
                    return new IniFile(GlobalVar.DefaultPath + "\\BigBlock.ini");
                case "ObdeTra":
                    return new IniFile(GlobalVar.DefaultPath + "\\ObdeTra.ini");
                case "Zalvotix":
                    return new IniFile(GlobalVar.DefaultPath + "\\ZalvotixProducts.ini");
            }
            // Default
            return new IniFile(GlobalVar.DefaultPath + "\\MiroRix.ini");
        }

        /// <summary>
        /// Unlike OpenMainIni, the layer settings file name does not depend on the vendor.
        /// </summary>
        public static IniFile OpenCADLayers() {
            return new IniFile(GlobalVar.DefaultPath + "\\CadLayers.ini");
        }

        // from ExternalForces
        public static PointF FindCentroid(PointF A, PointF B, PointF C, double angA, double angB, double angC)
        {
            // Returns the average of the three points, written as offsets from A for X and from C
            // for Y. Example: A(0,0), B(3,0) and C(0,3) give (1,1).
            PointF Cpt = new PointF(0f, 0f);
            double tempX;

            tempX = B.X - A.X;

            tempX = tempX + (C.X - A.X);

            Cpt.X = (float)(A.X + tempX / 3);

            tempX = (A.Y - C.Y) + (B.Y - C.Y);

            Cpt.Y = (float)(C.Y + tempX / 3);

            return (Cpt);
 
        }


        // Validation routines
        public static bool validate(char Key)
		{
			// Returns false for keys to accept and true for all others. Accepted keys are the
			// digits 0-9 (the only single characters byte.TryParse accepts), backspace (8), comma
			// (44), minus (45) and period (46).
			byte test;
			bool test2 = byte.TryParse(Key.ToString(), out test);
			int KeyCode;

			bool Key1 = true;
			if (test2 == true)
				Key1 = false;
			else if (test2 == false)
			{
				// Convert.ToInt32 on a char gives its UTF-16 code, which is then compared with the
				// codes listed below.
				KeyCode = Convert.ToInt32(Key);
				switch (KeyCode)
				{
					case 8:
						Key1 = false;
						break;
					case 44:
						Key1 = false;
						break;
					case 46:
						Key1 = false;
						break;
					case 45:
						Key1 = false;
						break;
					default:
						Key1 = true;
						break;
				}
			}
			return Key1;
		}

        /// <summary>
        /// Finds where a straight failure plane meets the ground behind the wall and returns that
        /// point as (x, y). The plane rises at gradient tan(rho), with rho in radians, starting
        /// from x = Bot. It is taken to reach the ground at a rise of height while still left of
        /// SlopeToe, and at height plus the slope's rise once past SlopeOff; to the right of
        /// SlopeOff the ground is level at SlopeOff.Y.
        /// </summary>
        public static PointF FindSlopeIntercept(WallStructure Structure, double height, double rho)
        {
            // Calculate size of wedge - use slope intercept
            PointF SlopeIntercept = new PointF(0f, 0f);

            int wd = Structure.WallRows.Count - 1;

            // equation of failure surface 
            double m1 = Math.Tan(rho);

            // equation of slope 
            double slopeY = Structure.GeoPts.SlopeToe.X - Structure.GeoPts.BottomBack.X;

            // m2 is the slope gradient. Its sign picks the branch below, and zero takes the
            // level-ground branch.
            double m2 = Math.Tan(Structure.Geometry.SlopeAngle);

            // slopeX holds the vertical rise from SlopeToe to SlopeOff.
            double slopeX = Structure.GeoPts.SlopeOff.Y - Structure.GeoPts.SlopeToe.Y;

                // if slope toe is in back of reinforced backfill
                // calculate from back of shear key
            double Bot = 0;

            // Bot is the x where the plane starts. It is the back of the base when
            // GlobalVar.Gravity is set, otherwise CalcReinEndBottom. A gravity wall with
            // ForcesToBaseOfConcretePad set moves it to BottomBackLvlPd.
            Bot = GlobalVar.Gravity ? Structure.GeoPts.BottomBack.X : Structure.GeoPts.CalcReinEndBottom.X;

            double intOffset = 0;
            double ypt = 0;

            if(GlobalVar.Gravity)
                if (GlobalVar.Preferences.ForcesToBaseOfConcretePad)
                {
                    Bot = Structure.GeoPts.BottomBackLvlPd.X;
                }
            
            // if slope doesn't cover failure surface
            double offset = height / m1;

            // The tests must run in this order: first the plane reaching height before the toe,
            // then the plane reaching height plus slopeX past SlopeOff, and only then the crossing
            // on the slope face.
            if (m2 > 0)	// slope off to right
                if (height / m1 + Bot <= Structure.GeoPts.SlopeToe.X)
                {	// if failure surface intercepts wall above slope
                    offset = height / m1;
                    intOffset = (float)(offset + Bot);
                    ypt = Structure.GeoPts.SlopeToe.Y;
                }
                else if ((slopeX + height) / m1 + Bot >= Structure.GeoPts.SlopeOff.X)
                {	// if failure surface cuts wall below slope
                    // Past SlopeOff the ground is level, so the plane must climb height plus the
                    // slope's rise.
                    offset = (slopeX + height) / m1;
                    intOffset = (float)(offset + Bot);
                    ypt = Structure.GeoPts.SlopeOff.Y;
                }
                else
                {
                    // if failure surface cuts wall on slope
                    if (Structure.GeoPts.SlopeToe.X <= Bot)
                        intOffset = (float)((height + (Bot - Structure.GeoPts.SlopeToe.X) * m2)
                                    / (m1 - m2) + Bot);
                    else
                        // if toe of slope is right of reinforced zone
                        intOffset = (float)((height - (Structure.GeoPts.SlopeToe.X - Bot) * m2)
                                        / (m1 - m2) + Bot);

                    // The intOffset just computed solves m1*d = height + m2*(d + Bot - SlopeToe.X)
                    // for d = x - Bot; the two forms are the same expression. Example: height 10,
                    // m1 1, m2 0.5, Bot 0, SlopeToe (5,10) and SlopeOff (30,22.5) give d = 7.5 /
                    // 0.5 = 15 and y = 10 + (15 - 5) * 0.5 = 15. If m1 equals m2, the formula
                    // divides by zero.
                    if (intOffset <= Structure.GeoPts.SlopeToe.X)
                        ypt = Structure.GeoPts.SlopeToe.Y;
                    else
                        ypt = (float)((intOffset - Structure.GeoPts.SlopeToe.X) * m2 + Structure.GeoPts.SlopeToe.Y);
                }
            else if (m2 < 0)		// slope to left
                if (height / m1 + Bot <= Structure.GeoPts.SlopeToe.X)
                {	// if failure surface intercepts wall behind slope
                    offset = height / m1;
                    intOffset = (float)(offset + Bot);
                    ypt = Structure.GeoPts.SlopeToe.Y;
                }
                else if ((slopeX + height) / m1 + Bot >= Structure.GeoPts.SlopeOff.X)
                {	// if wall cuts slope
                    offset = (slopeX + height) / m1;
                    intOffset = (float)(offset + Bot);
                    // Here y is extended along a line through SlopeOff with gradient -m2, rather
                    // than held at SlopeOff.Y as in the upward branch.
                    ypt = (float)(Structure.GeoPts.SlopeOff.Y - (intOffset - Structure.GeoPts.SlopeOff.X) * m2);
                }
                else
                {	// if failure surface cuts wall on slope
                    if (Structure.GeoPts.SlopeToe.X <= Bot)
                        intOffset = (float)((height + (Bot - Structure.GeoPts.SlopeToe.X) * m2) /
                                            (m1 - m2) + Bot);
                    else
                        // if toe of slope is right of reinforced zone
                        intOffset = (float)((height - (Structure.GeoPts.SlopeToe.X - Bot) * m2) /
                                            (m1 - m2) + Bot);

                    if (intOffset <= Structure.GeoPts.SlopeToe.X)
                        ypt = (float)Structure.GeoPts.SlopeToe.Y;
                    else
                        ypt = (float)((intOffset - Structure.GeoPts.SlopeToe.X) * m2 + Structure.GeoPts.SlopeToe.Y);
                }
            else
            {
                // Level ground: the plane meets the surface height / m1 past Bot, at SlopeToe.Y.
                intOffset = (float)(offset + Bot);
                ypt = (float)Structure.GeoPts.SlopeToe.Y;
            }
            // Values were narrowed to float along the way, so the returned point carries only
            // float precision.
            SlopeIntercept.X = (float)intOffset;
            SlopeIntercept.Y = (float)ypt;
            return (SlopeIntercept);
        }

        // Find Slope Intercept for Gravel along slope
        public static PointF FindGravelSlopeIntercept(WallStructure wallStructure, double height, double rho)
        {
            // equation of failure surface 
            double m1 = Math.Tan(rho);

            // equation of global slope 
            double m2 = Math.Tan(wallStructure.Geometry.SlopeAngle);

            // Follows the same search as FindSlopeIntercept, with three differences: the start
            // point depends on crushed stone and pad settings, the rise is adjusted by where the
            // toe lies relative to Bot, and the branch is chosen by the sign of SlopeAngle.
            double slopeX;
            double hgt = height;

                slopeX = wallStructure.GeoPts.SlopeOff.Y;

            // For gravity walls, Bot starts at the back of the pad when Routines.GT reports
            // DesignHt above Ht, otherwise at the back of the base, and in both cases adds
            // CrushedStoneOffset. Other walls use CalcReinEndBottom.
            double Bot;
            //default to design wall since intersection is limited from failure surface only
            if(GlobalVar.Gravity)
                if (Routines.Routines.GT(wallStructure.Geometry.DesignHt, wallStructure.Geometry.Ht))
                {
                    Bot = wallStructure.GeoPts.BottomBackLvlPd.X + wallStructure.InternalSoil.CrushedStoneOffset; ;
                }
                else
                {
                    Bot = wallStructure.GeoPts.BottomBack.X + wallStructure.InternalSoil.CrushedStoneOffset;
                }
            else
                Bot = wallStructure.GeoPts.CalcReinEndBottom.X;  // Must use same starting Point as Bearing face for consistency

            // hgt is height when the toe is at or right of Bot, and SlopeOff.Y when the whole
            // slope lies left of Bot. When Bot falls on the slope, hgt is height plus the slope's
            // climb from the toe to Bot. Example: tan(SlopeAngle) 0.5, toe x 2, Bot 6 and height
            // 10 give hgt = 10 + 4 * 0.5 = 12.
            if (wallStructure.GeoPts.SlopeToe.X >= Bot)
                hgt = height;
            else if (wallStructure.GeoPts.SlopeOff.X <= Bot)
                hgt = wallStructure.GeoPts.SlopeOff.Y;
            else if (wallStructure.GeoPts.SlopeToe.X < Bot && wallStructure.GeoPts.SlopeOff.X > Bot)
            {
                // dHgt = (Bot - toe.X) * tan(global slope angle)
                double dHgt = (Bot - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                hgt = hgt + dHgt;
            }

            // A rho of zero makes m1 zero and this offset infinite.
            double offset = hgt / m1;

            double intOffset;
            double ypt;

           // A SlopeAngle of zero also takes this branch, so level ground goes through the same
           // tests as an upward slope.
           if (wallStructure.Geometry.SlopeAngle >= 0)	// slope off to right
           {
                // The first two cases give the same x, hgt / m1 past Bot; they differ only in
                // which y the clamp below picks.
                if (hgt / m1 + Bot <= wallStructure.GeoPts.SlopeToe.X)
                {	// if failure surface intercepts wall above slope
                    offset = hgt / m1;
                    intOffset = (float)(offset + Bot);
                }
                else if (hgt / m1 + Bot >= wallStructure.GeoPts.SlopeOff.X)
                {	// if failure surface cuts wall below slope
                    offset = hgt / m1;
                    intOffset = (float)(offset + Bot);
                }
                else
                {
                    // if failure surface cuts wall on slope
                    if (wallStructure.GeoPts.SlopeToe.X <= Bot)
                            intOffset = (float)((height + (Bot - wallStructure.GeoPts.SlopeToe.X) * m2)
                                    / (m1 - m2) + Bot);
                    else
                        // if toe of slope is right of reinforced zone
                        intOffset = (float)((hgt - (wallStructure.GeoPts.SlopeToe.X - Bot) * m2)
                                        / (m1 - m2) + Bot);
                }

                // Clamps y to the ground surface: SlopeToe.Y left of the toe, SlopeOff.Y past
                // SlopeOff, and otherwise the slope line through the toe.
                if (intOffset <= wallStructure.GeoPts.SlopeToe.X)
                    ypt = (float)wallStructure.GeoPts.SlopeToe.Y;
                else if (intOffset > wallStructure.GeoPts.SlopeOff.X)
                    ypt = wallStructure.GeoPts.SlopeOff.Y;
                else
                    ypt = (float)((intOffset - wallStructure.GeoPts.SlopeToe.X) * m2 + wallStructure.GeoPts.SlopeToe.Y);
           }
            else if (wallStructure.Geometry.SlopeAngle < 0)		// slope to left
                if (hgt / m1 + Bot <= wallStructure.GeoPts.SlopeToe.X)
                {	// if failure surface intercepts wall behind slope
                    offset = hgt / m1;
                    intOffset = (float)(offset + Bot);
                    ypt = wallStructure.GeoPts.SlopeToe.Y;
                }
                else if (hgt / m1 + Bot >= wallStructure.GeoPts.SlopeOff.X)
                {	// if wall cuts slope
                    offset = hgt / m1;
                    intOffset = (float)(offset + Bot);
                    ypt = (float)(wallStructure.GeoPts.SlopeOff.Y - (intOffset - wallStructure.GeoPts.SlopeOff.X) * m2);
                }
                else
                {	// if failure surface cuts wall on slope
                    if (wallStructure.GeoPts.SlopeToe.X <= Bot)
                        intOffset = (float)((height + (Bot - wallStructure.GeoPts.SlopeToe.X) * m2) /
                                            (m1 - m2) + Bot);
                    else
                        // if toe of slope is right of reinforced zone
                        intOffset = (float)((hgt - (wallStructure.GeoPts.SlopeToe.X - Bot) * m2) /
                                            (m1 - m2) + Bot);

                    if (intOffset <= wallStructure.GeoPts.SlopeToe.X)
                        ypt = (float)wallStructure.GeoPts.SlopeToe.Y;
                    else
                        ypt = (float)((intOffset - wallStructure.GeoPts.SlopeToe.X) * m2 + wallStructure.GeoPts.SlopeToe.Y);
                }
            else
            {
                intOffset = (float)(offset + Bot);
                ypt = (float)wallStructure.GeoPts.SlopeToe.Y;
            }

            PointF SlopeIntercept = new PointF(0, 0);
            SlopeIntercept.X = (float)intOffset;
            SlopeIntercept.Y = (float)ypt;
            return (SlopeIntercept);
        }

        // Intepolates the desired X or Y value (between 2 known points x0,0,y0 + 1,x1,y1)
        public static double Interpolate(string tXY, double value, double x0, double x1, double y0, double y1)
        {
            // Only the first character of tXY matters: "X" or "x" solves for x at the given y, and
            // anything else solves for y at the given x. Example with (0,0) and (10,100): "Y" with
            // value 5 gives 50, and "X" with value 50 gives 5. An empty tXY makes Substring throw
            // ArgumentOutOfRangeException, and equal end values divide by zero.
            if (tXY.Substring(0, 1).ToUpper() == "X")
            {
                return ((x1 - x0) * (value - y0) / (y1 - y0) + x0);
            }
            else
            {
                return ((value - x0) * (y1 - y0) / (x1 - x0) + y0);
            }
        }

        /// <summary>
        /// Converts a length in feet or metres to the drawing unit chosen in Preferences: inches
        /// (times 12) or millimetres (times 1000). Any other choice returns the value unchanged.
        /// Example: 2.5 with inches selected gives 30.
        /// </summary>
        public static double ConvertUnits_ft_in(double value)
        {
            if (EngUnits)
                return (GlobalVar.Preferences.DrawingUnitsUs == TDrawingUnitsUS.Inches) ? ft_in(value) : value;
            else
                return (GlobalVar.Preferences.DrawingUnitsSi == TDrawingUnitsSI.Millimeter) ? mt_mm(value) : value;
        }

        /// <summary>
        /// Inverse of ConvertUnits_ft_in: turns drawing units back into feet or metres under the
        /// same preference checks.
        /// </summary>
        public static double ConvertUnits_in_ft(double value)
        {
            if (EngUnits)
                return (GlobalVar.Preferences.DrawingUnitsUs == TDrawingUnitsUS.Inches) ? in_ft(value) : value;
            else
                return (GlobalVar.Preferences.DrawingUnitsSi == TDrawingUnitsSI.Millimeter) ? mm_mt(value) : value;
        }
    }

	/// <summary>
	/// Pairs a display text with an integer index. ToString returns Text, so list controls that
	/// display items through ToString show it.
	/// </summary>
	public class CheckItem
	{
		/// <summary>
		/// The default item has empty text and Index -1.
		/// </summary>
		public CheckItem()
		{
			this.Text = "";
			this.Index = -1;
		}
		public CheckItem(string text, int index)
		{
			this.Text = text;
			this.Index = index;
		}
		public override string ToString()
		{
			return Text;
		}

		public string Text { get; set; }
		public int Index;
	}

    /// <summary>
    /// Vendor is the product/project creator
    /// </summary>
    public class Vendor
    {
        public string CompanyName { get; set; }          //Name of company
        public string SoftwareSupplier { get; set; }     //Best = Supplier
        public char VendorType { get; set; }             //Private, Public, DOT etc...
        public string VendorKey { get; set; }            //Stored encrypted key
        public BlockType BlockType { get; set; }

        public Vendor()
        {
        }
        /// <summary>
        /// Sets only the name and type; VendorKey and SoftwareSupplier stay null.
        /// </summary>
        public Vendor(string CompanyName, char _vtype)
        {
            this.CompanyName = CompanyName;
            VendorType = _vtype;
            this.BlockType = null;
        }

        /// <summary>
        /// Copies each of the five properties from source. A null source throws
        /// NullReferenceException.
        /// </summary>
        public void Copy(Vendor source)
        {
            CompanyName = source.CompanyName;
            VendorType = source.VendorType;
            VendorKey = source.VendorKey;
            SoftwareSupplier = source.SoftwareSupplier;
            this.BlockType = source.BlockType;
        }
        /// <summary>
        /// Delegates to LoadObjectData, so a null items leaves every property at its default.
        /// </summary>
        public Vendor(cSaveItems items)
        {
            LoadObjectData(items);
        }

        public void LoadObjectData(cSaveItems items)
        {
            // Reads four keys, defaulting to empty text or a space. BlockType is not among them
            // and keeps its current value.
            if (items != null)
            {
                CompanyName = items.GetValue("CompanyName", "");
                VendorType = items.GetValue("VendorType", ' ');
                VendorKey = items.GetValue("VendorKey", "");
                SoftwareSupplier = items.GetValue("SoftwareSupplier", "");
            }
        }

        public void SaveObjectData(cSaveItems items)
        {
            // Writes the same four keys that LoadObjectData reads; the key names must match there
            // for saved data to load back.
            if (items != null)
            {
                items.AddValue("CompanyName", CompanyName);
                items.AddValue("VendorType", VendorType);
                items.AddValue("VendorKey", VendorKey);
                items.AddValue("SoftwareSupplier", SoftwareSupplier);
            }
        }

    }
}
