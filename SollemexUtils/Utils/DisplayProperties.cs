/*
 * Gathers information on attached displays from two sources and merges it.
 * EnumDisplayDevicesAcquire.Acquire asks user32 EnumDisplayDevices for each desktop-attached
 * adapter and its first monitor. It records GDI name, card name, card id, monitor name and a model
 * cut from the monitor's device id. EDIDDisplaysAcquire.Acquire reads the registry under
 * Enum\DISPLAY, making one DisplayProperties per model subkey with resolution and name parsed from
 * its EDID block. DisplayPropsMergeEDIDInfo then matches the two lists by DisplayModel and copies
 * name and resolution into the first, so both acquisitions must run before it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    /// <summary>
    /// DisplayProperties data object class
    /// </summary>
    public class DisplayProperties
    {
        /// <summary>
        /// Fallbacks that the merge writes into a matched entry whose name or model is empty.
        /// </summary>
        public const string GENERIC_MODELNAME = "Generic PnP Monitor";
        public const string GENERIC_MODELID = "GNRPNP1";
        private String displayGDIName = "";
        private String displayModel = "";
        private String displayName = "";
        /// <summary>
        /// Stays 0 by 0 until the EDID scan or the merge sets it.
        /// </summary>
        private Size resolution;
        private String graphicsCardName = "";
        private String graphicsCardGUID = "";

        public String GraphicsCardGUID
        {
            get { return graphicsCardGUID; }
            set { graphicsCardGUID = value; }
        }
        public String DisplayGDIName
        {
            get { return displayGDIName; }
            set { displayGDIName = value;  }
        }
        public String DisplayModel
        {
            get { return displayModel; }
            set { displayModel = value;  }
        }
        public String DisplayName
        {
            get { return displayName; }
            set { displayName = value;  }
        }
        public Size Resolution
        {
            get { return resolution; }
            set { resolution = value;  }
        }
        public String GraphicsCardName
        {
            get { return graphicsCardName; }
            set { graphicsCardName = value;  }
        }

        public DisplayProperties() { }

        /// <summary>
        /// Splits on backslash and keeps the second segment, so "A\B\C" gives "B". The merge can
        /// match this entry only when that segment equals a model subkey name under Enum\DISPLAY.
        /// Empty input returns without logging; input without a backslash is logged and leaves
        /// DisplayModel unchanged.
        /// </summary>
        public void DisplayModelFromDeviceIDParmsSet(string deviceIDParms)
        {
            if (String.IsNullOrEmpty(deviceIDParms))
            { return; }
            char[] sep = { '\\' };
            string[] parms = deviceIDParms.Split(sep);
            if (parms.Length >= 2)
            {
                this.DisplayModel = parms[1];
            }
            else
            {
                SSUtils.WriteMessageToAppLog("Warning: Display Properties - DisplayModel could not be parsed from deviceID parms: " + deviceIDParms);
            }
        }

        /// <summary>
        /// Case-sensitive exact compare with no break, so the last match wins. Returns null for an
        /// empty model, a null list or no match.
        /// </summary>
        public static DisplayProperties DisplayPropsFindByModel(string aDisplayModel, List<DisplayProperties> aDisplayPropsList)
        {
            DisplayProperties foundDisplayProps = null;
            if (String.IsNullOrEmpty(aDisplayModel))
            { return null; }
            if (aDisplayPropsList == null)
            { return null; }
            foreach (DisplayProperties dispProps in aDisplayPropsList)
            {
                if (dispProps.DisplayModel == aDisplayModel)
                { 
                    foundDisplayProps = dispProps; 
                }
            }
            return foundDisplayProps;
        }

        /// <summary>
        /// Same search, keyed on DisplayGDIName.
        /// </summary>
        public static DisplayProperties DisplayPropsFindByGDIName(string aDisplayGDIName, List<DisplayProperties> aDisplayPropsList)
        {
            DisplayProperties foundDisplayProps = null;
            if (String.IsNullOrEmpty(aDisplayGDIName))
            { return null; }
            if (aDisplayPropsList == null)
            { return null; }
            foreach (DisplayProperties dispProps in aDisplayPropsList)
            {
                if (dispProps.DisplayGDIName == aDisplayGDIName)
                { 
                    foundDisplayProps = dispProps; 
                }
            }
            return foundDisplayProps;
        }

        /// <summary>
        /// Merge the info in the EDID list into the main final list
        /// </summary>
        public static void DisplayPropsMergeEDIDInfo(List<DisplayProperties> finalDisplayPropsList, List<DisplayProperties> EDIDDisplayPropsList)
        {
            // A null list on either side is logged and nothing is merged.
            if (finalDisplayPropsList == null)
            {
                SSUtils.WriteMessageToAppLog("Warning: Display Properties Merge - EnumDisplayDevices returned a null list.");
                return;
            }
            if (EDIDDisplayPropsList == null)
            {
                SSUtils.WriteMessageToAppLog("Warning: Display Properties Merge - EDID query returned a null list.");
                return;
            }

            DisplayProperties foundDisplayProps = null;
            // Each EDID entry is looked up in the final list. When several final entries share a
            // model, only the last one is updated. EDID entries without a match are dropped.
            foreach (DisplayProperties EDIDDispProps in EDIDDisplayPropsList)
            {
                foundDisplayProps = DisplayProperties.DisplayPropsFindByModel(EDIDDispProps.DisplayModel, finalDisplayPropsList);
                if (foundDisplayProps != null)
                {
                    // A non-empty EDID name overrides the name from EnumDisplayDevices. The
                    // generic name is used only when neither source gave one.
                    if (!String.IsNullOrEmpty(EDIDDispProps.DisplayName))
                    {
                        foundDisplayProps.DisplayName = EDIDDispProps.DisplayName;
                    }
                    if (String.IsNullOrEmpty(foundDisplayProps.DisplayName))
                    { foundDisplayProps.DisplayName = GENERIC_MODELNAME; }
                    if (String.IsNullOrEmpty(foundDisplayProps.DisplayModel))
                    { foundDisplayProps.DisplayModel = GENERIC_MODELID; }
                    // Copied unconditionally, so an EDID entry whose resolution could not be read
                    // sets 0 by 0.
                    foundDisplayProps.Resolution = EDIDDispProps.Resolution;
                }
            }
        }
    }

    /// <summary>
    /// This class defines the methods, structures, enums needed to call the EnumDisplayDevices SDK API
    /// </summary>
    public class EnumDisplayDevicesAcquire
    {
        /// <summary>
        /// Bit values of DISPLAY_DEVICE.StateFlags; [Flags] lets HasFlag test each bit separately.
        /// </summary>
        [Flags]
        public enum DisplayDeviceStateFlags
        {
            /// <summary>The device is part of the desktop.</summary>
            AttachedToDesktop = 0x1,
            MultiDriver = 0x2,
            /// <summary>The primary desktop is on the device.</summary>
            PrimaryDevice = 0x4,
            /// <summary>Represents a pseudo device used to mirror application drawing for remoting or other purposes.</summary>
            MirroringDriver = 0x8,
            /// <summary>The device is VGA compatible.</summary>
            VGACompatible = 0x10,
            /// <summary>The device is removable; it cannot be the primary display.</summary>
            Removable = 0x20,
            /// <summary>The device has more display modes than its output devices support.</summary>
            ModesPruned = 0x8000000,
            Remote = 0x4000000,
            Disconnect = 0x2000000
        }

        /// <summary>
        /// Sequential ANSI layout with fixed-size inline strings, so it marshals as the Win32
        /// DISPLAY_DEVICE structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DISPLAY_DEVICE
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;
            [MarshalAs(UnmanagedType.U4)]
            public DisplayDeviceStateFlags StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }

        /// <summary>
        /// Sdk method.
        /// </summary>
        /// <param name="lpDevice"></param>
        /// <param name="iDevNum"></param>
        /// <param name="lpDisplayDevice"></param>
        /// <param name="dwFlags"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        /// <summary>
        /// Replaced with a new list on each Acquire, so a list a caller held earlier keeps the old
        /// results.
        /// </summary>
        public List<DisplayProperties> DisplayPropsList = new List<DisplayProperties>();

        /// <summary>
        /// This method is intended to find the display device information and fill in the Displays list.
        /// </summary>
        public void Acquire()
        {
            DisplayPropsList = new List<DisplayProperties>();
            DISPLAY_DEVICE d = new DISPLAY_DEVICE();
            // The API requires cb to hold the marshaled size of the structure. It is set again at
            // the end of each pass before the next call.
            d.cb = System.Runtime.InteropServices.Marshal.SizeOf(d);

            try
            {    
                // Enumerates adapters by index until the API returns false.
                for (uint id = 0; EnumDisplayDevices(null, id, ref d, 0); id++)
                {
                    //If device is not AttachedToDesktop then skip it.
                    if (!d.StateFlags.HasFlag(DisplayDeviceStateFlags.AttachedToDesktop))
                    {
                        d.cb = System.Runtime.InteropServices.Marshal.SizeOf(d);
                        continue;
                    }
                    DisplayProperties disp = new DisplayProperties();
                    disp.DisplayGDIName = d.DeviceName;
                    disp.GraphicsCardName = d.DeviceString;
                    disp.GraphicsCardGUID = d.DeviceID;
                    // Passing the adapter name asks for its first monitor (index 0) and overwrites
                    // d, so the adapter fields are copied out first. Only one monitor per adapter
                    // is recorded.
                    EnumDisplayDevices(d.DeviceName, 0, ref d, 0);
                    disp.DisplayName = d.DeviceString; // may be just a delimiter, like '?' if not accurate
                    disp.DisplayModelFromDeviceIDParmsSet(d.DeviceID);
                    DisplayPropsList.Add(disp);
                     d.cb = System.Runtime.InteropServices.Marshal.SizeOf(d);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the enumeration, but entries added before it stay in the
                // list.
                SSUtils.WriteMessageToAppLog("Error: Display Properties Acquire - EnumDisplayDevices error. " + ex.Message);
            }
        }
    }

    /// <summary>
    /// This class defines the methods, structures, enums needed to parse the  EDIDDisplays data obtained from the registry entry
    /// </summary>
    public class EDIDDisplaysAcquire
    {
        public string PnPID { get; set; }

        public string SerialNumber { get; set; }

        public string Model { get; set; }

        public string MonitorID { get; set; }

        public EDIDDisplaysAcquire(string sPnPID, string sSerialNumber, string sModel, string sMonitorID)
        {
            PnPID = sPnPID;
            SerialNumber = sSerialNumber;
            Model = sModel;
            MonitorID = sMonitorID;
        }

        public EDIDDisplaysAcquire() { }

        /// <summary>
        /// Static, so one list is shared by all callers and replaced by each Acquire call.
        /// </summary>
        public static List<DisplayProperties> DisplayPropsList = new List<DisplayProperties>();
        
        /// <summary>
        /// Extract resolution info from edid byte array
        /// </summary>
        /// <param name="edid">Un-parsed edid byte array containing resolution info</param>
        /// <returns></returns>
        private static Size ExtractResolution(byte[] edid)
        {
            // Returns 0 by 0 for a null array or when reading the bytes fails.
            Size edidResolution = new Size();
            try
            {
                if (edid != null)
                {
                    //Horizontal resolution = higher 4 bits of byte 58 + byte 56. 
                    //Vertical resolution = higher 4 bits of byte 61 + byte 59. 
                    int resHrzn = (((int)edid[58] >> 4) << 8 | edid[56]);
                    // Each value is 12 bits: four bits shifted into bits 8 to 11 above a full
                    // byte. For example, byte 58 = 0x40 and byte 56 = 0x80 give (4 << 8) | 0x80 =
                    // 1152. An array shorter than 62 bytes throws, and the error is logged below.
                    int resVert = (((int)edid[61] >> 4) << 8 | edid[59]);
                    edidResolution = new System.Drawing.Size(resHrzn, resVert);
                }
            }
            catch (Exception ex)
            {
                SSUtils.WriteMessageToAppLog("Error: EDID Displays Acquire - Extract Resolution error. " + ex.Message);
            }

            return edidResolution;
        }

        /// <summary>
        /// Method for starting the acquisition process
        /// </summary>
        public static void Acquire()
        {
            // Rebuilt on every call.
            DisplayPropsList = new List<DisplayProperties>();
            Microsoft.Win32.RegistryKey displayKey = Microsoft.Win32.Registry.LocalMachine;
            string subDisplayKey = @"SYSTEM\CurrentControlSet\Enum\DISPLAY";
            bool failure = false;
            try
            {
                // If the key is absent OpenSubKey returns null and nothing is added; an exception
                // here is logged instead.
                displayKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subDisplayKey);
            }
            catch (Exception ex)
            {
                failure = true;
                SSUtils.WriteMessageToAppLog("Error: EDID Displays Acquire - Get DISPLAY SubKey failed. " + ex.Message);
            }
            if (!failure && displayKey != null)
            {
                foreach (String modelName in displayKey.GetSubKeyNames())
                {
                    RegistryKey modelKey = displayKey.OpenSubKey(modelName);
                    if (modelKey != null)
                    {
                        // One entry per model subkey, added before any EDID is read, so models
                        // without an EDID still appear with no name and 0 by 0. Every instance
                        // under the model writes into this same entry, so the last instance with
                        // an EDID sets resolution and name.
                        DisplayProperties disp = new DisplayProperties();
                        DisplayPropsList.Add(disp);
                        disp.DisplayModel = modelName;
                        foreach (String dInstance in modelKey.GetSubKeyNames())
                        {
                            RegistryKey instance = modelKey.OpenSubKey(dInstance);
                            if (instance != null)
                            {
                                if (instance.GetSubKeyNames().Contains("Device Parameters"))
                                {
                                    RegistryKey deviceParameters = instance.OpenSubKey("Device Parameters");
                                    string plugNplayModelName = "";
                                    // Four-character tag that each descriptor is searched for to
                                    // find the one holding the monitor name.
                                    string monitorNameTag = new string((char)0x0, 3) + ((char)0xFC);

                                    byte[] edid = deviceParameters.GetValue("EDID", null) as byte[];
                                    if (edid != null)
                                    {
                                        Size res = ExtractResolution(edid);
                                        disp.Resolution = res;

                                        // Four 18-byte descriptor blocks at offsets 54, 72, 90 and
                                        // 108, each decoded with Encoding.Default.
                                        var descriptorsArray = new string[] { Encoding.Default.GetString(edid, 54, 18), 
                                                                                Encoding.Default.GetString(edid, 72, 18), 
                                                                                Encoding.Default.GetString(edid, 90, 18), 
                                                                                Encoding.Default.GetString(edid, 108, 18) };
                                        foreach (var data in descriptorsArray)
                                        {
                                            if (data.Contains(monitorNameTag))
                                            {
                                                // Drops the first four characters, the tag's length,
                                                // then removes nul characters and trims. If more
                                                // than one descriptor matches, the last one wins.
                                                plugNplayModelName = data.Substring(4).Replace("\0", "").Trim();
                                                disp.DisplayName = plugNplayModelName;
                                            }
                                        }
                                    }
                                    // Each key opened in this loop is closed after use.
                                    deviceParameters.Close();
                                }

                                instance.Close();
                            }
                        }
                        modelKey.Close();
                    }
                }
                displayKey.Close();
            }
        }
    }
}
