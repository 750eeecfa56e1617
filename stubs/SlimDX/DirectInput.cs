// Stand-in for SlimDX.DirectInput: the one gamepad, its buttons, axes and d-pad come from the
// hardware file (see Hardware.cs), read again on each Acquire, Poll and GetCurrentState.
using System;
using System.Collections.Generic;

namespace SlimDX.DirectInput
{
    public enum DeviceClass { GameController }

    public enum DeviceEnumerationFlags { AttachedOnly }

    [Flags]
    public enum CooperativeLevel { Exclusive = 1, Foreground = 2 }

    /// <summary>The kind of an object of a device; the bits above the low byte number the object.</summary>
    [Flags]
    public enum ObjectDeviceType { Axis = 3, Button = 12, PointOfViewController = 16 }

    public class DirectInputException : Exception
    {
        public DirectInputException(string message) : base(message)
        {
        }
    }

    public class DeviceInstance
    {
        public Guid InstanceGuid { get; internal set; }
    }

    public class DeviceObjectInstance
    {
        public ObjectDeviceType ObjectType { get; internal set; }
    }

    public class ObjectProperties
    {
        private Joystick mJoystick;

        internal ObjectProperties(Joystick joystick)
        {
            mJoystick = joystick;
        }

        /// <summary>Sets the range the axes report on; the hardware file gives positions on it.</summary>
        public void SetRange(int lowerBound, int upperBound)
        {
            mJoystick.LowerBound = lowerBound;
            mJoystick.UpperBound = upperBound;
        }
    }

    public class JoystickState
    {
        private bool[] mButtons = new bool[13];
        private int[] mPointOfViewControllers = new int[] { -1, -1, -1, -1 };

        public int X { get; internal set; }
        public int Y { get; internal set; }
        public int Z { get; internal set; }
        public int RotationX { get; internal set; }
        public int RotationY { get; internal set; }

        public bool[] GetButtons()
        {
            return mButtons;
        }

        public int[] GetPointOfViewControllers()
        {
            return mPointOfViewControllers;
        }

        internal static JoystickState From(Hardware hardware, int lowerBound, int upperBound)
        {
            JoystickState state = new JoystickState();
            state.mButtons = hardware.Buttons;
            state.mPointOfViewControllers[0] = hardware.PointOfView;
            int[] axes = new int[5];
            string[] names = { "x", "y", "z", "rx", "ry" };
            for (int i = 0; i < names.Length; i++)
            {
                if (hardware.Axes.ContainsKey(names[i]))
                {
                    axes[i] = Math.Max(lowerBound, Math.Min(upperBound, hardware.Axes[names[i]]));
                }
            }
            state.X = axes[0];
            state.Y = axes[1];
            state.Z = axes[2];
            state.RotationX = axes[3];
            state.RotationY = axes[4];
            return state;
        }
    }

    public class DirectInput : IDisposable
    {
        public IList<DeviceInstance> GetDevices(DeviceClass deviceClass, DeviceEnumerationFlags flags)
        {
            List<DeviceInstance> devices = new List<DeviceInstance>();
            string gamepadName = Hardware.Read().GamepadName;
            if (gamepadName != null)
            {
                DeviceInstance instance = new DeviceInstance();
                instance.InstanceGuid = Hardware.GuidOf(gamepadName);
                devices.Add(instance);
            }
            return devices;
        }

        public void Dispose()
        {
        }
    }

    public class Joystick : IDisposable
    {
        private Guid mInstanceGuid;
        internal int LowerBound = 0;
        internal int UpperBound = 65535;

        public Joystick(DirectInput directInput, Guid instanceGuid)
        {
            mInstanceGuid = instanceGuid;
            ReadAttached();
        }

        public Result SetCooperativeLevel(object window, CooperativeLevel flags)
        {
            // Ignores the window and the flags and always reports success, while the real SlimDX
            // call passes them to DirectInput and can fail.
            return new Result(false);
        }

        /// <summary>The gamepad's five axes, 13 buttons and d-pad.</summary>
        public IList<DeviceObjectInstance> GetObjects()
        {
            List<DeviceObjectInstance> objects = new List<DeviceObjectInstance>();
            for (int i = 0; i < 5 + 13 + 1; i++)
            {
                ObjectDeviceType type = (i < 5) ? ObjectDeviceType.Axis : ((i < 18) ? ObjectDeviceType.Button : ObjectDeviceType.PointOfViewController);
                DeviceObjectInstance deviceObject = new DeviceObjectInstance();
                deviceObject.ObjectType = (ObjectDeviceType)((int)type | (i << 8));
                objects.Add(deviceObject);
            }
            return objects;
        }

        public ObjectProperties GetObjectPropertiesById(int objectId)
        {
            // objectId is ignored, so SetRange through any object sets the range of all five axes
            // at once, while real SlimDX sets it for the one object named.
            return new ObjectProperties(this);
        }

        public Result Acquire()
        {
            ReadAttached();
            return new Result(false);
        }

        public Result Poll()
        {
            ReadAttached();
            return new Result(false);
        }

        public JoystickState GetCurrentState()
        {
            JoystickState state = JoystickState.From(ReadAttached(), LowerBound, UpperBound);
            Result.Last = new Result(false);
            return state;
        }

        public Result Unacquire()
        {
            // Does nothing and always succeeds, while real SlimDX releases the device here.
            return new Result(false);
        }

        public void Dispose()
        {
        }

        // A gamepad that the file no longer names has been pulled out.
        private Hardware ReadAttached()
        {
            Hardware hardware = Hardware.Read();
            if ((hardware.GamepadName == null) || (Hardware.GuidOf(hardware.GamepadName) != mInstanceGuid))
            {
                throw new DirectInputException("The gamepad is not attached.");
            }
            return hardware;
        }
    }
}
