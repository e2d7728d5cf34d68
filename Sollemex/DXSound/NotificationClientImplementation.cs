/*
 * Receives Core Audio device notifications through IMMNotificationClient and turns each of its
 * five callbacks into the same call, NAudioManager.OutputDevicesChangedNotify, discarding the
 * device, role and property details.
 */
using System.CodeDom.Compiler;
using System.Windows;
using Microsoft.Win32;
using NAudio;
using NAudio.Mixer;
using NAudio.MediaFoundation;
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using Sollemex.CLib;

namespace Sollemex.DXSound
{
    class NotificationClientImplementation : IMMNotificationClient
    {
        /// <summary>
        /// The data flow and role are not checked, so a default change for capture devices is
        /// reported the same way as one for output devices.
        /// </summary>
        public void OnDefaultDeviceChanged(DataFlow dataFlow, Role deviceRole, string defaultDeviceId)
        {
            NAudioManager.OutputDevicesChangedNotify();
        }

        public void OnDeviceAdded(string deviceId)
        {
            NAudioManager.OutputDevicesChangedNotify();
        }

        public void OnDeviceRemoved(string deviceId)
        {
            NAudioManager.OutputDevicesChangedNotify();
        }

        public void OnDeviceStateChanged(string deviceId, DeviceState newState)
        {
            NAudioManager.OutputDevicesChangedNotify();
        }

        /// <summary>
        /// No property key is filtered, so every property change on any device triggers the same
        /// notify call.
        /// </summary>
        public void OnPropertyValueChanged(string deviceId, PropertyKey propertyKey)
        {
            NAudioManager.OutputDevicesChangedNotify();
        }
    }
}
