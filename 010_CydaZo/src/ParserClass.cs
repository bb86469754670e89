/*
 * Parses a number string to float whatever its decimal separator. It uses the current culture's
 * format directly when the string contains that culture's separator, and otherwise uses a clone
 * with the separator switched to "." or ",".
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;


namespace CydaZo
{
    public class ParserClass
    {
        /// <summary>
        /// Set only by the constructor; before any ParserClass instance exists it is null and every
        /// CodeParser call fails into the catch.
        /// </summary>
        static System.Globalization.NumberFormatInfo _ni;
        static System.Globalization.NumberFormatInfo _nu;

        public ParserClass()
        {
            // Get the current culture.
            CultureInfo ci = CultureInfo.CurrentCulture;
            // Get the NumberFormatInfo associated with the current culture.
            _ni = ci.NumberFormat;
        }

        /// <summary>
        /// Any exception, including a null input or an unparsable string, is swallowed and the
        /// initial value of num is returned.
        /// </summary>
        public float CodeParser(string number)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
         

           
            float num = 123.45f; 

           try 
                {
              if (number.Contains(_ni.NumberDecimalSeparator))
                    num = float.Parse(number, _ni);
              else 
                {
                   _nu = (NumberFormatInfo)ci.NumberFormat.Clone();
                    // Picks "." when present and "," otherwise, e.g. "3.5" under a comma culture
                    // is parsed as 3.5.
                    if (number.Contains("."))
                         _nu.NumberDecimalSeparator = ".";
                    else
                        _nu.NumberDecimalSeparator = ",";

                    num = float.Parse(number, _nu);
                    }
                }
        catch (Exception)
                {
                 
                }
          

            return num;
        }
    }
}
