/*
 * Models a sound source that keeps an opaque configuration byte array and the air properties it
 * was given, and shows how a host uses it. Edit stands in for the source's own editor: it replaces
 * the configuration, raises the changed flag and fires the change event. Main subscribes through
 * the interface, sets configuration and air, edits, then reads back the flag, the GLL data, the
 * configuration to save and the file name.
 */
using System;

namespace EASE.DLLInterfaces.SoundSource.Example
{
    /// <summary>A minimal sound source, written as a plug-in would write one.</summary>
    public class ExampleSource : IBaseSoundSource
    {
        /// <summary>
        /// Starts as an empty array, so GetGLLConfiguration returns false until a non-empty
        /// configuration is set.
        /// </summary>
        private byte[] configuration = new byte[0];
        private double tempCelsius, pressurePa, humidity, speedOfSound;
        /// <summary>
        /// Set only by Edit, and cleared only when GetGllConfigurationChanged is called with
        /// resetFlag true.
        /// </summary>
        private bool changed;

        public event GLLConfigurationChangedEvent GllConfigurationChanged;

        public void SetAirProperties(double tempCelsius, double pressurePa, double humidity, double speedOfSound)
        {
            this.tempCelsius = tempCelsius; this.pressurePa = pressurePa; this.humidity = humidity; this.speedOfSound = speedOfSound;
        }

        public byte[] GetConfiguration() { return configuration; }
        /// <summary>
        /// Keeps the caller's array itself, and neither sets the changed flag nor raises the event.
        /// </summary>
        public void SetConfiguration(byte[] configuration) { this.configuration = configuration; }

        public bool GetGLLConfiguration(out Byte[] laData, out int iEncoding)
        {
            // Hands out the stored array itself; the encoding is always 0, and the result is true
            // only when the array holds at least one byte.
            laData = configuration;
            iEncoding = 0;
            return laData.Length > 0;
        }

        /// <summary>
        /// Read, then optionally clear: with resetFlag true, the first call after Edit returns true
        /// and the next returns false.
        /// </summary>
        public bool GetGllConfigurationChanged(bool resetFlag)
        {
            bool result = changed;
            if (resetFlag)
                changed = false;
            return result;
        }

        public String GetGLLFilename() { return "example.gll"; }

        public override string ToString() { return string.Format("air {0} C, {1} Pa, {2} %, {3} m/s", tempCelsius, pressurePa, humidity, speedOfSound); }

        /// <summary>What the source's own editor does when the user changes it.</summary>
        public void Edit(byte value)
        {
            // Assigns a new array rather than writing into the old one, so arrays handed out
            // earlier keep their contents.
            configuration = new byte[] { value };
            changed = true;
            // With no subscribers the null-conditional call does nothing; otherwise handlers get
            // status FromGUI, no handle, handle 0, the new array and encoding 0.
            GllConfigurationChanged?.Invoke(this, new GLLConfigurationChangedEventArgs(ChangedStatus.FromGUI, false, 0, configuration, 0));
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var source = new ExampleSource();
            IBaseSoundSource host = source;
            host.GllConfigurationChanged += (sender, e) =>
                Console.WriteLine("changed: {0}, fromHandle {1}, handle {2}, [{3}], encoding {4}",
                    e.Status, e.FromHandle, e.HandleNum, string.Join(",", e.Configuration), e.Encoding);
            host.SetConfiguration(new byte[] { 1, 2 });
            host.SetAirProperties(20, 101325, 50, 343.2);
            Console.WriteLine(source);
            source.Edit(5);
            // Arguments run left to right, so this prints True, then False.
            Console.WriteLine("changed flag: {0}, then {1}", host.GetGllConfigurationChanged(true), host.GetGllConfigurationChanged(true));
            // The first argument's call assigns data before string.Join reads it, printing True
            // [5] encoding 0.
            Console.WriteLine("GLL configuration: {0} [{1}] encoding {2}", host.GetGLLConfiguration(out byte[] data, out int encoding), string.Join(",", data), encoding);
            Console.WriteLine("to save: [{0}]", string.Join(",", host.GetConfiguration()));
            Console.WriteLine("GLL file: {0}", host.GetGLLFilename());
        }
    }
}
