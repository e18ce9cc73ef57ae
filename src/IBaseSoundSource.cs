using System;
using System.Text;

namespace EASE.DLLInterfaces.SoundSource
{
    /// <summary>
    /// Marked serializable so the event args can cross a serialization or remoting boundary along
    /// with the configuration bytes they carry.
    /// </summary>
    [Serializable]
    public class GLLConfigurationChangedEventArgs
    {
        private byte[] configuration;
        private bool fromHandle;
        /// <summary>
        /// Meaningful only together with fromHandle; the constructor accepts any value even when
        /// fromHandle is false.
        /// </summary>
        private int handleNum;
        private ChangedStatus status;
        /// <summary>
        /// Carried through unchanged and never interpreted here; its meaning is left to the sender
        /// and the receiver.
        /// </summary>
        private int encoding;

        public GLLConfigurationChangedEventArgs(ChangedStatus status, bool fromHandle, int handleNum, byte[] configuration, int encoding)
        {
            this.status = status;
            this.fromHandle = fromHandle;
            this.handleNum = handleNum;
            // The array is stored and returned as the same reference, so a handler that alters it
            // alters the configuration every other handler and the sender see.
            this.configuration = configuration;
            this.encoding = encoding;
        }


        public ChangedStatus Status
        {
            get
            {
                return status;
            }
        }

        public bool FromHandle { get { return fromHandle; } }
        public int HandleNum { get { return handleNum; } }
        public byte[] Configuration { get { return configuration; } }
        public int Encoding { get { return encoding; } }
    }

    /// <summary>
    /// Tells a handler which editing phase raised the change. Handlers that only want settled
    /// results can skip the in-progress values such as DrawingObject, Hover and Drag.
    /// </summary>
    public enum ChangedStatus
    {
        DrawingObject,
        FinishedDrawing,
        Hover,
        ClickOnly,
        Drag,
        FinishedDragging,
        FromGUI
    }

    //Delegate declarations
    public delegate void GLLConfigurationChangedEvent(object sender,
                     GLLConfigurationChangedEventArgs e);

    /// <summary>
    /// Air conditions are passed as four separate values, so the speed of sound given to a source
    /// is not recomputed here from temperature, pressure and humidity.
    /// </summary>
    public interface IBaseSoundSource
    {
        /// <summary>
        /// This is the Event for when the source has changed configuration, this is used when the source is constructed in the UI
        /// </summary>
        event GLLConfigurationChangedEvent GllConfigurationChanged;
    

        /// <summary>
        /// This is called when the pressure, humidity, temperature or speed of sound is changed in the system
        /// </summary>
        /// <param name="tempCelsius">New Celsius tempurature of the air</param>
        /// <param name="pressurePa">New pressure of the air in Pa</param>
        /// <param name="humidity">New humdity of the air</param>
        /// <param name="speedOfSound">New speed of sound in the air</param>
        void SetAirProperties(double tempCelsius, double pressurePa, double humidity, double speedOfSound);

        /// <summary>
        /// When saving a gll project vrgearth calls this method to get the current sources configuration for saving
        /// </summary>
        /// <returns>The BLOB of data containing the sources configuration</returns>
        byte[] GetConfiguration();
        
        /// <summary>
        /// When loading a gll project from file vrgearth calls this method to notify every source of its configuration
        /// </summary>
        /// <param name="configuration">BLOB of the saved configuration of the source</param>
        void SetConfiguration(byte[] configuration);
        
        /// <summary>
        /// VRGEARTH will call this if an activation has initated (if it returns true) to get the objects configuration so that it can be processed into a submit
        /// </summary>
        /// <param name="laData">Returns the BLOB of the configuration</param>
        /// <param name="iEncoding">Not currently used, will inform VRGEARTH on the encoding of laData.
        /// </param>
        /// <returns>True if VRGEARTH should expect laData to have information, False otherwise</returns>
        bool GetGLLConfiguration(out Byte[] laData, out int iEncoding);

        /// <summary>
        /// VRGEARTH will call this to check whether the source has changed its configuration
        /// </summary>
        /// <param name="resetFlag">True to clear the change flag after checking</param>
        /// <returns>True if the source configuration has changed, False otherwise</returns>
        bool GetGllConfigurationChanged(bool resetFlag);

        /// <summary>
        /// Get the GLL filename currently loaded into VRGEAR from the Scene's SPA router. 
        /// </summary>
        String GetGLLFilename();
    }
}
