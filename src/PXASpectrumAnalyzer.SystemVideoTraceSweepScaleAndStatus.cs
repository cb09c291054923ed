using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Agilent PXA Spectrum Analyzer Device Driver
    /// </summary>
    public partial class PXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IPXASpectrumAnalyzer
    {
        /// <summary>
        /// Groups the system-level settings: identity, preset, the error queue and its verbosity,
        /// mode, timebase and installed applications. Most members forward to the unique library,
        /// while the error-verbose property and the queue clearing talk to the instrument directly.
        /// </summary>
        public class PxaSaSystem_xx : PxaSaSystem
        {
            #region Class Local Variables
                    //This area contains class local variables
                    CommonLibrary_xx                                common;                 //This variable contains the reference to a group of common instrument function definitions
                    internal IDirectIO                              DIO;                    //This object is the instance of the communications object for this instrument
                    PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx       unique;                 //This variable contains the reference to a group of instrument unique function definitions
                    internal int totalBits = 15;
                #endregion

                #region Initialization
                    //This area contains methods related to the Initialization of the instrument
                    public void Initialize(PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
                    {
                        // Initialize must run before any other member is used. Until it does,
                        // these references are null and every property and method here would
                        // throw.
                        DIO = IO;
                        common = commonLib;
                        unique = uniqueLibraryRef;
                    }
                #endregion

                #region Properties
                    //This area contains all the instrument element exposed as properties
                    //This is used to query the instrument Identification String.
                    public override string Identify
                    {
                        get
                        {
                            Errors jk = Errors.NoError;
                            string responseString = "";
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Query Identity"));
                            // The read status is not checked. On a failed read the caller gets
                            // whatever the response holds, which is the empty string it started as
                            // unless ReadDevice filled it.
                            jk = common.ReadDevice("*IDN?", ref responseString);
                            return responseString;                            
                        }
                    }

                    //This is used to ask if the instrument has completed the previous
                    //pipelined commands.
                    public override bool OperationComplete
                    {
                        get
                        {
                            return unique.GetOperationComplete();
                        }
                    }

                    //This is used set the instrument to its factory preset
                    public override void Preset()
                    {
                        unique.PresetDevice();
                    }

                    //This is used to control the verbosity level of the error callout
                    public override OnOff SystemErrorVerbose
                    {
                        get 
                        {
                            Errors error = Errors.NoError;
                            string response = "";
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Querying System Error Verbose State..."));
                            error = common.ReadDevice(":SYSTem:ERRor:VERBose?", ref response);

                            // Only "1" reads as ON. "0", an empty reply after a failed read, and
                            // any other text all read as OFF. The read error itself is not logged
                            // here.
                            switch (response)
                            {
                                case "1": return OnOff.vbON;
                                case "0": return OnOff.vbOFF;
                                default: return OnOff.vbOFF;
                            }
                        }
                        set
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the System Error Verbose State..."));
                            // The OnOff value is written through string.Format, so the command
                            // carries the enum member's text form rather than "0" or "1".
                            error = common.WriteDevice(string.Format("SYSTem:ERRor:VERBose {0}", value));

                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("An error occurred while attempting to set the System Error Verbose State."));
                        }
                    }

                    //Use the clear function to reset the device as much as possible
                    public override void ClearSystemErrorQueue()
                    {
                        // The builder holds only the most recent error response. It is emptied and
                        // refilled on every pass, so the "+0" test never looks at text from an
                        // earlier read.
                        StringBuilder sb = new StringBuilder();
                        int i = 0;
                        int ceiling = 0;

                        sb.Append("");
                        i = 0;
                        ceiling = 100;
                        try
                        {
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Clearing System Error Queue"));
                            // This first read is made before the loop and is not counted in i. If
                            // the queue is already empty, the loop body never runs and the log
                            // reports 0 errors cleared.
                            sb.Append(SystemErrorMessage);
                            // Each pass reads one entry from the queue and stops once the text
                            // contains "+0", the code the instrument reports for an empty queue.
                            // The ceiling of 100 caps the loop so a queue that never reports "+0"
                            // cannot hang the caller; at most 101 reads are made in all.
                            while (!sb.ToString().Contains("+0") && i < ceiling)
                            {
                                if (i < ceiling)
                                {
                                    // i counts the reads made inside the loop, so the logged
                                    // figure is the number of entries removed after the first one.
                                    // For example, with three queued errors the reads are error,
                                    // error, error, "+0", and i ends at 3.
                                    i += 1;
                                    sb.Remove(0, sb.Length);
                                    sb.Append(SystemErrorMessage);
                                }
                            }
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage(i.ToString() + " System Errors cleared"));
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged at error verbosity before it is rethrown, so
                            // the log still records the failure even if the caller handles it.
                            common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("Exception Caught: " + ex.Message.ToString()));
                            throw ex;
                        }
                    }

                    //This is used to query the instrument if there are any error messages in the error queue
                    public override string SystemErrorMessage
                    {
                        get
                        {
                            return unique.GetSystemErrorMessage();
                        }
                    }

                    //This is used to control the visibility of the softkey menu
                    public override OnOff DisplayLineState
                    {
                        get { return unique.GetDisplayLineState(); }
                        set { unique.SetDisplayLineState(value); }
                    }

                    //Using this method/function will allow the application to control the mode of operation (personality) to be loaded
                    public override PxaSaInstMode InstrumentMode
                    {
                        get { return unique.GetInstrumentMode(); }
                        set { unique.SetInstrumentMode(value); }
                    }

                    //This method is used to select the timebase source used for the analyzer
                    public override PxaSaIntExt TimebaseSource
                    {
                        get { return unique.GetTimebaseSource(); }
                        set { unique.SetTimebaseSource(value); }
                    }

                    //This function is used to control the analyrer acquisition type
                    public override void ConfigureMeasurementType(PxaSaMeasurementType measType)
                    {
                        unique.ConfigureMeasurementType(measType);
                    }

                    //This function is used to Query the option of the current application
                    public override string CurrentApplicationOption()
                    {
                        return unique.QueryCurrentApplicationOption();
                    }

                    //This function is used to Query the revision of the current application
                    public override string CurrentApplicationRevision()
                    {
                        return unique.QueryCurrentApplicationRevision();
                    }

                    //Using this method returns the installed application by model number
                    public override string InstalledAppsByModelNumber()
                    {
                        return unique.QueryInstallAppsByModelNumber();
                    }

                    //This method is used to return the available measurement (modes)
                    //installed in the analyzer through the catalog
                    public override string InstrumentModeCatalog()
                    {
                        return unique.QueryInstrumentModeCatalog();
                    }

                    //This method is used to return the number of installed measurements options
                    public override int InstalledAppsCount
                    {
                        get { return unique.QueryInstalledAppCount(); }
                    }
                    
                #endregion

                #region Functions
                    //This area contains the method associated with the instrument
                #endregion
            }
            public partial class PxaSaVideo_xx : PxaSaVideo
            {
                #region Class Local Variables
                    //This area contains class local variables
                    internal int totalBits = 15;
                #endregion
            }
            public partial class PxaSaTrace_xx : PxaSaTrace
            {
                #region Class Local Variables
                    //This area contains class local variables
                    CommonLibrary_xx                                common;                 //This variable contains the reference to a group of common instrument function definitions
                    internal IDirectIO                              DIO;                    //This object is the instance of the communications object for this instrument
                    PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx       unique;                 //This variable contains the reference to a group of instrument unique function definitions
                #endregion

                #region Initialization
                    //This area contains methods related to the Initialization of the instrument
                    public void Initialize(PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
                    {
                        // Initialize must run before SetDisplayTrace, which uses the common
                        // library to log and write.
                        DIO = IO;
                        common = commonLib;
                        unique = uniqueLibraryRef;
                        
                    }
                #endregion
                #region Functions
                    //This area contains the method associated with the instrument

                    //Using this command will allow the application to control which traces available in the measurement are displayed.
                    public override void SetDisplayTrace(PxaSaTraceNumber trace, OnOff state)
                    {
                        Errors error = Errors.NoError;
                        int tNumber = 0;
                        string tState = "";

                        common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the Trace Display State..."));
                        // An unlisted trace value leaves tNumber at 0, and the command is still
                        // sent with that number.
                        switch (trace)
                        {
                            case PxaSaTraceNumber.one: tNumber = 1; break;
                            case PxaSaTraceNumber.two: tNumber = 2; break;
                            case PxaSaTraceNumber.three: tNumber = 3; break;
                            case PxaSaTraceNumber.four: tNumber = 4; break;
                            case PxaSaTraceNumber.five: tNumber = 5; break;
                            case PxaSaTraceNumber.six: tNumber = 6; break;
                        }
                        // An unlisted state leaves tState empty, and the command is still sent
                        // with nothing after "STATe".
                        switch (state)
                        {
                            case OnOff.vbOFF: tState = "OFF"; break;
                            case OnOff.vbON: tState = "ON"; break;
                        }
                        // The trace number is placed directly into the keyword. For example, trace
                        // three with ON sends ":TRACE3:DISPlay:STATe ON".
                        error = common.WriteDevice(":TRACE" + tNumber + ":DISPlay:STATe " + tState);
                        if (error != Errors.NoError)
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("An error occurred while attempting to Set the Trace Display State."));
                    }
                #endregion
            }
            /// <summary>
            /// Groups sweep control and the external gate settings. The gate members build their
            /// commands here, read the reply as text and map it to enums, logging failures instead
            /// of throwing.
            /// </summary>
            public class PxaSaSweep_xx : PxaSaSweep
            {
                #region Class Local Variables
                    //This area contains class local variables
                    CommonLibrary_xx                                common;                 //This variable contains the reference to a group of common instrument function definitions
                    internal IDirectIO                              DIO;                    //This object is the instance of the communications object for this instrument
                    PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx       unique;                 //This variable contains the reference to a group of instrument unique function definitions
                internal int totalBits = 15;
#endregion

                #region Initialization
                    //This area contains methods related to the Initialization of the instrument
                    public void Initialize(PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
                    {
                        // Initialize must run before any sweep member is used. Every member here
                        // goes through either common or unique.
                        DIO = IO;
                        common = commonLib;
                        unique = uniqueLibraryRef;
                    }
                #endregion
                #region Properties
                    //This area contains all the instrument element exposed as properties
                    //This is used to control the single or continuous measurement system
                    public override OnOff InitiateContinuousSweep
                    {
                        get
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Querying the Continuous Sweep state..."));
                            string recv = "";
                            error = common.ReadDevice(":INITiate:CONTinuous?",ref recv);
                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to Query for the Continuous Sweep State."));
                            // Here an unrecognised or empty reply maps to ON, which differs from
                            // the other state queries in this file that default to OFF. Code that
                            // relies on the fallback must allow for this.
                            switch (recv)
                            {
                                case "1": return OnOff.vbON;
                                case "0": return OnOff.vbOFF;
                                default: return OnOff.vbON;
                            }
                        }
                        set
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the Continuous Sweep State..."));
                            string number = "";
                            switch (value)
                            {
                                case OnOff.vbOFF:
                                    number = "0";
                                    break;
                                case OnOff.vbON:
                                    number = "1";
                                    break;
                                // Any value other than vbON sends "0", which selects single sweep.
                                default:
                                    number = "0";
                                    break;
                            }
                            error = common.WriteDevice(string.Format(":INITiate:CONTinuous {0}",number));

                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to set the Continuous Sweep state."));
                        }
                    }
                #endregion
                #region Functions
                    //This area contains the method associated with the instrument

                    //Use this function to restart the current sweep
                    public override void RestartSweep()
                    {
                        Errors error = Errors.NoError;
                        common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Initiating a Sweep restart..."));
                        error = common.WriteDevice(":INITiate:RESTart");

                        if (error != Errors.NoError)
                            common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to initiate a sweep restart."));
                    }

                    //Using this function will allow the application to abort (stop) a sweep being made to a wait for trigger condition. 
                    public override void AbortSweep()
                    {
                        unique.AbortSweep();
                    }
                    //Using these methods will allow the application to read/write information to the acquisition system.
                    public override int SweepPoints
                    {
                        get { return unique.GetSweepPoints(); }
                        set { unique.SetSweepPoints(value); }
                    }

                    //Using this commands will allow the application to measure the input signal at the current frequency setting.This provides values only for amplitude, not for phase.
                    //#2525- CW time Vs Sweep time control
                    public override OnOff SweepTimeCoupled
                    {
                        get { return unique.GetSweepTimeCoupled(); }
                        set { unique.SetSweepTimeCoupled(value); } 
                    }
                    /// <summary>
                    /// Sweep time in seconds, handled entirely by the unique library.
                    /// </summary>
                    public override double SweepTimeSec
                    {
                        get { return unique.GetSweepTimeSec(); }
                        set { unique.SetSweepTimeSec(value); }
                    }

                    //Using this commands will allow the application to set the intermediate frequency flatness correction of the signal analyzer. 
                    public override OnOff SweptIFGain
                    {
                        get { return unique.GetSweptIFGain(); }
                        set { unique.SetSweptIFGain(value); }
                    }
                    /// <summary>
                    /// Whether the swept IF gain is set automatically. It is paired with
                    /// SweptIFGain above.
                    /// </summary>
                    public override OnOff SweptIFGainAuto
                    {
                        get { return unique.GetSweptIFGainAuto(); }
                        set { unique.SetSweptIFGainAuto(value); }
                    }


                    /// <summary>
                    /// Turns the external sweep gate on or off.
                    /// </summary>
                    public override OnOff SweepGate
                    {
                        get
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Querying the Sweep EGate State..."));
                            string recv = "";
                            error = common.ReadDevice(":SENSe:SWEep:EGATe:STATe?", ref recv);
                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to query the Sweep EGate State."));
                            // Both the numeric ("0"/"1") and word ("OFF"/"ON") replies are
                            // accepted. The match is case sensitive, so any other reply, including
                            // an empty one after a failed read, is logged and reported as OFF.
                            switch (recv)
                            {
                                case "0":
                                case "OFF":
                                    return OnOff.vbOFF;
                                case "1":
                                case "ON":
                                    return OnOff.vbON;
                                default:
                                    common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage(recv.ToString() + " is not a valid selection case."));
                                    return OnOff.vbOFF;
                            }
                        }
                        set
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the Sweep EGate State..."));
                            string selection = "";
                            switch (value)
                            {
                                case OnOff.vbON: selection = "ON"; break;
                                // Every value other than vbON, not just vbOFF, turns the gate off.
                                default: selection = "OFF"; break;
                            }
                            error = common.WriteDevice(string.Format(":SENSe:SWEep:EGATe:STATe {0}", selection));

                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to set the Sweep EGate State."));
                        }
                    }

                    /// <summary>
                    /// Gate delay in seconds.
                    /// </summary>
                    public override double SweepGateDelaySec
                    {
                        get
                        {
                            Errors error = Errors.NoError;
                            string resp = "";
                            double fallback = -9.9e99;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Querying the Sweep EGate Delay setting..."));
                            error = common.ReadDevice(":SENSe:SWEep:EGATe:DELay?", ref resp);

                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to query the Sweep EGate Delay setting."));
                        
                            try
                            {
                                return Convert.ToDouble(resp, CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                return fallback;
                            }
                        }
                        set
                        {
                            Errors error = Errors.NoError;
                            string Units = "s";
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the Sweep EGate Delay..."));
                            // The value is sent with an
                            // explicit "s" suffix. This makes the unit seconds no matter what
                            // default unit the instrument uses. For example, 0.001 is sent as
                            // ":SENSe:SWEep:EGATe:DELay 0.001 s".
                            error = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:SWEep:EGATe:DELay {0} {1}", value, Units));

                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to set the Sweep EGate Delay."));
                        }
                    }

                    /// <summary>
                    /// Gate length in seconds. Its query uses the same sentinel as the delay on a
                    /// parse failure.
                    /// </summary>
                    public override double SweepGateLengthSec
                    {
                        get
                        {
                            Errors error = Errors.NoError;
                            string resp = "";
                            // The same sentinel as the delay query. Any unparsable or empty
                            // response returns -9.9e99 rather than throwing.
                            double fallback = -9.9e99;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Querying the Sweep EGate Length value..."));
                            error = common.ReadDevice(":SENSe:SWEep:EGATe:LENGth?", ref resp);

                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to query the Sweep EGate Length value."));

                            try
                            {
                                return Convert.ToDouble(resp, CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                return fallback;
                            }
                        }
                        set
                        {
                            Errors error = Errors.NoError;
                            string Units = "s";
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the Sweep EGate Length..."));
                            // The length is always sent in seconds through the "s" suffix.
                            error = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:SWEep:EGATe:LENGth {0} {1}", value, Units));

                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to set the Sweep EGate Length setting."));
                        }
                    }

                    /// <summary>
                    /// Selects the signal that drives the gate.
                    /// </summary>
                    public override PxaSaGateSource SweepGateSource
                    {
                        get
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Querying the Sweep EGate Source setting..."));
                            string recv = "";
                            error = common.ReadDevice(":SENSe:SWEep:EGATe:SOURce?", ref recv);
                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to query the Sweep EGate Source setting."));
                            // The response is upper-cased before matching, so "Ext1" and "EXT1"
                            // both map to sgEXT1. An unrecognised reply is logged and reported as
                            // sgEXT1, so a failed read cannot be told apart from a real EXT1
                            // setting by the return value alone.
                            switch (recv.ToUpper().ToString())
                            {
                                case "EXT1": return PxaSaGateSource.sgEXT1;
                                case "EXT2": return PxaSaGateSource.sgEXT2;
                                case "LINE": return PxaSaGateSource.sgLine;
                                case "FRAM":
                                case "FRAME": return PxaSaGateSource.sgFrame;
                                case "RFB":
                                case "RFBURST": return PxaSaGateSource.sgRFBurst;
                                case "TV": return PxaSaGateSource.sgTV;
                                default: 
                                    common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage(recv.ToString() + " is not a valid selection case."));
                                    return PxaSaGateSource.sgEXT1;
                            }
                        }
                        set
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the Sweep EGate Source..."));
                            string selection = "";
                            switch (value)
                            {
                                // The set path sends the long keyword forms ("EXTERNAL1", "FRAMe",
                                // "RFBurst"). The get path matches the short forms the instrument
                                // returns ("EXT1", "FRAM", "RFB"). The two switch statements
                                // must be kept in step when a source is added.
                                case PxaSaGateSource.sgEXT1: selection = "EXTERNAL1" ; break; 
                                case PxaSaGateSource.sgEXT2: selection = "EXTERNAL2" ; break; 
                                case PxaSaGateSource.sgFrame: selection = "FRAMe" ; break; 
                                case PxaSaGateSource.sgLine: selection = "LINE" ; break;
                                case PxaSaGateSource.sgRFBurst: selection = "RFBurst" ; break; 
                                case PxaSaGateSource.sgTV: selection = "TV" ; break;
                                default: 
                                    // An enum value outside the listed sources is logged and
                                    // replaced by EXTERNAL1, so a command is always sent.
                                    common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage(value.ToString() + " is not a valid selection case."));
                                    selection = "EXTERNAL1";
                                    break;
                            }

                            error = common.WriteDevice(string.Format(":SENSe:SWEep:EGATe:SOURce {0}", selection));
                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to set the Sweep EGate Source."));
                        }
                    }

                    /// <summary>
                    /// Turns the gate view display on or off.
                    /// </summary>
                    public override OnOff SweepGateView
                    {
                        get
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Querying the Sweep EGate View State..."));
                            string recv = "";
                            error = common.ReadDevice(":SENSe:SWEep:EGATe:VIEW?", ref recv);
                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to query the Sweep EGate View State."));
                            // The reply is upper-cased before matching. Anything other than 0/1 or
                            // OFF/ON, such as an empty reply, is logged and reported as OFF.
                            switch (recv.ToUpper().ToString())
                            {
                                case "0":
                                case "OFF": return OnOff.vbOFF;
                                case "1":
                                case "ON": return OnOff.vbON;
                                default: 
                                    common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage(recv.ToString() + " is not a valid selection case."));
                                    return OnOff.vbOFF;
                            }
                        }
                        set
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the Sweep EGate View..."));
                            string selection = "";
                            switch (value)
                            {
                                case OnOff.vbOFF: selection = "OFF" ; break; 
                                case OnOff.vbON: selection = "ON" ; break; 
                                default: 
                                    selection = "OFF";
                                    break;
                            }
                            error = common.WriteDevice(string.Format(":SENSe:SWEep:EGATe:VIEW {0}", selection));
                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to set the Sweep EGate View State."));
                        }
                    }
                    

                    /// <summary>
                    /// Selects how the gate is applied.
                    /// </summary>
                    public override PxaSaGateMethod SweepGateMethod
                    {
                        get
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Querying the Sweep EGate Method..."));
                            string recv = "";
                            error = common.ReadDevice(":SENSe:SWEep:EGATe:METHod?", ref recv);
                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to query the Sweep EGate Method."));
                            // An unrecognised reply is logged and reported as sgLO, so the default
                            // cannot be told apart from a real LO reply by the return value alone.
                            switch (recv.ToUpper().ToString())
                            {
                                case "LO":
                                    return PxaSaGateMethod.sgLO;
                                case "VIDEO":
                                    return PxaSaGateMethod.sgVideo;
                                case "FFT":
                                    return PxaSaGateMethod.sgFFT;
                                default: 
                                    common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage(recv.ToString() + " is not a valid selection case."));
                                    return PxaSaGateMethod.sgLO;
                            }
                        }
                        set
                        {
                            Errors error = Errors.NoError;
                            common.LogDebugInfo(LogVerbosityEnum.vbNormal, common.createLogMessage("Setting the Sweep EGate Method..."));
                            // The enum name without its "sg" prefix, upper-cased, is the keyword
                            // (LO, VIDEO, FFT) that the getter reads back.
                            error = common.WriteDevice(string.Format(":SENSe:SWEep:EGATe:METHod {0}", value.ToString().Substring(2).ToUpper()));
                            if (error != Errors.NoError)
                                common.LogDebugInfo(LogVerbosityEnum.vbError, common.createLogMessage("An error occurred while attempting to set the Sweep EGate Method."));
                        }
                    }
                #endregion
            }
            /// <summary>
            /// Groups the display scale settings, all forwarded to the unique library.
            /// </summary>
            public class PxaSaScale_xx : PxaSaScale
            {
                #region Class Local Variables
                    //This area contains class local variables
                    CommonLibrary_xx                                common;                 //This variable contains the reference to a group of common instrument function definitions
                    internal IDirectIO                              DIO;                    //This object is the instance of the communications object for this instrument
                    PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx       unique;                 //This variable contains the reference to a group of instrument unique function definitions
                    internal int totalBits = 15;
                #endregion

                #region Initialization
                    //This area contains methods related to the Initialization of the instrument
                    public void Initialize(PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
                    {
                        // Initialize must run before the scale properties, which forward to the
                        // unique library.
                        DIO = IO;
                        common = commonLib;
                        unique = uniqueLibraryRef;
                    }
                #endregion

                #region Properties
                    //This area contains all the instrument element exposed as properties
                    //This is used to control the scale or graticule
                    public override double ScalePerDivisiondB
                    {
                        get { return unique.GetScalePerDivisiondB(); }
                        set { unique.SetScalePerDivisionDB(value); }
                    }
                    public override PxaSaYScaleType YAxisScaleType
                    {
                        get
                        {
                            return unique.GetYAxisScaleType();
                        }
                        set
                        {
                            unique.SetYAxisScaleType(value);
                        }
                    }
                #endregion
                #region Functions
                    //This area contains the method associated with the instrument
                #endregion
            }
            /// <summary>
            /// Exposes the status-clear operation through the unique library.
            /// </summary>
            public class PxaSaStatus_xx : PxaStatus
            {
                #region Class Local Variables
                    //This area contains class local variables
                    CommonLibrary_xx                                common;                 //This variable contains the reference to a group of common instrument function definitions
                    internal IDirectIO                              DIO;                    //This object is the instance of the communications object for this instrument
                    PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx       unique;                 //This variable contains the reference to a group of instrument unique function definitions
                    internal int totalBits = 15;
                #endregion

                #region Initialization
                    //This area contains methods related to the Initialization of the instrument
                    public void Initialize(PXASpectrumAnalyzer.PxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
                    {
                        // Initialize must run before ClearStatus, which forwards to the unique
                        // library.
                        DIO = IO;
                        common = commonLib;
                        unique = uniqueLibraryRef;
                    }
                #endregion

                #region Functions
                    //This area contains the method associated with the instrument

                    //Use this function to clear the current instrument operation status
                    public override void ClearStatus()
                    {
                        unique.SendClearStatusCommand();
                    }
                #endregion
            }
        }
    }
