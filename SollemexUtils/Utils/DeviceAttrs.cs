/*
 * Holds the settings of one sound output device: its names, driver GUID, volume and state flags,
 * either defaulted or taken from an enumerated SoundDeviceDescription. Id2 is drawn at
 * construction and drawn again by Clone, so copies made by CloneList never share an Id2 with their
 * source in the Identify list helpers.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	[Serializable]
	public class DeviceAttrs: ICloneable, IIdentify
	{
		private int id2 = 0;
		private int deviceId;
		private string name = "Device";
		private string systemName = "Device";
		private string driverGuid = "unknown";
		private int volume = 1000;
		private bool isProcessed = false;
		private bool enabled = false;
		private bool isInitialized = false;
		private int deviceIndex;


		#region Properties
		
			public int Id2
			{
				get 
				{
					if (id2 == 0)
					{
						id2 = SSUtils.Id2RandomGet(); 
					}
					return id2;
				}
				set  { id2 = value; }
			}
			
			public int DeviceId
			{
				set { deviceId = value; }
				get { return deviceId; }
			}
			
			/// <summary>
			/// Text, Name and LogicalName all read and write the same name field.
			/// </summary>
			public string Text
			{
				set { name = value; }
				get { return name; }
			}

			public string Name
			{
				set { name = value; }
				get { return name; }
			}
			
			public string LogicalName
			{
				set { name = value; }
				get { return name; }
			}
			
			public string SystemName
			{
				set { systemName = value; }
				get { return systemName; }
			}
			
			public string DriverGuid
			{
				set { driverGuid = value; }
				get { return driverGuid; }
			}
			
			public int Volume
			{
				set { volume = value; }
				get { return volume; }
			}

			/// <summary>
			/// Volume is stored in tenths of a percent. The default 1000 reads as 100, setting 55
			/// stores 550, and a stored 555 reads back as 55 because integer division drops the
			/// remainder.
			/// </summary>
			public int VolumeInPercent
			{
				set { volume = value * 10; }
				get { return volume / 10; }
			}

			public bool IsProcessed
			{
				set { isProcessed = value; }
				get { return isProcessed; }
			}

			public bool Enabled
			{
				set { enabled = value; }
				get { return enabled; }
			}

			public bool IsInitialized
			{
				set { isInitialized = value; }
				get { return isInitialized; }
			}

			public int DeviceIndex
			{
				set { deviceIndex = value; }
				get { return deviceIndex; }
			}

		#endregion


		public DeviceAttrs()
		{
			id2 = SSUtils.Id2RandomGet();
		}

		/// <summary>
		/// Attributes of an enumerated driver: its description names it and its GUID, in braces,
		/// identifies it.
		/// </summary>
		public DeviceAttrs(SoundDeviceDescription soundDevDesc) : this()
		{
			systemName = soundDevDesc.Description;
			name = soundDevDesc.Description;
			// The "B" format writes the GUID as 32 hex digits with hyphens, enclosed in braces.
			driverGuid = soundDevDesc.DriverGuid.ToString("B");
			enabled = true;
		}


		public override string ToString()
		{
			return "Device " + deviceIndex.ToString() + ", " + name;
		}

		public object Clone()
		{
			DeviceAttrs aCloneObj = (DeviceAttrs)this.MemberwiseClone();
			// A fresh Id2 keeps the copy distinguishable from the original; every other field,
			// DeviceIndex and DeviceId included, is copied as it is.
			aCloneObj.Id2 = SSUtils.Id2RandomGet();
			return aCloneObj;
		}

		public static List<DeviceAttrs> CloneList (List<DeviceAttrs> listToClone)
		{
			List<DeviceAttrs> aList = new List<DeviceAttrs> ();
			DeviceAttrs att;
			foreach (DeviceAttrs atrOld in listToClone)
			{
				att = (DeviceAttrs)atrOld.Clone();
				aList.Add(att);
			}
			return aList;
		}

		public string SummaryGet()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(SSUtils.ParagraphTitle("Device " + deviceIndex.ToString()));
			sb.AppendLine("Logical Name: " + LogicalName);
			sb.AppendLine("System Name: " + SystemName);
			sb.AppendLine("Guid: " + DriverGuid);
			sb.AppendLine("Volume: " + VolumeInPercent + "%");
			sb.AppendLine("Is Connected/Initialized: " + IsInitialized);
			return sb.ToString();
		}
	}

}
