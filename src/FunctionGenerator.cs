/*
 * Drives a function generator over an IDirectIO link by turning property reads and writes into
 * instrument command strings. The constructor reads the model from the *IDN? reply and then builds
 * one StdFuncGenUniqueLibrary_xx, which every component except the modulation and output
 * containers receives in Initialize. Each component also receives the shared DirectIO, common
 * library and binary library. Reads go through common.ReadDevice and writes through
 * common.WriteDevice. A returned error is only logged, never thrown, so numeric getters still
 * parse whatever reply text they hold. Model "33220A" gets an output pair with an output on/off
 * state; every other model gets the plainer pair.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{

    /// <summary>
    /// Implements both the general and the 33220A-specific generator interfaces, but only one of
    /// the two output objects is non-null, depending on the model read in the constructor.
    /// </summary>
    public class FunctionGenerator : StandAloneVisaInstrumentBase, IFunctionGenerator, IFunctionGenerator33220A
    {
        #region standard members
        /// <summary>
        /// Component objects created and wired in the constructor. Every component except the two
        /// containers holds the same StdFuncGenUniqueLibrary_xx instance, which carries the
        /// commands several of them use: modulation states, trigger source, waveform and output
        /// voltage.
        /// </summary>
        internal StdFuncGenUniqueLibrary_xx      stdFuncGenUniqueLibrary;
        internal StdFuncGenModulation_xx         stdFuncGenModulation;
        internal StdFuncGenWaveForms_xx          stdFuncGenWaveForm;
        internal StdFuncGenOutput_xx             stdFuncGenOutput;
        /// <summary>
        /// Set only when the model is 33220A; on every other model it stays null, so Output33220A
        /// then returns null.
        /// </summary>
        internal StdFuncGenOutput33220A_xx		 stdFuncGenOutput33220A;
        internal StdFuncGenSystem_xx             stdFuncGenSystem;
        internal StdFuncGenStatus_xx             stdFuncGenStatus;
        internal StdFuncGenAMModulation_xx       stdFuncGenAMModulation;
        internal StdFuncGenBurstModulation_xx    stdFuncGenBurstModulation;
        internal StdFuncGenTriggering_xx         stdFuncGenTriggering;
        /// <summary>
        /// Set only on the non-33220A path, where it backs Output.Amplitude.
        /// </summary>
        internal StdFuncGenAmplitudeOutput_xx 	 stdFuncGenAmplOutput;
        /// <summary>
        /// Set only on the 33220A path, where it backs Output33220A.Amplitude33220A.
        /// </summary>
        internal StdFuncGenAmplitudeOutput33220A_xx stdFuncGenAmplOutput33220A;
        internal StdFuncGenFrequencyOutput_xx 	 stdFuncGenFreqOutput;
		#endregion

        #region Implimentation of StandAloneVisaInstrumentBase
        /// <summary>
        /// Timeout for instrument I/O in milliseconds, read from and written straight to DirectIO
        /// with no copy kept here.
        /// </summary>
        public double DeviceTimeOutmSec
        {
            get
            {
                return DirectIO.TimeOutmSec;
            }
            set 
            {
                // When DirectIO is null the value is dropped, because this class stores no timeout
                // of its own.
                if (DirectIO != null)
                    DirectIO.TimeOutmSec = value;
            }
        }
        #endregion

        #region common properties
        public StdFuncGenModulation Modulation
        {
            get { return stdFuncGenModulation; }
        }

        public StdFuncGenTriggering Triggering
        {
            get { return stdFuncGenTriggering; }
        }

        public StdFuncGenWaveForms WaveForms
        {
            get { return stdFuncGenWaveForm; }
        }

        public StdFuncGenOutput Output
        {
            // Null when the model is 33220A, because the constructor builds only the 33220A output
            // pair on that path.
            get { return stdFuncGenOutput ; }
        }

        public Interfaces.StdFuncGenOutput33220A Output33220A
        {
            get { return stdFuncGenOutput33220A; }
        }

        public StdFuncGenSystem StdFuncGenSystem
        {
            get { return stdFuncGenSystem; }
        }

        public StdFuncGenStatus Status
        {
            get { return stdFuncGenStatus; }
        }

        public IDirectIO DirectIOCommands
        {
        	// Returns the same IDirectIO object the constructor handed to every component, so
        	// direct commands and component calls go through one object.
        	get { return DirectIO; }
        }

        public bool DisplayDriverDebugInfo
        {
            // mCommonLib is the single CommonLibrary_xx passed to every component, so this flag
            // affects the debug logging of all of them at once.
            get { return mCommonLib.DriverDebug; }
            set { mCommonLib.DriverDebug = value; }
        }
        #endregion
        // constructor
        public FunctionGenerator(IDirectIO IDirectIORef)
            : base(IDirectIORef)
        {
            // The model is read before any component exists. GetModelNumber calls DirectIO itself
            // rather than the common library, and it returns "unknown" when the query or the
            // parsing fails.
            String instModel = GetModelNumber(DirectIO);

            // Matching ignores case but is otherwise exact: the second comma field must be
            // "33220A" with nothing around it. Any other value, including "unknown", takes the
            // default branch.
            switch (instModel.ToUpper())
            {
                case "33220A":
                    {
                        // The unique library is built first because each non-container component
                        // receives it in Initialize. Initialize stores the reference it is given,
                        // so a component initialized before this assignment would keep null.
                        stdFuncGenUniqueLibrary = new StdFuncGenUniqueLibrary_xx();
                        stdFuncGenUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenAMModulation = new StdFuncGenAMModulation_xx();
                        stdFuncGenAMModulation.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenBurstModulation = new StdFuncGenBurstModulation_xx();
                        stdFuncGenBurstModulation.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        // Modulation only stores the AM and burst objects, so it has to be
                        // initialized after both of them exist.
                        stdFuncGenModulation = new StdFuncGenModulation_xx();
                        stdFuncGenModulation.Initialize(stdFuncGenAMModulation, stdFuncGenBurstModulation);

                        // Triggering, waveform, amplitude, frequency, system and status need only
                        // the unique library and the shared helpers, so their order relative to
                        // each other does not matter.
                        stdFuncGenTriggering = new StdFuncGenTriggering_xx();
                        stdFuncGenTriggering.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenWaveForm = new StdFuncGenWaveForms_xx();
                        stdFuncGenWaveForm.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        // On this path the 33220A amplitude class is used; it adds the OutputState
                        // property that queries and sets OUTPUT.
                        stdFuncGenAmplOutput33220A = new StdFuncGenAmplitudeOutput33220A_xx();
                        stdFuncGenAmplOutput33220A.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenFreqOutput = new StdFuncGenFrequencyOutput_xx();
                        stdFuncGenFreqOutput.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        // Pairs the shared frequency object with the 33220A amplitude object.
                        // stdFuncGenOutput and stdFuncGenAmplOutput remain null on this path.
                        stdFuncGenOutput33220A = new StdFuncGenOutput33220A_xx();
                        stdFuncGenOutput33220A.Initialize(stdFuncGenFreqOutput, stdFuncGenAmplOutput33220A);

                        stdFuncGenSystem = new StdFuncGenSystem_xx();
                        stdFuncGenSystem.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenStatus = new StdFuncGenStatus_xx();
                        stdFuncGenStatus.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        break;
                    }
                default:
                    {
                        // Same order and same objects as the 33220A branch, except for the
                        // amplitude and output pair.
                        stdFuncGenUniqueLibrary = new StdFuncGenUniqueLibrary_xx();
                        stdFuncGenUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenAMModulation = new StdFuncGenAMModulation_xx();
                        stdFuncGenAMModulation.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenBurstModulation = new StdFuncGenBurstModulation_xx();
                        stdFuncGenBurstModulation.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenModulation = new StdFuncGenModulation_xx();
                        stdFuncGenModulation.Initialize(stdFuncGenAMModulation, stdFuncGenBurstModulation);

                        stdFuncGenTriggering = new StdFuncGenTriggering_xx();
                        stdFuncGenTriggering.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenWaveForm = new StdFuncGenWaveForms_xx();
                        stdFuncGenWaveForm.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenAmplOutput = new StdFuncGenAmplitudeOutput_xx();
                        stdFuncGenAmplOutput.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenFreqOutput = new StdFuncGenFrequencyOutput_xx();
                        stdFuncGenFreqOutput.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        // Created after the frequency and amplitude objects because it captures
                        // their references. stdFuncGenOutput33220A stays null on this path.
                        stdFuncGenOutput = new StdFuncGenOutput_xx();
                        stdFuncGenOutput.Initialize(stdFuncGenFreqOutput, stdFuncGenAmplOutput);

                        stdFuncGenSystem = new StdFuncGenSystem_xx();
                        stdFuncGenSystem.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        stdFuncGenStatus = new StdFuncGenStatus_xx();
                        stdFuncGenStatus.Initialize(stdFuncGenUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                        break;
                    }
            }
        }

        /// <summary>
        /// Sends *IDN? and returns the second comma-separated field of the reply, so a reply of
        /// "X,33220A,Y,Z" yields "33220A".
        /// </summary>
        private String GetModelNumber(IDirectIO DirectIO)
        {
            String result = "unknown";

            Char[] seperator = new Char[] { ',' };
            String idn;

            idn = "";
            // Any exception is caught and discarded, leaving result as "unknown". This includes
            // the IndexOutOfRangeException from a reply with no comma, whose Split result has one
            // element. An "unknown" result sends the constructor down the default branch.
            try
            {
                DirectIO.ReadDevice("*IDN?", ref idn);

                // No trimming is done, so any spaces around the model field stay in the returned
                // text and take part in the switch comparison.
                result = idn.Split(seperator)[1];
            }
            catch
            {
            }

            return result;

        }

        #region Standard Functions
        #region Function Generator Standard Components

        #region StdFuncGen_xx
        /// <summary>
        /// AM settings. The on/off state goes through the shared unique library, while depth and
        /// internal frequency send their own commands.
        /// </summary>
        public class StdFuncGenAMModulation_xx : StdFuncGenAMModulation
        {
            /// <summary>
            /// Assigned only by Initialize. Until it runs, every member that dereferences common or
            /// unique throws NullReferenceException.
            /// </summary>
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef ,IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

            
            public override OnOff AMModulationState
            {
                get
                {
                    // State reads go through the unique library; see GetAMModulationState for how
                    // replies map to ON and OFF.
                    return unique.GetAMModulationState(); 
                }
                set
                {
                    unique.SetAMModulationState(value);
                }
            }

            /// <summary>
            /// Depth is sent and parsed as a plain number in invariant culture, so setting 80 sends
            /// ":AM:DEPTH 80".
            /// </summary>
            public override double AMModulationDepth
            {
                get
                {
                    Errors error = Errors.NoError;
                    string sendString = "";
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying AM Depth..."));
                    error = common.ReadDevice(":AM:DEPTH?", ref sendString);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while trying to query the the function generator AM depth"));
                    }

                    return Convert.ToDouble(sendString, CultureInfo.InvariantCulture);
                }
                set
                {
                    Errors error = Errors.NoError;
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting the function generator AM depth..."));
                    error = common.WriteDevice(":AM:DEPTH " + value.ToString(CultureInfo.InvariantCulture));
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to set the function generator AM depth"));
                    }
                }
            }

            /// <summary>
            /// In kHz: the value is sent with a KHZ suffix, and the reply, which the generator gives
            /// in Hz, is divided by 1000.
            /// </summary>
            public override double AMModulationFrequencykHz
            {
                get
                {
                    Errors error = Errors.NoError;
                    string sendString = "";
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying AM internal frequency setting..."));
                    error = common.ReadDevice(":AM:INTernal:FREQuency?", ref sendString);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while trying to query the the function generator AM internal frequency"));
                    }

                    // Example: a reply of "2500" returns 2500 / 1000 = 2.5. A failed or empty read
                    // throws FormatException here, as with AM depth.
                    return Convert.ToDouble(sendString, CultureInfo.InvariantCulture) / 1000;
                }
                set
                {
                    Errors error = Errors.NoError;
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting the function generator AM internal frequency"));
                    // Example: setting 2.5 sends ":AM:INTernal:FREQuency 2.5 KHZ". Invariant
                    // culture keeps the decimal separator as "." whatever the machine's locale is.
                    error = common.WriteDevice(":AM:INTernal:FREQuency " + value.ToString(CultureInfo.InvariantCulture) + " KHZ");
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to set the function generator AM internal frequency"));
                    }
                }
            }
        }

        /// <summary>
        /// Amplitude component for non-33220A models. Every member forwards to the unique library,
        /// so the commands it sends are the same ones StdFuncGenAmplitudeOutput33220A_xx sends.
        /// </summary>
        public class StdFuncGenAmplitudeOutput_xx : StdFuncGenAmplitudeOutput
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef, IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

            public override double OutputVoltageOffset
            {
                get
                {
                    return unique.GetOutputVoltageOffset();
                }
                set
                {
                    unique.SetOutputVoltageOffset(value);
                }
            }



            public override double OutputVoltage
            {
                get
                {
                    return unique.GetOutputVoltage();
                }
                set
                {
                    unique.SetOutputVoltage(value);
                }
            }

            /// <summary>
            /// Unlike the OutputVoltage setter, this sends a unit suffix; see
            /// SetOutputVoltageAndUnits for how the command is built.
            /// </summary>
            public override void SetOutputVoltage(double volt, StdFuncGenUnitSI unit)
            {
                unique.SetOutputVoltageAndUnits(volt, unit);
            }
        }

        /// <summary>
        /// Same amplitude forwarding as StdFuncGenAmplitudeOutput_xx, plus OutputState. OutputState
        /// sends OUTPUT commands directly instead of going through the unique library.
        /// </summary>
        public class StdFuncGenAmplitudeOutput33220A_xx : StdFuncGenAmplitudeOutput33220A
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef, IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

            public override double OutputVoltageOffset
            {
                get
                {
                    return unique.GetOutputVoltageOffset();
                }
                set
                {
                    unique.SetOutputVoltageOffset(value);
                }
            }



            public override double OutputVoltage
            {
                get
                {
                    return unique.GetOutputVoltage();
                }
                set
                {
                    unique.SetOutputVoltage(value);
                }
            }

            public override void SetOutputVoltage(double volt, StdFuncGenUnitSI unit)
            {
                unique.SetOutputVoltageAndUnits(volt, unit);
            }
            /// <summary>
            /// Reports ON when the query fails and also when the reply is neither "OFF"/"0" nor
            /// "ON", since state starts as ON.
            /// </summary>
            public override OnOff OutputState
            {
                get
                {
                    Errors error = Errors.NoError;
                    OnOff state = OnOff.ON;
                    string val = "";
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying the Output state..."));
                    error = common.ReadDevice("OUTPUT?", ref val);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to query the Ouput State."));
                        return state;
                    }
                    else
                    {
                        // "OFF" is matched in any case, and "0" is matched exactly. "1" is not
                        // tested because it already leaves state at its initial ON.
                        if (val.ToUpper().Equals("OFF") || val.Equals("0"))
                        {
                            state = OnOff.OFF;
                        }
                        if (val.ToUpper().Equals("ON"))
                        {
                            state = OnOff.ON;
                        }
                        return state;
                    }
                }
                set
                {
                    Errors error = Errors.NoError;
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting the Output state..."));
                    // Concatenating the enum uses its member name, so OnOff.OFF sends "OUTPUT OFF"
                    // and OnOff.ON sends "OUTPUT ON".
                    error = common.WriteDevice("OUTPUT " + value);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to Set the Output."));
                    }
                }
            }
        }

        /// <summary>
        /// Burst settings. The state goes through the unique library, and the cycle count uses its
        /// own BURS:NCYC command.
        /// </summary>
        public class StdFuncGenBurstModulation_xx : StdFuncGenBurstModulation
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef, IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

           
            public override OnOff BurstModulationState
            {
                get
                {
                    return unique.GetBurstModulationState();
                }
                set
                {
                    unique.SetBurstModulationState(value);
                }
            }
            
            /// <summary>
            /// The count is a double, so 5 is sent as "BURS:NCYC 5" and a fractional value is sent
            /// with its decimals as given.
            /// </summary>
            public override double BurstModulationNCycle
            {
                get
                {
                    Errors error = Errors.NoError;
                    string sendString = "";
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying Burst NCycle"));
                    error = common.ReadDevice("BURS:NCYC?", ref sendString);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while trying to query the the function generator Burst NCycle"));
                    }

                    // Parsed the same way as AM depth, so an empty or non-numeric reply throws
                    // FormatException.
                    return Convert.ToDouble(sendString, CultureInfo.InvariantCulture);
                }
                set
                {
                    Errors error = Errors.NoError;
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting the function generator Burst NCycle"));
                    error = common.WriteDevice("BURS:NCYC " + value.ToString(CultureInfo.InvariantCulture));
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to set the function generator Burst NCycle"));
                    }
                }
            }
           
        }

        /// <summary>
        /// Output frequency in Hz, sent with no unit suffix, unlike the AM internal frequency,
        /// which is written in kHz.
        /// </summary>
        public class StdFuncGenFrequencyOutput_xx : StdFuncGenFrequencyOutput
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef,IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

            
            public override double FrequencyOutputHz
            {
                get
                {
                    Errors error = Errors.NoError;
                    string sendString = "";
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying Output Frequency"));
                    error = common.ReadDevice("FREQuency?", ref sendString);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while trying to query the the function generator Output Frequency"));
                    }

                    return Convert.ToDouble(sendString, CultureInfo.InvariantCulture);
                }
                set
                {
                    
                    Errors error = Errors.NoError;
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting the function generator Output Frequency"));
                    // Example: 1000 sends "FREQuency 1000". The getter returns the parsed reply
                    // with no scaling.
                    error = common.WriteDevice( "FREQuency "  + value.ToString(CultureInfo.InvariantCulture));
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to set the function generator Output Frequency"));
                    }
                }
            }
        }

        /// <summary>
        /// Waveform selection, delegated entirely to the unique library's FUNCtion query and write.
        /// </summary>
        public class StdFuncGenWaveForms_xx : StdFuncGenWaveForms
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef, IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

            
            public override StdFuncGenWaveFormType WaveFormType
            {
                get 
                {
                    return unique.GetOutputFunction();
                }
                set
                {
                    unique.SetOutputFunction(value);
                }
            }
        }

        /// <summary>
        /// Container with no instrument I/O. It returns the AM and burst objects passed to
        /// Initialize, or null before Initialize runs.
        /// </summary>
        public class StdFuncGenModulation_xx : StdFuncGenModulation
        {
            internal StdFuncGenAMModulation_xx mAMModulation;
            internal StdFuncGenBurstModulation_xx mBurstModulation;


            public void Initialize(StdFuncGenAMModulation_xx amModulationRef,StdFuncGenBurstModulation_xx burstModulationRef)
            {
                mAMModulation = amModulationRef;
                mBurstModulation = burstModulationRef;
            }

            public override StdFuncGenAMModulation AMModulation
            {
                get { return mAMModulation; }
            }

            public override StdFuncGenBurstModulation BurstModulation
            {
                get { return mBurstModulation; }
            }
        }

        /// <summary>
        /// Pairs the frequency object with the plain amplitude object for non-33220A models, and
        /// holds only references.
        /// </summary>
        public class StdFuncGenOutput_xx : StdFuncGenOutput
        {
            internal StdFuncGenFrequencyOutput_xx mFrequencyOutput;
            internal StdFuncGenAmplitudeOutput_xx mAmplitudeOutput;

            public void Initialize(StdFuncGenFrequencyOutput_xx frequencyOutRef ,StdFuncGenAmplitudeOutput_xx amplitudeOutRef)
            {
                mFrequencyOutput = frequencyOutRef;
                mAmplitudeOutput = amplitudeOutRef;
            }


            public override StdFuncGenFrequencyOutput Frequency
            {
                get { return mFrequencyOutput; }
            }

            public override StdFuncGenAmplitudeOutput Amplitude
            {
                get { return mAmplitudeOutput; }
            }
        }

        /// <summary>
        /// Same pairing for the 33220A, exposing the amplitude object that has OutputState through
        /// Amplitude33220A.
        /// </summary>
        public class StdFuncGenOutput33220A_xx : StdFuncGenOutput33220A
        {
            internal StdFuncGenFrequencyOutput_xx mFrequencyOutput;
            internal StdFuncGenAmplitudeOutput33220A_xx mAmplitudeOutput;

            public void Initialize(StdFuncGenFrequencyOutput_xx frequencyOutRef, StdFuncGenAmplitudeOutput33220A_xx amplitudeOutRef)
            {
                mFrequencyOutput = frequencyOutRef;
                mAmplitudeOutput = amplitudeOutRef;
            }


            public override StdFuncGenFrequencyOutput Frequency
            {
                get { return mFrequencyOutput; }
            }

            public override StdFuncGenAmplitudeOutput33220A Amplitude33220A
            {
                get { return mAmplitudeOutput; }
            }
        }

        /// <summary>
        /// System-level commands: reading and draining the error queue, reset, and identity.
        /// </summary>
        public class StdFuncGenSystem_xx : StdFuncGenSystem
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef, IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

           
            /// <summary>
            /// Reads the error queue until a reply contains "+0" or 30 further reads have been
            /// made, so at most 31 reads happen. Example: with two queued errors, the first read
            /// returns error 1. The loop then reads error 2 (count 1) and a "+0" reply (count 2),
            /// and the log says "2 System Errors cleared".
            /// </summary>
            public override void ClearSystemErrorQueue()
            {
                StringBuilder response = new StringBuilder();
                int EmptyCountCheck = 0;
                int NumErrToBeClear = 0;
                response.Append("");
                EmptyCountCheck = 0;
                // 30 is the cap on reads after the first one; EmptyCountCheck counts those reads
                // and is the number logged as cleared.
                NumErrToBeClear = 30;
                try
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Clearing System Error Queue"));
                    // The first read happens before the loop and is not counted, so a queue that
                    // is already empty logs 0.
                    response.Append(SystemErrorMessage);
                    // A failed read returns "Error while query", which has no "+0", so repeated
                    // read failures run the loop to its 30-read limit.
                    while ((response.ToString().Contains("+0") == false) && (EmptyCountCheck < NumErrToBeClear))
                    {
                        if (EmptyCountCheck < NumErrToBeClear)
                        {
                            EmptyCountCheck++;
                            // The builder is emptied before each read, so the "+0" test only ever
                            // sees the newest reply.
                            response.Remove(0, response.Length);
                            response.Append(SystemErrorMessage);
                        }
                    }
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage(EmptyCountCheck.ToString() + " System Errors cleared"));
                }
                catch (Exception e)
                {
                    // Exceptions from logging or from the error query are logged at failure level
                    // and then thrown again to the caller.
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("Exception Caught: " + e.Message.ToString()));
                    throw e;
                }
            }

            

            /// <summary>
            /// Returns the raw SYST:ERR? reply text without splitting it into a code and a message.
            /// </summary>
            public override string SystemErrorMessage
            {
                get {
                    Errors error = Errors.NoError;
                    string resultVal = "";
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Query System Error"));
                    error = common.ReadDevice("SYST:ERR?", ref resultVal);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to get System Error"));
                        // On failure this fixed text is returned instead of throwing, and
                        // ClearSystemErrorQueue treats it as a non-empty reply.
                        resultVal = "Error while query";
                        return resultVal;
                    }
                    else
                    {
                        return resultVal;
                    }
                }
            }

            /// <summary>
            /// Sends *RST. A write failure is logged and not thrown, so this method gives the
            /// caller no sign of it.
            /// </summary>
            public override void Reset()
            {
                Errors error = Errors.NoError;
               
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Instrument Reset"));
                error = common.WriteDevice("*RST");
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to Reset Instrument"));
                }
            }

            /// <summary>
            /// Returns the whole *IDN? reply, whereas GetModelNumber keeps only the second field.
            /// </summary>
            public override string Identity
            {
                get
                {
                    Errors error = Errors.NoError;
                    string response = "";
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying for the Device Identification..."));
                    error = common.ReadDevice("*IDN?", ref response);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to query the device Identification."));
                    }
                    return response;
                }
            }
        }

        public class StdFuncGenStatus_xx : StdFuncGenStatus
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef, IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

            /// <summary>
            /// Sends *ESR? and parses the reply as an int, so a reply of "32" gives 32.
            /// </summary>
            public override int StandardEventRegister
            {
                get
                {
                    Errors error = Errors.NoError;
                    StringBuilder standEvntReg = new StringBuilder("*ESR?");
                    String responseVal = "";
                    int Status = 0;
                    common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying the Device Status Register..."));
                    error = common.ReadDevice(standEvntReg.ToString(), ref responseVal);
                    if (error != Errors.NoError)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to query the Device Status Register."));
                    }
                    try
                    {
                        // Int32.Parse uses the current culture and throws FormatException on an
                        // empty or non-integer reply, such as one left after a failed read. The
                        // catch below only rethrows it.
                        Status = Int32.Parse(responseVal);

                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    return Status;
                }
            }
        }

        /// <summary>
        /// The trigger source goes through the unique library, while SetTriggerBus sends the IEEE
        /// 488.2 *TRG command directly.
        /// </summary>
        public class StdFuncGenTriggering_xx : StdFuncGenTriggering
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdFuncGenUniqueLibrary_xx unique;

            public void Initialize(StdFuncGenUniqueLibrary_xx uniqueLibRef, IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                unique = uniqueLibRef;
            }

            public override StdFuncGenTrigger TriggeringSource
            {
                get 
                {
                    return unique.GetTriggeringSource();
                }
                set
                {
                    unique.SetTriggeringSource(value);
                }
               
            }

            
            public override void SetTriggerBus()
            {
                Errors error = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Set Trigger Bus"));
                error = common.WriteDevice("*TRG");
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to Set Trigger Bus"));
                }
            }
        }

        /// <summary>
        /// Holds the command logic that several components share: AM and burst state, trigger
        /// source, waveform and output voltage. One instance is created per FunctionGenerator and
        /// referenced by every non-container component.
        /// </summary>
        public class StdFuncGenUniqueLibrary_xx
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;

            public void Initialize(IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = mDirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
            }

            /// <summary>
            /// Returns OFF on a failed query and also on any reply other than "ON" or "1".
            /// </summary>
            internal OnOff GetAMModulationState()
            {
                Errors error = Errors.NoError;
                OnOff state = OnOff.OFF;
                String responseVal = "";
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Query AM Modulation State"));
                error = common.ReadDevice("AM:STAT?", ref responseVal);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to get the AM state"));
                    return OnOff.OFF;
                }
                else
                {
                    // This check only restates the initial OFF; the result is decided by the ON
                    // test below.
                    if (responseVal.ToUpper().Equals("OFF"))
                    {
                        state = OnOff.OFF;
                    }
                    if (responseVal.ToUpper().Equals("ON") || responseVal.Equals("1"))
                    {
                        state = OnOff.ON;
                    }
                    return state;
                }
            }

            /// <summary>
            /// Maps the enum to "ON" or "OFF". A value outside those two members keeps the initial
            /// "ON".
            /// </summary>
            internal void SetAMModulationState(OnOff state)
            {
                Errors error = Errors.NoError;
                String stateStr = "ON";
                switch (state)
                {
                    case OnOff.OFF:
                        stateStr = "OFF";
                        break;
                    case OnOff.ON:
                        stateStr = "ON";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting AM Modulation State"));
                error = common.WriteDevice("AM:STAT " + stateStr);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to set the AM state"));
                }
            }

            /// <summary>
            /// Same mapping as GetAMModulationState. A failed query returns OFF, and so does any
            /// reply other than "ON" (any case) or "1".
            /// </summary>
            internal OnOff GetBurstModulationState()
            {
                Errors error = Errors.NoError;
                OnOff state = OnOff.OFF;
                String responseVal = "";
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Query Burst Modulation State"));
                error = common.ReadDevice("BURS:STAT?", ref responseVal);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to get the Burst state"));
                    return OnOff.OFF;
                }
                else
                {
                    if (responseVal.ToUpper().Equals("OFF"))
                    {
                        state = OnOff.OFF;
                    }
                    if (responseVal.ToUpper().Equals("ON") || responseVal.Equals("1"))
                    {
                        state = OnOff.ON;
                    }
                    return state;
                }
            }

            /// <summary>
            /// Same as SetAMModulationState but for BURS:STAT, so OnOff.ON sends "BURS:STAT ON".
            /// </summary>
            internal void SetBurstModulationState(OnOff state)
            {
                Errors error = Errors.NoError;
                String stateStr = "ON";
                switch (state)
                {
                    case OnOff.OFF:
                        stateStr = "OFF";
                        break;
                    case OnOff.ON:
                        stateStr = "ON";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting Burst Modulation State"));
                error = common.WriteDevice("BURS:STAT " + stateStr);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to set the Burst state"));
                }
            }

            /// <summary>
            /// Only the short forms BUS, EXT and IMM are recognised, in any case. Any other reply
            /// returns the initial Immediate, while a failed query returns Bus instead.
            /// </summary>
            internal StdFuncGenTrigger GetTriggeringSource()
            {
                Errors error = Errors.NoError;
                StdFuncGenTrigger source = StdFuncGenTrigger.Immediate;
                String responseVal = "";
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Query Triggering Source"));
                error = common.ReadDevice("TRIG:SOUR?", ref responseVal);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to get Triggering Source"));
                    return StdFuncGenTrigger.Bus;
                }
                else
                {
                    if (responseVal.ToUpper().Equals("BUS"))
                    {
                        source = StdFuncGenTrigger.Bus;
                    }
                    if (responseVal.ToUpper().Equals("EXT"))
                    {
                        source = StdFuncGenTrigger.External;
                    }
                    if (responseVal.ToUpper().Equals("IMM"))
                    {
                        source = StdFuncGenTrigger.Immediate;
                    }
                    return source;
                }
            }

            /// <summary>
            /// Writes the short form GetTriggeringSource recognises, so each of the three values
            /// reads back as itself. A value outside them sends "BUS".
            /// </summary>
            internal void SetTriggeringSource(StdFuncGenTrigger source)
            {
                Errors error = Errors.NoError;
                String sourceStr = "BUS";
                switch (source)
                {
                    case StdFuncGenTrigger.Bus:
                        sourceStr = "BUS";
                        break;
                    case StdFuncGenTrigger.External:
                        sourceStr = "EXT";
                        break;
                    case StdFuncGenTrigger.Immediate:
                        sourceStr = "IMM";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting Triggering Source"));
                error = common.WriteDevice("TRIG:SOUR " + sourceStr);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to set Triggering Source"));
                }
            }

            /// <summary>
            /// Replies are matched against full names such as "SQUARE" and "SINE" and the short
            /// forms such as "SQU" and "SIN"; an unmatched reply, or a failed query, yields DC.
            /// </summary>
            internal StdFuncGenWaveFormType GetOutputFunction()
            {
                Errors error = Errors.NoError;
                StdFuncGenWaveFormType form = StdFuncGenWaveFormType.DC;
                String responseVal = "";
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Query Apply Mode"));
                error = common.ReadDevice("FUNCtion?", ref responseVal);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to Apply Mode"));
                    return StdFuncGenWaveFormType.DC;
                }
                else
                {
                    if (responseVal.ToUpper().Equals("DC"))
                    {
                        form = StdFuncGenWaveFormType.DC;
                    }
                    // Each test compares the upper-cased reply, so "sin", "Sin" and "SIN" all
                    // match. The tests are independent, and at most one of them can match a given
                    // reply.
                    if (responseVal.ToUpper().Equals("NOISE") || responseVal.ToUpper().Equals("NOIS"))
                    {
                        form = StdFuncGenWaveFormType.Noise;
                    }
                    if (responseVal.ToUpper().Equals("PULSE") || responseVal.ToUpper().Equals("PULS"))
                    {
                        form = StdFuncGenWaveFormType.Pulse;
                    }
                    if (responseVal.ToUpper().Equals("RAMP"))
                    {
                        form = StdFuncGenWaveFormType.Ramp;
                    }
                    if (responseVal.ToUpper().Equals("SQUARE") || responseVal.ToUpper().Equals("SQU"))
                    {
                        form = StdFuncGenWaveFormType.Square;
                    }
                    if (responseVal.ToUpper().Equals("SINE") || responseVal.ToUpper().Equals("SIN"))
                    {
                        form = StdFuncGenWaveFormType.Sine;
                    }
                    if (responseVal.ToUpper().Equals("USER"))
                    {
                        form = StdFuncGenWaveFormType.User;
                    }

                    return form;
                }
            }

            /// <summary>
            /// Sends the short forms NOIS, PULS, SIN and SQU, which GetOutputFunction also accepts,
            /// so each listed type reads back as itself. For example, Square sends "FUNCtion SQU",
            /// and a "SQU" reply maps back to Square.
            /// </summary>
            internal void SetOutputFunction(StdFuncGenWaveFormType mode)
            {
                Errors error = Errors.NoError;
                String modeStr = "BUS";
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting Output Function WaveForm..."));
                switch (mode)
                {
                    case StdFuncGenWaveFormType.DC:
                        modeStr = "DC";
                        break;
                    case StdFuncGenWaveFormType.Noise:
                        modeStr = "NOIS";
                        break;
                    case StdFuncGenWaveFormType.Pulse:
                        modeStr = "PULS";
                        break;
                    case StdFuncGenWaveFormType.Ramp:
                        modeStr = "RAMP";
                        break;
                    case StdFuncGenWaveFormType.Sine:
                        modeStr = "SIN";
                        break;
                    case StdFuncGenWaveFormType.Square:
                        modeStr = "SQU";
                        break;
                    case StdFuncGenWaveFormType.User:
                        modeStr = "USER";
                        break;
                }
                error = common.WriteDevice("FUNCtion " + modeStr);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An Error occurred while attempting to set the Output Function WaveForm."));
                }
            }

            /// <summary>
            /// Queries VOLTage:OFFSet? and parses the reply as an invariant-culture double. As with
            /// the other numeric getters, a failed read is only logged, and an empty reply throws
            /// FormatException.
            /// </summary>
            internal double GetOutputVoltageOffset()
            {
                Errors error = Errors.NoError;
                string sendString = "";
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying Output Voltage"));
                error = common.ReadDevice("VOLTage:OFFSet?", ref sendString);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while trying to query the the function generator Output Voltage"));
                }

                return Convert.ToDouble(sendString, CultureInfo.InvariantCulture);
            }

            internal void SetOutputVoltageOffset(double value)
            {
                Errors error = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting the function generator Output Voltage"));
                // Example: -0.5 sends "VOLTage:OFFSet -0.5".
                error = common.WriteDevice("VOLTage:OFFSet " + value.ToString(CultureInfo.InvariantCulture));
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to set the function generator Output Voltage"));
                }
            }

            /// <summary>
            /// Reads the amplitude with VOLTage? and returns the parsed number with no unit
            /// handling.
            /// </summary>
            internal double GetOutputVoltage()
            {
                Errors error = Errors.NoError;
                string sendString = "";
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Querying Output Voltage"));
                error = common.ReadDevice("VOLTage?", ref sendString);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while trying to query the the function generator Offset Voltage"));
                }

                return Convert.ToDouble(sendString, CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Sends the number with no unit suffix, so 2 sends "VOLTage 2".
            /// SetOutputVoltageAndUnits is the variant that adds a unit.
            /// </summary>
            internal void SetOutputVoltage(double value)
            {
                Errors error = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting the function generator Output Voltage"));
                error = common.WriteDevice("VOLTage " + value.ToString(CultureInfo.InvariantCulture));
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to set the function generator Offset Voltage"));
                }
            }

            /// <summary>
            /// The unit text is appended with no space, so 2.5 with VPP sends "VOLTage 2.5VPP". A
            /// unit other than VDC or VPP leaves unitStr empty, so the command carries only the
            /// number.
            /// </summary>
            internal void SetOutputVoltageAndUnits(double volt, StdFuncGenUnitSI unit)
            {
                Errors error = Errors.NoError;
                String unitStr = "";
                switch (unit)
                {
                    case StdFuncGenUnitSI.VDC:
                        unitStr = "VDC";
                        break;
                    case StdFuncGenUnitSI.VPP:
                        unitStr = "VPP";
                        break;
                }
                common.LogDebugInfo(LogVerbosityEnum.levelLowLevel, common.createLogMessage("Setting the function generator Output Voltage"));
                error = common.WriteDevice("VOLTage " + volt.ToString(CultureInfo.InvariantCulture) + unitStr);
                if (error != Errors.NoError)
                {
                    common.LogDebugInfo(LogVerbosityEnum.levelMethodFailure, common.createLogMessage("An error occurred while attempting to set the function generator Output Voltage"));
                }
            }
        }



        #endregion
        #endregion

        #endregion
    }
}
