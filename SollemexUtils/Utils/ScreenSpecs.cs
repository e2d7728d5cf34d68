/*
 * Holds a copy of one screen's device name, bounds, primary flag and width-to-height ratio, plus a
 * logical name that DisplaysCB assigns after construction. The values are read from the Screen
 * once, in the constructor, and do not follow later display changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sollemex.Utils
{
   [Serializable()]
   public class ScreenSpecs : ICloneable
   {
      public const int DISP_PRIMARY = 0;  //the physical device set as the primary display
      public const int DISP_SECONDARY = 1; //a physical device set to a non-primary display
      public const int DISP_NAMED = 2; //a physical device referenced by name
      public const string PRIME_BASENAME = "Primary"; //the logical name of the Primary Display
      public const string SCNDY_BASENAME = "Secondary"; //the logical base name for all non-primary Secondary Displays
      public const int NAME_LOGICAL = 0; //name format 'Logical'
      public const int NAME_DEVICE = 1; //name format 'Device Name'
      public const int NAME_BOTH = 2; //name format 'Both'

      /// <summary>
      /// Keeps "Screen" until DisplaysCB writes a logical name such as Primary or Secondary.1.
      /// </summary>
      private string logicalName = "Screen";
      private string deviceName = "Screen";
      private double aspectRatio = 1;

      public string LogicalName
      {
         get
         {
            return logicalName;
         }
         set
         {
            logicalName = value;
         }
      }
      /// <summary>
      /// Backed by the device name taken from Screen.DeviceName; DisplaysCB matches screens by this
      /// value.
      /// </summary>
      public string DisplayName
      {
         get
         {
            return deviceName;
         }
         set
         {
            deviceName = value;
         }
      }

      /// <summary>
      /// The top-left corner of the bounds in desktop coordinates, which can be negative for a
      /// display left of or above the primary.
      /// </summary>
      public Point Location
      {
         get
         {
            return new Point(bounds.X, bounds.Y);
         }
      }
      public double AspectRatio
      {
         get
         {
            return aspectRatio;
         }
         set
         {
            aspectRatio = value;
         }
      }
      private Rectangle bounds;
      public Rectangle Bounds
      {
         get
         {
            return bounds;
         }
         set
         {
            bounds = value;
         }
      }
      private bool primary;
      public bool Primary
      {
         get
         {
            return primary;
         }
         set
         {
            primary = value;
         }
      }

      public ScreenSpecs(Screen aScreen)
      {
         DisplayName = aScreen.DeviceName;
         Bounds = aScreen.Bounds;
         Primary = aScreen.Primary;
         // Computed once here: a 1920 by 1080 screen gives about 1.778. Setting Bounds later does
         // not update it.
         aspectRatio = ((double)aScreen.Bounds.Width / (double)aScreen.Bounds.Height);
      }

      public override String ToString()
      {
         return this.DisplayName;
      }

      /// <summary>
      /// A shallow copy. Every field is a string, a double, a bool or a Rectangle struct, so
      /// nothing in the copy can be changed through the original.
      /// </summary>
      public Object Clone()
      {
         return this.MemberwiseClone();
      }

      public String InfoDeviceNameAndBoundsGet()
      {
         return this.DisplayName + ": " + this.Bounds.ToString();
      }

      public String InfoGetAll()
      {
         return this.DisplayName + ": " + this.Bounds.ToString() + ", Primary: " + this.Primary.ToString();
      }
   }
}
