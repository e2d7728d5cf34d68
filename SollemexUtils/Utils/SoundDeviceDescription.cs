using System;

namespace Sollemex.Utils
{
	/// <summary>
	/// One sound driver as the sound system enumerates it: its driver GUID and description.
	/// DeviceAttrs are built from it.
	/// </summary>
	public class SoundDeviceDescription
	{
		private Guid driverGuid;
		private string description;

		public SoundDeviceDescription(Guid driverGuidIn, string descriptionIn)
		{
			driverGuid = driverGuidIn;
			description = descriptionIn;
		}

		public Guid DriverGuid
		{
			get { return driverGuid; }
		}

		public string Description
		{
			get { return description; }
		}
	}
}
