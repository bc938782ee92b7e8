// Stand-in for the 3D mouse's input library (COM, namespace TDx.TDxInput), with only the members the
// viewer uses. It is a plain device with no hardware behind it: after Connect() the sensor rests at
// zero and no key is held, so it never raises Motion, KeyDown or KeyUp.
namespace TDx.TDxInput
{
    public delegate void MotionHandler();
    public delegate void KeyHandler(int keyCode);

    public class Vector3D
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class AngleAxis
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    /// <summary>The puck: translation and rotation of the last sample.</summary>
    public class Sensor
    {
        public Vector3D Translation { get; } = new Vector3D();
        public AngleAxis Rotation { get; } = new AngleAxis();
        public event MotionHandler Motion;
    }

    /// <summary>The device keys, held down or not.</summary>
    public class Keyboard
    {
        public event KeyHandler KeyDown;
        public event KeyHandler KeyUp;

        public bool IsKeyDown(int key)
        {
            return false;
        }

        public bool IsKeyUp(int key)
        {
            return true;
        }
    }

    public class Device
    {
        public Sensor Sensor { get; private set; }
        public Keyboard Keyboard { get; private set; }

        /// <summary>Opens the device: its sensor and keyboard exist from then on.</summary>
        public void Connect()
        {
            Sensor = new Sensor();
            Keyboard = new Keyboard();
        }
    }
}
