using System;
using System.Diagnostics;
using Agilent.Etms.Drivers.Interfaces;
namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Class representing the agilent standalone visa instrument base
    /// which encapsulates all common lib, Binary functions, IdirectIO, and DriverConnectivity
    /// </summary>
    public class StandAloneVisaInstrumentBase : IDisposable
    {
        #region Data
        /// <summary>
        /// DirectIO Object
        /// </summary>
        protected IDirectIO DirectIO;
        /// <summary>
        /// CommonLib Object
        /// </summary>
        protected CommonLibrary_xx mCommonLib;
        /// <summary>
        /// Binary Functions Object
        /// </summary>
        protected BinaryFunctions_xx mBinaryLib;
        /// <summary>
        /// Standalone Connection Object
        /// </summary>
        protected StandaloneConnection_xx mDriverConnect;
        /// <summary>
        /// TraceListener Object
        /// </summary>
        private StandAloneTraceListener listener;
        #endregion

        #region Construction

        /// <summary>
        /// Initializes Instances of Visa Instrument
        /// </summary>
        /// <param name="IDirectIORef">Direct IO reference</param>
        public StandAloneVisaInstrumentBase(IDirectIO IDirectIORef)
        {
            DirectIO = IDirectIORef;
            mBinaryLib = new BinaryFunctions_xx(DirectIO);
            mCommonLib = new CommonLibrary_xx(DirectIO);
            mDriverConnect = new StandaloneConnection_xx();
            // The listener writes through mCommonLib, so the common library must exist before the
            // listener is built.
            listener = new StandAloneTraceListener(mCommonLib);
            // Trace.Listeners is process-wide, so from here on every Trace call in the program,
            // not just this driver's, is routed through this instance's common library. Each
            // instance adds its own listener.
            System.Diagnostics.Trace.Listeners.Add(listener);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
             // Removes only this instance's listener, leaving those of other live instances in
             // place. Without this call the global listener list keeps the listener and its common
             // library alive after the driver is done.
             System.Diagnostics.Trace.Listeners.Remove(listener);
        }
        #endregion
    }
}
