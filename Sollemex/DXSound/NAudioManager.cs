using System;
using System.Collections.Generic;
using System.Windows;

using NAudio.Wave;
using Sollemex.Utils;
using Sollemex.UtilsBase;
using NAudio.Dsp;
using Sollemex.DXSoundBase;
using Sollemex.CLibBase;
using NAudio.CoreAudioApi;
using Sollemex.CLib;

namespace Sollemex.DXSound {
	public class NAudioManager {
		private const int NOT_FOUND = -1;
		private const int VOL_NORMALIZED_RANGE = 1000;

		private static bool isMuted = false;
		private static int deviceCount = 0;
		private static int deviceCountWaveIn = 0;

		public static List<string> deviceNamesOnInit = new List<string>();
		public static List<string> deviceNamesOnInitWaveIn = new List<string>();

		// Message Handling delegate used to send a message to other classes that are subscribed
		public delegate void theMessageCallbackHandler(string message, Severity severity, bool logMsg);
		private static theMessageCallbackHandler messageUICallbackHandler;

		// used to call a message (event) directly in the owner calling class.
		public static theMessageCallbackHandler MessageUICallbackHandler {
			get { return messageUICallbackHandler; }
			set { messageUICallbackHandler = value; }
		}


		public static bool IsMuted {
			get { return isMuted; }
			set { isMuted = value; }
		}

		public static int DeviceCount {
			get { return deviceCount; }
		}

		public static int DeviceCountWaveIn {
			get { return deviceCountWaveIn; }
			set { deviceCountWaveIn = value; }
		}

		private static DeviceAttrs deviceDefaultPlayback = null;
		public static DeviceAttrs DeviceDefaultPlayback {
			get { return deviceDefaultPlayback; }
			set { deviceDefaultPlayback = value; }
		}

		public static List<DeviceAttrs> activeDeviceList = new List<DeviceAttrs>();
		public static List<DeviceAttrs> deviceAttrsListWaveIn = new List<DeviceAttrs>();

		// Core Audio calls the client on every change of the playback devices; the enumerator that
		// registered it has to stay alive for the calls to come.
		private static MMDeviceEnumerator notificationEnumerator = null;
		private static NotificationClientImplementation notificationClient = null;


		#region Constructor
		public NAudioManager() {
			deviceCount = NAudio.Wave.WaveOut.DeviceCount;
			deviceCountWaveIn = NAudio.Wave.WaveIn.DeviceCount;
		}

		#endregion

		#region Public Functions
		public static int DeviceIdVerifyValid(int deviceId) {
			// device id must not be larger that number of devices - minus default device - minus 1 (for zero based)
			if (deviceId > (activeDeviceList.Count - 2) | deviceId < 0) {
				return NOT_FOUND;
			} else {
				return deviceId;
			}
		}


		public static bool IsAllowedNAudioFormat(string fileName) {
			bool result = false;
			string extName = "";
			if (fileName != null) {
				extName = System.IO.Path.GetExtension(fileName);
				extName = SSUtils.FileExtRemoveDot(extName);
				int isFound = SSUtils.IndexOfStringInArray(SSUtils.mediaTypeNAudio, extName, true);
				if (isFound != NOT_FOUND) {
					result = true;
				}
			}
			return result;
		}


		public static void DevicesAcquireWaveIn() {
			// called from SoundDXManger for each initialization
			// must clear all stored activity in each deviceAttrsList object
			deviceNamesOnInitWaveIn = new List<string>();
			List<WaveIn> waveInList = new List<WaveIn>();
			int waveInDeviceCount = WaveIn.DeviceCount;
														  
			DeviceAttrs tempDevAttrs;

			string devName = "";
			string endpointGuid = "";
			string nameHash = "";

			NAudioManager.deviceAttrsListWaveIn.Clear();

			// start with temp deviceAttrsList from SoundDXManager
			// add Windows Audio Driver names to all active playback devices
			// we will need this to locate the Windows Audio for volume and peak meters

			// NAudio's WaveIn (winmm) does not give us the driver names we need for volume control and peak meter monitoring
			// The code below places the driver name in the deviceAttrs object
			for (int i = 0; i < waveInDeviceCount; i++) {
				// must do this step first since NAudio has to load its devices first
				WaveInCapabilities dc = WaveIn.GetCapabilities(i);
				deviceNamesOnInitWaveIn.Add(dc.ProductName);

				// create a new DeviceAttrs object with default values
				tempDevAttrs = new DeviceAttrs();

				// ensure name is unique. 
				// if unique, this returns the original name
				// if not unique, alters the new name addind a counter to make it unique
				devName = Identify.NameGetUnique(dc.ProductName, NAudioManager.deviceAttrsListWaveIn);

				// set all values except DriverGuid
				tempDevAttrs.SystemName = devName;
				tempDevAttrs.LogicalName = devName;
				tempDevAttrs.DeviceId = i;                               // This index is the NAudio WaveIn/WaveOut device number
				tempDevAttrs.DeviceIndex = i;       // This index corresponds to the device collection on the device combo boxes

				// Make Driver GUID from name (The final device ID)
				nameHash = CUtils.Ch(devName, HashType.MD5);
				nameHash = nameHash.ToLower();
				Guid tempGuid = new Guid(nameHash);
				tempDevAttrs.DriverGuid = tempGuid.ToString("B");

				tempDevAttrs.Enabled = true;
				tempDevAttrs.IsProcessed = false;

				// add to deviceAttrsList in SoundDXManager
				NAudioManager.deviceAttrsListWaveIn.Add(tempDevAttrs);
			}		// end loop over DS devices

			// get WASAPI device names from CoreAudioDevices
			MMDeviceCollection captureEndpoints = new MMDeviceEnumerator().EnumerateAudioEndPoints(DataFlow.Capture, NAudio.CoreAudioApi.DeviceState.Active);
			int i2 = 0;
			foreach (var device in captureEndpoints) {
				tempDevAttrs = NAudioManager.deviceAttrsListWaveIn[i2];
				//Matches both types of ID (DEV ID=5, DIR ID= 3B0EECCD6)
				string endpointId = device.ID;
				int startIdx = (endpointId.LastIndexOf(".")) + 1;
				endpointGuid = endpointId.Substring(startIdx);
				
				// NAudio doesn't load driver names until it is used.  Those names are shortened.  The 
				// Following function finds those names based on order loaded and partial name and 
				// replaces the name with the friendly name.  The name on driver must be unique.
				NAudioManager.ReplaceWithFriendlyName(device.FriendlyName, endpointGuid, NAudioManager.deviceAttrsListWaveIn, deviceNamesOnInitWaveIn);

				i2++;
			}


			// Set IDs for all devices
			foreach (DeviceAttrs tda in NAudioManager.deviceAttrsListWaveIn) {
				tda.IsInitialized = true;
				tda.Id2 = Identify.Id2GetUnique(NAudioManager.deviceAttrsListWaveIn);
			}
		}


		public static void DevicesAcquire() {
			// called from SoundDXManger for each initialization
			// must clear all stored activity in each deviceAttrsList object
			deviceNamesOnInit = new List<string>();
			Guid driverGuid;
			driverGuid = new Guid();
			string testGuidStr = driverGuid.ToString("B");

			string nameHash = "";

			activeDeviceList.Clear();

			// start with temp deviceAttrsList from SoundDXManager
			// add Windows Audio Driver names to all active playback devices
			// we will need this to locate the Windows Audio for volume and peak meters

			// NAudio's WaveOut (winmm) does not give us the driver names we need for volume control and peak meter monitoring
			// The code below places the driver name in the deviceAttrs object

			// we can combine the two since both use the same ordering

			// Add default device first
			DeviceAttrs tDevAttrs = SoundDXManager.DeviceAttrForDefaultPlaybackGet();
			activeDeviceList.Add(tDevAttrs);
			deviceNamesOnInit.Add(tDevAttrs.SystemName);

			// Add mmDevice after doing default device.
			int mmDevCount = 0;
			deviceCount = WaveOut.DeviceCount;
			string devName = "";
			string endpointGuid = "";
			for (int i = 0; i < deviceCount; i++) {
				// must do this step first since NAudio has to load its devices first
				WaveOutCapabilities dc = WaveOut.GetCapabilities(i);
				deviceNamesOnInit.Add(dc.ProductName);

				// create a new DeviceAttrs object with default values
				tDevAttrs = new DeviceAttrs();

				// ensure name is unique. 
				// if unique, this returns the original name
				// if not unique, alters the new name addind a counter to make it unique
				devName = Identify.NameGetUnique(dc.ProductName, activeDeviceList);

				// set all values except DriverGuid
				tDevAttrs.SystemName = devName;
				tDevAttrs.LogicalName = devName;
				tDevAttrs.DeviceId = i;						// This index is the NAudio WaveIn/WaveOut device number
				tDevAttrs.DeviceIndex = (mmDevCount + 1);   // This index corresponds to the device collection on the device combo boxes

				// Make Driver GUID from name (The final device ID)
				nameHash = CUtils.Ch(devName, HashType.MD5);
				nameHash = nameHash.ToLower();
				Guid tempGuid = new Guid(nameHash);
				tDevAttrs.DriverGuid = tempGuid.ToString("B");

				tDevAttrs.Enabled = true;
				tDevAttrs.IsProcessed = false;

				// add to deviceAttrsList in SoundDXManager
				activeDeviceList.Add(tDevAttrs);

				if(i == 0)
					deviceDefaultPlayback = tDevAttrs;

				mmDevCount++;
			}

			// get WASAPI device names from CoreAudioDevices
			if (notificationClient == null) {
				notificationEnumerator = new MMDeviceEnumerator();
				notificationClient = new NotificationClientImplementation();
				notificationEnumerator.RegisterEndpointNotificationCallback(notificationClient);
			}
			MMDeviceCollection renderEndpoints = new MMDeviceEnumerator().EnumerateAudioEndPoints(DataFlow.Render, NAudio.CoreAudioApi.DeviceState.Active);
			mmDevCount = 0;
			foreach (var device in renderEndpoints) {
				tDevAttrs = NAudioManager.activeDeviceList[mmDevCount];

				//Matches both types of ID (DEV ID=5, DIR ID= 3B0EECCD6)
				string endpointId = device.ID;
				int startIdx = (endpointId.LastIndexOf(".")) + 1;
				endpointGuid = endpointId.Substring(startIdx);

				// NAudio doesn't load driver names until it is used.  Those names are shortened.  The 
				// Following function finds those names based on order loaded and partial name and 
				// replaces the name with the friendly name.  The name on driver must be unique.
				NAudioManager.ReplaceWithFriendlyName(device.FriendlyName, endpointGuid, NAudioManager.activeDeviceList, deviceNamesOnInit);

				mmDevCount++;
			}

			// Set IDs for all devices
			foreach (DeviceAttrs tda in NAudioManager.activeDeviceList) {
				tda.IsInitialized = true;
				tda.Id2 = Identify.Id2GetUnique(NAudioManager.activeDeviceList);
			}
		}


		// Called by NotificationClientImplementation when Windows adds, removes or changes a device:
		// the playback device list is read again.
		public static void OutputDevicesChangedNotify() {
			DevicesAcquire();
		}


		public static void ReplaceWithFriendlyName(string friendlyName, string guidId, List<DeviceAttrs> aDeviceAttrsList, List<string> namesOnInit) {
			// The index of this function corresponds to the WaveOut.DeviceEnum.
			// The order coming from the Windows Driver is not important.
			int lgth = 0;
			string partiallyMatchedID = "";
			int j = 0;

			foreach (DeviceAttrs device in aDeviceAttrsList) {
				// Drivers already processed are skipped
				if (!device.IsProcessed) {
					partiallyMatchedID = namesOnInit[j];
					if (partiallyMatchedID == friendlyName) {
						device.DriverGuid = guidId;
						device.IsProcessed = true;
						break;
					} else {
						// since this list already has default device inserted, begin at zero and avoid testing the default device against itself.
						lgth = Math.Min(partiallyMatchedID.Length, friendlyName.Length);
						if (partiallyMatchedID.Substring(0, lgth) == friendlyName.Substring(0, lgth)) {
							friendlyName = Identify.NameGetUnique(friendlyName, aDeviceAttrsList);
							device.SystemName = friendlyName;
							device.LogicalName = friendlyName;
							device.DriverGuid = guidId;
							device.IsProcessed = true;
							break;
						}
					}
				}
				j++;
			}
		}


		public static float GetNAVolume(int volumeIn) {
			return ((float) volumeIn / VOL_NORMALIZED_RANGE);
		}
		#endregion
	}
}
