/*
 * Keeps a list of display specs built from the screens Windows reports, each identified by an id
 * hashed from its device name plus resolution, and answers lookups by id, device name or screen
 * point. DisplaysAcquire must run first: it marks present displays, optionally drops absent ones,
 * records the primary and rebuilds the parallel id and name lists the lookups read. Virtual
 * displays, held in a static list shared by every instance, are aliases, and several lookups first
 * translate a virtual id to its real display id.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq.Expressions;
using System.Management;
using System.Security.Principal;
using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	public class Displays
	{
		public int PrimaryDispIndex;
		public int PrimaryDispId2;
		public ScreenSpecs PrimaryDispScrnSpecs;
		public int ActiveDisplaysCount { get { return DisplayActiveIds.Count; } }
		/// <summary>
		/// When true, displays no longer attached stay in DisplayAllSpecs with IsExtended false, so
		/// they remain in the all-display lists but not in the active ones.
		/// </summary>
		private static bool keepRecentDisplays = false;
		public static bool KeepRecentDisplays
		{
			get { return keepRecentDisplays; }
			set { keepRecentDisplays = value; }
		}

		public static List<VirtualDisplay> VirtualDisplays = new List<VirtualDisplay>();
		public List<int> DisplayAllIds = new List<int>();
		private List<string> DisplayAllNames = new List<string>();
		public string[] DisplayAllNamesArr = new string[0];
		public string[] DisplayPhysicalNamesArr = new string[0];
		public List<int> DisplayPhysicalIds = new List<int>();

		public List<int> DisplayActiveIds = new List<int>();
		public String[] DisplayActiveNames = new string[0];
		private List<ScreenSpecs> DisplayActiveSpecs = new List<ScreenSpecs>();
		public List<ScreenSpecs> DisplayAllSpecs = new List<ScreenSpecs>();

		public Displays() { }

		public void DisplaysAcquire()
		{
			Screen[] screens = Screen.AllScreens;
			int index = 0;
			int displayId = 0;
			string nameWithResolution = "";
			string resolution = "";
			// Every known display is first marked absent; the screen loop below marks the ones
			// still attached.
			foreach(ScreenSpecs specs in DisplayAllSpecs)
			{
				specs.IsExtended = false;
			}

			foreach(Screen screen in screens)
			{
				resolution = screen.Bounds.Size.Width.ToString() + "x" + screen.Bounds.Size.Height.ToString();
				nameWithResolution = screen.DeviceName + ", " + resolution;
				// Because the id includes the resolution, the same monitor at a new resolution
				// gets a new id and is treated as a new display, so a device seen at 1920x1080 and
				// then at 2560x1440 yields two entries.
				displayId = SSUtils.Id2FromString(nameWithResolution);

				ScreenSpecs specs = DisplaySpecsFindById(displayId);
				if(specs == null)											//new display
				{
					var newSpecs = new ScreenSpecs(screen);
					newSpecs.Id2 = displayId;
					newSpecs.Name = nameWithResolution;
					newSpecs.IsExtended = true;
					DisplayAllSpecs.Add(newSpecs);
		
				}
				else														//it exists
				{
					// Only the location is updated here; the size cannot differ because it is part
					// of the id.
					specs.Location = screen.Bounds.Location;
					specs.IsExtended = true;
				}
				if(screen.Primary)
				{
					PrimaryDispId2 = displayId;
				}
				index++;
			}

			if(!keepRecentDisplays)
			{
				// Iterates backwards so RemoveAt does not shift entries still to be checked.
				for(int specsIndex = DisplayAllSpecs.Count - 1; specsIndex > -1; specsIndex--)
				{
					ScreenSpecs specs = DisplayAllSpecs[specsIndex];
					if(!specs.IsExtended)
					{
						DisplayAllSpecs.RemoveAt(specsIndex);
					}
				}
			}

			// PrimaryDispIndex is an index into DisplayAllSpecs, found after removal so that it
			// matches the final list.
			for(int specsIndex = 0; specsIndex < DisplayAllSpecs.Count; specsIndex++)
			{
				ScreenSpecs specs = DisplayAllSpecs[specsIndex];
				if(specs.Id2 == PrimaryDispId2)
				{
					PrimaryDispIndex = specsIndex;
					PrimaryDispScrnSpecs = specs;								//note this is not screen but our version screenspecs.
				}
			}

			DisplayNamesIdsListsCreate();
		}

		/// <summary>
		/// Rebuilds the id and name lists from scratch: the all-display lists hold virtual displays
		/// first, then every physical spec, while the active lists hold only specs marked
		/// IsExtended. DisplayActiveIds and DisplayActiveSpecs are filled together, so the same
		/// index addresses both.
		/// </summary>
		private void DisplayNamesIdsListsCreate()
		{
			DisplayAllIds.Clear();
			DisplayActiveIds.Clear();
			DisplayActiveSpecs.Clear();
			DisplayAllNames.Clear();
			DisplayPhysicalIds.Clear();
			int physicalIndex = 0;
			int physicalCount = DisplayAllSpecs.Count;
			int virtualCount = VirtualDisplays.Count;
			int index = 0;
			foreach(var vdisplay in VirtualDisplays)
			{
				DisplayAllNames.Add(vdisplay.Name);
				DisplayAllIds.Add(vdisplay.Id2);
				index++;
			}
			DisplayPhysicalNamesArr = new string[DisplayAllSpecs.Count];
			physicalIndex = 0;
			foreach(var dispSpecs in DisplayAllSpecs)
			{
				if(dispSpecs.IsExtended)
				{
					DisplayActiveIds.Add(dispSpecs.Id2);
					DisplayActiveSpecs.Add(dispSpecs);
				}
				DisplayAllNames.Add(dispSpecs.Name);
				DisplayAllIds.Add(dispSpecs.Id2);
				DisplayPhysicalNamesArr[physicalIndex] = dispSpecs.Name;
				DisplayPhysicalIds.Add(dispSpecs.Id2);
				index++;
				physicalIndex++;
			}

			DisplayAllNamesArr = new string[DisplayAllIds.Count];
			for(int arrayIndex = 0; arrayIndex < DisplayAllNamesArr.Length; arrayIndex++)
			{
				DisplayAllNamesArr[arrayIndex] = DisplayAllNames[arrayIndex];
			}
			DisplayActiveNames = new string[DisplayActiveSpecs.Count];
			for(int arrayIndex = 0; arrayIndex < DisplayActiveSpecs.Count; arrayIndex++)
			{
				// Active names use LogicalName, whereas the all and physical name arrays use the
				// name-plus-resolution string.
				DisplayActiveNames[arrayIndex] = DisplayActiveSpecs[arrayIndex].LogicalName;
			}

		}

		/// <summary>
		/// Returns null when the id is not active and primaryIfNotFound is false; with it true,
		/// falls back to the primary, which is itself null before DisplaysAcquire.
		/// </summary>
		public ScreenSpecs DisplayActiveSpecsFindById(int aDisplayId2, bool primaryIfNotFound)
		{
			ScreenSpecs screenspec = null;
			int index = DisplayActiveFindIndex(aDisplayId2);
			if(index != -1)
			{
				screenspec = DisplayActiveSpecs[index];
			}
			else
			{
				if(primaryIfNotFound)
				{
					screenspec = PrimaryDispScrnSpecs;
				}
			}
			return screenspec;
		}

		public int DisplayActiveFindIndex(int aDisplayId2)
		{
			int foundIndex = -1;
			int localDisplayId2 = DisplayIdFromVirtualDisplayIdGet(aDisplayId2);
			if(localDisplayId2 != -1)
			{
				aDisplayId2 = localDisplayId2;
			}
			int index = 0;
			foreach(int id in DisplayActiveIds)
			{
				if(id == aDisplayId2)
				{
					foundIndex = index;
					break;
				}
				index++;
			}
			return foundIndex;
		}

		public bool IsDisplayActive(int aDisplayId2)
		{
			bool isActive = false;
			int localDisplayId2 = DisplayIdFromVirtualDisplayIdGet(aDisplayId2);
			if(localDisplayId2 != -1)
			{
				aDisplayId2 = localDisplayId2;
			}
			if(DisplayActiveFindIndex(aDisplayId2) != -1)
			{
				isActive = true;
			}
			return isActive;
		}

		/// <summary>
		/// Returns the position in the combined list, where virtual displays come first: with 2
		/// virtual and 3 physical displays the first physical one is index 2, matching
		/// DisplayAllNamesArr. The id is not translated, so a virtual id finds its own entry.
		/// </summary>
		public int DisplayFindUIIndexById(int aDisplayId2)
		{
			int foundIndex = -1;
			int index = 0;
			foreach(var id in DisplayAllIds)
			{
				if(id == aDisplayId2)
				{
					foundIndex = index;
					break;
				}
				index++;
			}
			return foundIndex;
		}

		private int DisplayFindIndexById(int aDisplayId2)
		{									   
			int foundIndex = -1;

			int localDisplayId2 = DisplayIdFromVirtualDisplayIdGet(aDisplayId2);
			if(localDisplayId2 != -1)
			{
				aDisplayId2 = localDisplayId2;
			}

			int index = 0;
			foreach(var specs in DisplayAllSpecs)
			{
				if(specs.Id2 == aDisplayId2)
				{
					foundIndex = index;
					break;
				}
				index++;
			}
			return foundIndex;
		}

		/// <summary>
		/// Returns -1 when the id belongs to no virtual display, which callers take to mean the id
		/// is already a real one.
		/// </summary>
		public int DisplayIdFromVirtualDisplayIdGet(int aDisplayId2)
		{
			int foundRealId2 = -1;
			foreach(var vDisplay in VirtualDisplays)
			{
				if(vDisplay.Id2 == aDisplayId2)
				{
					foundRealId2 = vDisplay.RealDisplayId2;
					break;
				}
			}
			return foundRealId2;
		}

		public int VirtualDisplayIndexFromId(int aDisplayId2)
		{
			int foundIndex = -1;
			int index = 0;
			foreach(var vDisplay in VirtualDisplays)
			{
				if(vDisplay.Id2 == aDisplayId2)
				{
					foundIndex = index;
					break;
				}
				index++;
			}
			return foundIndex;
		}

		public ScreenSpecs DisplaySpecsFindById(int aDisplayId2, bool primaryIfNotFound)
		{
			ScreenSpecs specs = null;
			int localDisplayId2 = DisplayIdFromVirtualDisplayIdGet(aDisplayId2);		//get real id if a virtual id.
			if(localDisplayId2 != -1)
			{
				aDisplayId2 = localDisplayId2;
			}
			int index = DisplayFindIndexById(aDisplayId2);
			if(index != -1)	
			{
				specs = DisplayAllSpecs[index];
			}

			if(primaryIfNotFound && specs == null)
			{
				specs = PrimaryDispScrnSpecs;								//use the primary if one was not found.
			}
			return specs;
		}

		public ScreenSpecs DisplaySpecsFindById(int aDisplayId2)
		{
			return DisplaySpecsFindById(aDisplayId2, false);
		}

		/// <summary>
		/// A virtual id returns the virtual display's own name rather than its real display's;
		/// physical ids return the name-plus-resolution string, including displays no longer
		/// attached if they were kept.
		/// </summary>
		public string DisplayLogicalNameByIdIncludeVirtual(int aDisplayId2)
		{
			string name = "Display Id Not Found";
			foreach(var vdisplay in VirtualDisplays)
			{
															   
				if(vdisplay.Id2 == aDisplayId2)
				{
					return vdisplay.Name;
				}
			}
			int index = 0;
			foreach(var id in DisplayPhysicalIds)
			{
				if(id == aDisplayId2)
				{
					return DisplayPhysicalNamesArr[index];
				}
				index++;
			}
			return name;
		}

		/// <summary>
		/// Unlike the virtual-inclusive version, a virtual id is translated to its real display and
		/// that display's LogicalName is returned.
		/// </summary>
		public string DisplayLogicalNameById(int aDisplayId2)
		{
			string deviceName = "Display Id Not Found";
			int index = DisplayFindIndexById(aDisplayId2);
			if(index != -1)	
			{
				deviceName = DisplayAllSpecs[index].LogicalName;
			}
			return deviceName;
		}

		/// <summary>
		/// With extendedDisplaysOnly, displays not currently attached are skipped; the first
		/// matching SystemName wins.
		/// </summary>
		public ScreenSpecs DisplaySpecsBySystemNameGet(string systemName, bool extendedDisplaysOnly)		// \\.DISPLAY
		{
			ScreenSpecs foundSpecs = null;
			foreach(var specs in DisplayAllSpecs)
			{
				if(extendedDisplaysOnly)
				{
					if(!specs.IsExtended)
					{
						continue;
					}
				}
				if(specs.SystemName == systemName)
				{
					foundSpecs = specs;
					break;
				}
			}
			return foundSpecs;
		}

		/// <summary>
		/// Falls back to the primary display when the id is unknown, so DisplaysAcquire must have
		/// run for the primary to exist. Example: a display at (1920, 0) with offset (100, 50)
		/// gives (2020, 50).
		/// </summary>
		public Point AbsoluteLocationGet(int aDisplayId2, Point aRelativeOffset)
		{
			ScreenSpecs dispSpec = DisplaySpecsFindById(aDisplayId2, true);
			int displayLocx = dispSpec.Location.X;
			int displayLocy = dispSpec.Location.Y;
			int relOffX = aRelativeOffset.X;
			int relOffY = aRelativeOffset.Y;

			int absX = displayLocx + relOffX;
			int absY = displayLocy + relOffY;
			var aplsLocation = new Point(absX, absY);
			return aplsLocation;
		}

		//note:  absoluteLocation can be a display coord or a window coord.
		public Point RelativeOffsetGet(Point absoluteLocation)
		{										
			// Screen.FromPoint returns the nearest screen for points off every screen, so the
			// clamping below pulls such a point onto that screen's edge.
			Screen screen = Screen.FromPoint(absoluteLocation);							//.NET function
			var screenDeviceName = screen.DeviceName;									//for displays only.  For windows use ScreenFromHandle
			var specs = DisplaySpecsBySystemNameGet(screenDeviceName, true);		//\\.DISPLAY
			// Logs and returns (0, 0) when the screen has no active spec, such as before
			// DisplaysAcquire.
			if(specs == null)
			{
				SSUtils.WriteMessageToAppLog("Error: RelativeOffsetGet - Location not on display: " + screenDeviceName + ", " + absoluteLocation.ToString());
				return new Point();
			}
			int absoluteX = absoluteLocation.X;
			int absoluteY = absoluteLocation.Y;
			var recBounds = specs.Bounds;

			// Example: bounds at X 1920 with width 1920 and a point at X 4000 clamps to Right
			// 3840, giving offset X 1920. Right and Bottom are one past the last pixel, so an
			// offset can equal the width or height.
			if(absoluteLocation.X < recBounds.Left)										//account for windows dropbeyond left edge
			{
				absoluteX = recBounds.Left;
			}
			else if(absoluteLocation.X > recBounds.Right)
			{
				absoluteX = recBounds.Right;											//account for windows dropbeyond right edge
			}
			if(absoluteLocation.Y < recBounds.Top)
			{							
				absoluteY = recBounds.Top;												//account for windows dropbeyond left top
			}
			else if(absoluteLocation.Y > recBounds.Bottom)
			{
				absoluteY =  recBounds.Bottom;											//account for windows dropbeyond bottom
			}

			int relOffX = absoluteX - recBounds.X;
			int relOffY = absoluteY - recBounds.Y;
			var relOffset = new Point(relOffX, relOffY);
			return relOffset;
		}

		public int DisplayId2GetByAbsLoc(Point absoluteLocation)						//returns displayid2
		{															   
			int foundId2 = -1;
			Screen screen = Screen.FromPoint(absoluteLocation);							//.NET function
			var screenDeviceName = screen.DeviceName;									//for displays only.  For windows use ScreenFromHandle
			var specs = DisplaySpecsBySystemNameGet(screenDeviceName, true);		//\\.DISPLAY
			// Returns -1, after logging, when the point's screen has no active spec.
			if(specs == null)
			{
				SSUtils.WriteMessageToAppLog("Error: Id2GetByAbsLoc - Location not on display: " + screenDeviceName + ", " + absoluteLocation.ToString());
				return -1;
			}
			foundId2 = specs.Id2;
			return foundId2;
		}
	}		//class Displays
}				//namespace
