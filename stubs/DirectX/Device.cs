// Stand-in for Managed DirectX DirectSound (Microsoft.DirectX / Microsoft.DirectX.DirectSound), a Windows
// device API that no package registry serves. It plays nothing aloud: buffers read a WAV file's format and
// length and follow the clock. Only the members that Sollemex calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectSound
{
    public enum CooperativeLevel
    {
        Priority = 2,
    }

    /// <summary>
    /// One sound driver as DirectSound enumerates it.
    /// </summary>
    public struct DeviceInformation
    {
        private Guid driverGuid;
        private string description;

        internal DeviceInformation(Guid driverGuid, string description)
        {
            this.driverGuid = driverGuid;
            this.description = description;
        }

        public Guid DriverGuid { get { return driverGuid; } }
        public string Description { get { return description; } }
    }

    /// <summary>
    /// The sound drivers of the machine. The stand-in has one: the primary sound driver, whose GUID
    /// is Guid.Empty as in DirectSound's enumeration.
    /// </summary>
    public class DevicesCollection : IEnumerable<DeviceInformation>
    {
        internal static readonly DeviceInformation[] Drivers = new DeviceInformation[]
        {
            new DeviceInformation(Guid.Empty, "Primary Sound Driver"),
        };

        public IEnumerator<DeviceInformation> GetEnumerator()
        {
            return ((IEnumerable<DeviceInformation>)Drivers).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Capabilities of a device. The stand-in device mixes in software at any rate DirectSound allows.
    /// </summary>
    public struct Caps
    {
        private const int FrequencyMin = 100;     // DSBFREQUENCY_MIN
        private const int FrequencyMax = 200000;  // DSBFREQUENCY_MAX

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("EmulatedDriver: True");
            sb.AppendLine("ContinuousRate: True");
            sb.AppendLine("MinSecondarySampleRate: " + FrequencyMin);
            sb.Append("MaxSecondarySampleRate: " + FrequencyMax);
            return sb.ToString();
        }
    }

    /// <summary>
    /// A sound device opened on one of the enumerated drivers.
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Opens the driver with that GUID; a GUID that no enumerated driver has throws.
        /// </summary>
        public Device(Guid driverGuid)
        {
            foreach (DeviceInformation di in DevicesCollection.Drivers)
            {
                if (di.DriverGuid == driverGuid)
                    return;
            }
            throw new DirectXException("No sound driver is available for GUID " + driverGuid.ToString());
        }

        public Caps Caps
        {
            get { return new Caps(); }
        }

        /// <summary>
        /// Ties the device to the window that owns it; the window is required.
        /// </summary>
        public void SetCooperativeLevel(Control owner, CooperativeLevel level)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");
        }

        public void Dispose()
        {
        }
    }
}
