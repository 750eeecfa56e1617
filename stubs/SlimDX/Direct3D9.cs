// Stand-in for SlimDX.Direct3D9: adapters, display modes and device capabilities come from the
// hardware file (see Hardware.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace SlimDX.Direct3D9
{
    public enum Format { X8R8G8B8 }

    public enum DeviceType { Hardware }

    [Flags]
    public enum DeviceCaps { None = 0, HWTransformAndLight = 0x10000 }

    public class Capabilities
    {
        public DeviceCaps DeviceCaps { get; internal set; }
    }

    public struct DisplayMode
    {
        internal DisplayMode(int width, int height, int refreshRate) : this()
        {
            Width = width;
            Height = height;
            RefreshRate = refreshRate;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int RefreshRate { get; private set; }

        public float AspectRatio
        {
            get { return (float)Width / Height; }
        }
    }

    public class DisplayModeCollection : IEnumerable<DisplayMode>
    {
        private List<DisplayMode> mModes;

        internal DisplayModeCollection(List<DisplayMode> modes)
        {
            mModes = modes;
        }

        public IEnumerator<DisplayMode> GetEnumerator()
        {
            return mModes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class AdapterDetails
    {
        public string Description { get; internal set; }
    }

    public class AdapterInformation
    {
        internal List<DisplayMode> Modes = new List<DisplayMode>();
        internal bool HardwareTransformAndLight;

        internal AdapterInformation(int adapter, string description)
        {
            Adapter = adapter;
            Details = new AdapterDetails();
            Details.Description = description;
        }

        public int Adapter { get; private set; }
        public AdapterDetails Details { get; private set; }
        public DisplayMode CurrentDisplayMode { get; internal set; }

        /// <summary>The adapter's modes in the order the file lists them; all are of the one format asked.</summary>
        public DisplayModeCollection GetDisplayModes(Format format)
        {
            // The format argument is ignored and every mode listed for the adapter is returned,
            // while the real SlimDX call asks Direct3D only for modes of that format.
            return new DisplayModeCollection(Modes);
        }
    }

    public class AdapterCollection : IEnumerable<AdapterInformation>
    {
        private List<AdapterInformation> mAdapters;

        internal AdapterCollection(List<AdapterInformation> adapters)
        {
            mAdapters = adapters;
        }

        public AdapterInformation this[int index]
        {
            get { return mAdapters[index]; }
        }

        public AdapterInformation DefaultAdapter
        {
            get { return mAdapters[0]; }
        }

        public IEnumerator<AdapterInformation> GetEnumerator()
        {
            return mAdapters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Direct3D : IDisposable
    {
        public Direct3D()
        {
            Adapters = new AdapterCollection(Hardware.Read().Adapters);
        }

        public AdapterCollection Adapters { get; private set; }

        /// <summary>
        /// deviceType is ignored and only the HWTransformAndLight bit can be set, while real SlimDX
        /// returns the device's full capabilities from Direct3D.
        /// </summary>
        public Capabilities GetDeviceCaps(int adapter, DeviceType deviceType)
        {
            Capabilities caps = new Capabilities();
            if (Adapters[adapter].HardwareTransformAndLight)
            {
                caps.DeviceCaps = DeviceCaps.HWTransformAndLight;
            }
            return caps;
        }

        /// <summary>
        /// Empty in this stub; the real Direct3D object releases its COM interface here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
