/*
 * Stores two doubles. X, Minimum and Width all read and write the same first value, and Y, Maximum
 * and Height all share the second. The ToString variants print the same two numbers with different
 * labels, so one object can serve as a point, a min/max range or a size.
 */
using System;

namespace Sollemex.Utils
{
   [Serializable()]
   public class PairDouble:ICloneable
   {
      /// <summary>
      /// This is one shared instance with public setters, so a change made through any reference is
      /// seen by every use of ZERO_ONE_PAIR.
      /// </summary>
      public static PairDouble ZERO_ONE_PAIR = new PairDouble(0, 1);

      public PairDouble()
      {
      }
      public PairDouble(double xIn, double yIn)
      {
         x = xIn;
         y = yIn;
      }

      private double x;
      public double X
      {
         get
         {
            return x;
         }
         set
         {
            x = value;
         }
      }
      public double Minimum
      {
         get
         {
            return x;
         }
         set
         {
            x = value;
         }
      }
      public double Width
      {
         get
         {
            return x;
         }
         set
         {
            x = value;
         }
      }
      private double y;
      public double Y
      {
         get
         {
            return y;
         }
         set
         {
            y = value;
         }
      }
      public double Maximum
      {
         get
         {
            return y;
         }
         set
         {
            y = value;
         }
      }
      public double Height
      {
         get
         {
            return y;
         }
         set
         {
            y = value;
         }
      }
      /// <summary>
      /// Both fields are doubles, so the memberwise copy is fully independent of the original.
      /// </summary>
      public Object Clone()
      {
         return this.MemberwiseClone();
      }
      public override String ToString()
      {
         // The "0.####" format keeps at most four decimals and drops trailing zeros, so 1.23456
         // prints as "1.2346" and 2.0 prints as "2". The decimal separator follows the current
         // culture.
         return String.Format("({0},{1})", x.ToString("0.####"), y.ToString("0.####"));
      }
      public String ToStringAsPoint()
      {
         return String.Format("(X={0},Y={1})", x.ToString("0.####"), y.ToString("0.####"));
      }
      public String ToStringAsMinMax()
      {
         return String.Format("(Min={0},Max={1})", x.ToString("0.####"), y.ToString("0.####"));
      }
      public String ToStringAsSize()
      {
         return String.Format("(Width={0},Height={1})", x.ToString("0.####"), y.ToString("0.####"));
      }
      public String ToStringAsRange()
      {
         return String.Format("[{0} to {1}]", x.ToString("0.####"), y.ToString("0.####"));
      }
   }
}
