/*
 * Takes a snapshot of the attached screens and gives each one a logical slot: slot 0 for the
 * primary display and slots 1, 2 and so on for the others, in Screen.AllScreens order, named
 * Primary and Secondary.n. Initialize must run first. It fills screenSpecsList, builds
 * logicalDisplayIndexes (logical slot to list position) and writes each ScreenSpecs.LogicalName.
 * The lookup methods then translate between logical slots, list positions, device names, logical
 * names and desktop points. Two methods convert a desktop point to an offset inside a display's
 * bounds and back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sollemex.Utils
{
   public class DisplaysCB
   {
      public const int DISP_PRIMARY = 0;  //the physical device set as the primary display
      public const int DISP_SECONDARY = 1; //a physical device set to a non-primary display
      public const int DISP_NAMED = 2; //a physical device referenced by name
      public const string PRIME_BASENAME = "Primary"; //the logical name of the Primary Display
      public const string SCNDY_BASENAME = "Secondary"; //the logical base name for all non-primary Secondary Displays
      public const int NAME_LOGICAL = 0; //name format 'Logical'
      public const int NAME_DEVICE = 1; //name format 'Device Name'
      public const int NAME_BOTH = 2; //name format 'Both'
      private int primaryDisplayScrnSpecIndex = 0; //index into screenSpecsList of the Primary Display (or the first display if not found)

      public int PrimaryDisplayScrnSpecIndex
      {
         get { return primaryDisplayScrnSpecIndex; }
         set { primaryDisplayScrnSpecIndex = value; }
      }
      /// <summary>
      /// Filled by Initialize in Screen.AllScreens order; a "screenSpecs index" in the methods
      /// below is a position in this list.
      /// </summary>
      public List<ScreenSpecs> screenSpecsList = new List<ScreenSpecs>();
      /// <summary>
      /// Maps a logical slot to a position in screenSpecsList, for example [1, 0, 2] when the
      /// second screen is primary. It stays empty until Initialize, so lookups that read it return
      /// their not-found or default values before then.
      /// </summary>
      public int[] logicalDisplayIndexes = new int[]{};
      /// <summary>
      /// Logical names ordered by logical slot; null until Initialize.
      /// </summary>
      public string[] logicalNames;
      public DisplaysCB()
      {
      }

      /// <summary>
      /// Rereads Screen.AllScreens, so calling it again picks up displays added, removed or
      /// rearranged since the last call.
      /// </summary>
      public void Initialize()
      {
         ScreenSpecs screenSpecs;
         List<ScreenSpecs> devScreenSpecs = new List<ScreenSpecs>();
         Screen[] screenArray;
         screenArray = Screen.AllScreens;
         int iScreen = 0;
         foreach (Screen aScreen in screenArray)
         {
            screenSpecs = new ScreenSpecs(aScreen);
            devScreenSpecs.Add(screenSpecs);
            // If no screen reports Primary, the primary index keeps its previous value, which is 0
            // on a new object.
            if(screenSpecs.Primary)
            {
               primaryDisplayScrnSpecIndex = iScreen;
            }
            iScreen++;
         }
         // The list must be in place before the next two calls, which read it.
         // DisplayLogicalIndexesGet also writes LogicalName into these new objects, and the name
         // lookups depend on that.
         screenSpecsList = devScreenSpecs;
         logicalDisplayIndexes = DisplayLogicalIndexesGet();
         logicalNames = DisplayNamesGet(NAME_LOGICAL);
      }

      /// <summary>
      /// Example: screens [A, B(primary), C] give slots [1, 0, 2]. B goes to slot 0, A to 1 and C
      /// to 2, so their logical names become Primary, Secondary.1 and Secondary.2.
      /// </summary>
      private int[] DisplayLogicalIndexesGet()
      {
         int[] newDisplayLogIndexes = new int[screenSpecsList.Count];
         int iScreenSpecs = 0;
         int iDispLog = 1; //reserve the first spot for the Primary display
         foreach (ScreenSpecs screenSpecs in screenSpecsList)
         {
            if (screenSpecs.Primary)
            {
               newDisplayLogIndexes[DISP_PRIMARY] = iScreenSpecs;
            }
            else
            {
               newDisplayLogIndexes[iDispLog] = iScreenSpecs;
               iDispLog++;
            }
            iScreenSpecs++;
         }
         // Logical names are stamped with the same scheme as DisplayNameByLogicalIndexGet, so
         // ScreenSpecsGet(int) can find a display again by its generated name.
         for (int i = 0; i < newDisplayLogIndexes.Length; i++)
         {
            screenSpecsList[newDisplayLogIndexes[i]].LogicalName = DisplayNameByLogicalIndexGet(i);
         }
         return newDisplayLogIndexes;
      }

      /// <summary>
      /// Matches by device name rather than by reference, so a ScreenSpecs cloned earlier still
      /// finds its current slot. Returns -1 when nothing matches or before Initialize.
      /// </summary>
      public int DisplayLogicalIndexGet(ScreenSpecs aScreenSpecs)
      {
         int logicalIndex = -1;
         if (logicalDisplayIndexes.Length == 0)
         {
            return logicalIndex;
         }
         for (int i = 0; i < logicalDisplayIndexes.Length; i++)
         {
            if (screenSpecsList[logicalDisplayIndexes[i]].DisplayName == aScreenSpecs.DisplayName)
            {
               logicalIndex = i;
               break;
            }
         }
         return logicalIndex;
      }

      /// <summary>
      /// Checks only the upper bound: slot n is available when at least n+1 displays were found.
      /// </summary>
      public bool IsDisplayLogicalAvailable(int displayLogicalIndex)
      {
         bool toReturn = false;
         if (displayLogicalIndex < logicalDisplayIndexes.Length)
         {
            toReturn = true;
         }
         return toReturn;
      }

      /// <summary>
      /// Reverse of logicalDisplayIndexes: with [1, 0, 2], list position 0 gives slot 1. A position
      /// of -1, or one not in the map, gives DISP_PRIMARY, so callers always get a slot number.
      /// </summary>
      public int DisplayLogicalIndexGet( int screenSpecsIndex)
      {
         int toReturn = DISP_PRIMARY;

         if( screenSpecsIndex == -1)
         {
            return toReturn;
         }
         for (int i = 0; i < logicalDisplayIndexes.Length; i++)
         {
            if ( logicalDisplayIndexes[i] == screenSpecsIndex)
            {
               toReturn = i;
               break;
            }
         }
         return toReturn;
      }

      /// <summary>
      /// Returns the displays in logical order, primary first. An entry is null if its generated
      /// name is not found among the LogicalName values.
      /// </summary>
      public List<ScreenSpecs> ScreenSpecsByLogicalDisplayGet()
      {
         List<ScreenSpecs> newScreenSpecsList = new List<ScreenSpecs>();
         ScreenSpecs newScreenSpec;
         for (int i = 0; i < screenSpecsList.Count; i++)
         {
            newScreenSpec = ScreenSpecsGet(i);
            newScreenSpecsList.Add(newScreenSpec);
         }
         return newScreenSpecsList;
      }

      /// <summary>
      /// A slot out of range returns 0, the first entry of screenSpecsList. That entry is the
      /// primary display only if that screen came first.
      /// </summary>
      public int ScreenSpecsIndexGet(int displayLogicalIndex)
      {
         int toReturn = DISP_PRIMARY;
         if (displayLogicalIndex < logicalDisplayIndexes.Length)
         {
            toReturn = logicalDisplayIndexes[displayLogicalIndex];
         }
         return toReturn;
      }

      /// <summary>
      /// Goes through the logical name (slot 2 gives Secondary.2) and then searches LogicalName,
      /// rather than indexing logicalDisplayIndexes directly. Returns null when no display carries
      /// that name.
      /// </summary>
      public ScreenSpecs ScreenSpecsGet(int logicalDisplayIndex)
      {
         ScreenSpecs toReturn = null;
         string displayName = DisplayNameByLogicalIndexGet(logicalDisplayIndex);
         int displayIndex = ScreenSpecsIndexGet(displayName, NAME_LOGICAL);
         if (displayIndex != -1)
         {
            toReturn = screenSpecsList[displayIndex];
         }
         return toReturn;
      }

      /// <summary>
      /// Looks up by device name; returns null if none matches.
      /// </summary>
      public ScreenSpecs ScreenSpecsGet(String displayName)
      {
         ScreenSpecs toReturn = null;
         foreach (ScreenSpecs screenSpecs in screenSpecsList)
         {
            if (screenSpecs.DisplayName == displayName)
            {
               toReturn = screenSpecs;
               break;
            }
         }
         return toReturn;
      }
      /// <summary>
      /// The one-argument form compares device names.
      /// </summary>
      public int ScreenSpecsIndexGet(String displayName)
      {
         return ScreenSpecsIndexGet(displayName, NAME_DEVICE);
      }
      /// <summary>
      /// Any nameType other than NAME_DEVICE compares LogicalName. Returns the first matching list
      /// position, or -1.
      /// </summary>
      public int ScreenSpecsIndexGet(String displayName, int nameType)
      {
         int displayIndex = -1;
         int i = 0;
         string name = "";
         foreach (ScreenSpecs screenSpecs in screenSpecsList)
         {
            if (nameType == NAME_DEVICE)
            {
               name = screenSpecs.DisplayName;
            }
            else
            {
               name = screenSpecs.LogicalName;
            }

            if (displayName == name)
            {
               displayIndex = i;
               break;
            }
            i++;
         }
         return displayIndex;
      }

      /// <summary>
      /// If the point's screen has a device name not in the list, the lookup gives -1, which
      /// DisplayLogicalIndexGet(int) turns into slot 0.
      /// </summary>
      public int DisplayLogicalIndexGet(Point absoluteLocation)
      {
         Screen aScreen = Screen.FromPoint(absoluteLocation);
         int screenSpecsIndex = ScreenSpecsIndexGet(aScreen.DeviceName);
         return DisplayLogicalIndexGet(screenSpecsIndex);
      }

      /// <summary>
      /// Uses the same device-name match as ScreenSpecsIndexGet(string) and returns a list
      /// position, or -1.
      /// </summary>
      public int ScreenSpecsIndexGet(Point absoluteLocation)
      {
         Screen aScreen = Screen.FromPoint(absoluteLocation);
         int toReturn = -1;
         int i = 0;
         foreach (ScreenSpecs screenSpecs in screenSpecsList)
         {
            if (aScreen.DeviceName == screenSpecs.DisplayName)
            {
               toReturn = i;
               break;
            }
            i++;
         }
         return toReturn;
      }

      /// <summary>
      /// Adds the offset to the display's top-left corner: a display at (-1920, 0) with offset
      /// (100, 50) gives (-1820, 50). The index is a screenSpecsList position, not a logical slot,
      /// and an out-of-range index throws from the list indexer.
      /// </summary>
      public Point AbsoluteLocationGet(int screenSpecsIndex, Point aRelativeOffset)
      {
         ScreenSpecs screenSpecs = screenSpecsList[screenSpecsIndex];

         int originX = screenSpecs.Location.X;
         int originY = screenSpecs.Location.Y;

         int offsetX = aRelativeOffset.X;
         int offsetY = aRelativeOffset.Y;

         int absX = originX + offsetX;
         int absY = originY + offsetY;

         return new Point(absX, absY);
      }

      /// <summary>
      /// DISP_PRIMARY returns the primary display and DISP_SECONDARY the first non-primary one in
      /// list order. Any other value, DISP_NAMED included, and a missing match return null.
      /// </summary>
      public ScreenSpecs DisplayFind(int displayType)
      {
         ScreenSpecs toReturn = null;
         foreach (ScreenSpecs screenSpecs in screenSpecsList)
         {
            if (displayType == DISP_PRIMARY && screenSpecs.Primary)
            {
               toReturn = screenSpecs;
               break;
            }
            else if (displayType == DISP_SECONDARY && !screenSpecs.Primary)
            {
               toReturn = screenSpecs;
               break;
            }
         }
         return toReturn;
      }

      /// <summary>
      /// Clamps the point into the screen's bounds, then subtracts the bounds origin. Right and
      /// Bottom lie one pixel past the last column and row, so a clamped value can equal the width
      /// or height: bounds (1920, 0, 1280, 1024) and point (2000, 1100) give (80, 1024).
      /// </summary>
      public Point RelativeOffsetGet(Point absoluteLocation)
      {
         Screen screen = Screen.FromPoint(absoluteLocation);
         int X = absoluteLocation.X;
         int Y = absoluteLocation.Y;
         Rectangle bounds = screen.Bounds;
         if (absoluteLocation.X < bounds.Left)
         {
            X = bounds.Left;
         }
         else if (absoluteLocation.X > bounds.Right)
         {
            X = bounds.Right;
         }
         if (absoluteLocation.Y < bounds.Top)
         {
            Y = bounds.Top;
         }
         else if (absoluteLocation.Y > bounds.Bottom)
         {
            Y = bounds.Bottom;
         }
         X -= bounds.X;
         Y -= bounds.Y;
         return new Point(X, Y);
      }

      /// <summary>
      /// Builds names in the same slot order as logicalDisplayIndexes. NAME_LOGICAL gives
      /// Secondary.1, NAME_DEVICE gives only the device name, and NAME_BOTH gives Secondary.1 and
      /// the device name joined by ": ".
      /// </summary>
      public String[] DisplayNamesGet(int nameFormat)
      {
         //sort displays by primary first
         String[] toReturn = new String[screenSpecsList.Count];
         String name = "";
         String detail = "";
         String separator = "";
         if (nameFormat == NAME_BOTH)
         {
            separator = ": ";
         }
         int i = 0;
         int secondaryCnt = 1;
         int newIndex = 0;
         foreach (ScreenSpecs screenSpecs in screenSpecsList)
         {

            if( screenSpecs.Primary)
            {
               name = PRIME_BASENAME;
               newIndex = DISP_PRIMARY;
            }
            else
            {
               // The counter runs only over non-primary screens, so the numbering matches the
               // slots built in DisplayLogicalIndexesGet.
               name = SCNDY_BASENAME + "." + secondaryCnt.ToString();
               newIndex = secondaryCnt;
               secondaryCnt++;
            }

            if(nameFormat == NAME_DEVICE)
            {
               name = "";
            }

            if (nameFormat == NAME_DEVICE || nameFormat == NAME_BOTH)
            {
               detail = screenSpecs.DisplayName;
            }

            // Writes by slot, not by loop position, which puts the primary first wherever it sits
            // in the list.
            toReturn[newIndex] = name + separator + detail;
            i++;
         }
         return toReturn;
      }

      /// <summary>
      /// Returns the array built by Initialize itself, not a copy; null before Initialize.
      /// </summary>
      public String[] DisplayLogicalNamesGet()
      {
         return logicalNames;
      }

      /// <summary>
      /// Static, so names can be built without an instance; slot 0 gives Primary and slot 3 gives
      /// Secondary.3.
      /// </summary>
      public static String DisplayNameByLogicalIndexGet(int logicalIndex)
      {
         String toReturn = "";
         if (logicalIndex == DISP_PRIMARY)
         {
            toReturn = PRIME_BASENAME;
         }
         else
         {
            toReturn = SCNDY_BASENAME + "." + logicalIndex.ToString();
         }
         return toReturn;
      }
   }
}
