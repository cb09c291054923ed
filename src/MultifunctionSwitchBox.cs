/*
 * Drives a modular multifunction switch box over an instrument I/O connection by turning calls
 * made with typed card, channel, function and range enums into SCPI text commands. The outer class
 * first asks the instrument for its identity, then builds a tree of nested objects that all share
 * one helper library instance, one connection reference and the base class's common library. The
 * system, status, card and measurement classes convert their enum arguments to integers or fixed
 * function and group values and forward them to that shared library. The library formats each
 * command, sends it through the common library's write or read call, and logs an error whenever
 * the returned status is not success. Callers reach the DC and resistance settings through the
 * 70-channel multiplexer's Dc and Resistance properties, not through the outer class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
// IMPLEMENTATIONS OF IMultifunctionSwitchBox
namespace Agilent.Etms.Drivers
{
	/// <summary>
	/// Driver for Switchbox.
	/// </summary>
	public class MultifunctionSwitchBox : StandAloneVisaInstrumentBase, Interfaces.IMultifunctionSwitchBox
	{
        // These objects are internal so they can be accessed by the interface implementations in the base classes.
        internal MultiSwBoxUniqueLibrary_xx multiSwBoxUniqueLibrary;
        /// <summary>
        /// Each of these fields holds one node of the tree the constructor builds. The nodes keep
        /// the references they were given in Initialize, so assigning a new object to one of these
        /// fields later does not reach nodes that already hold the old one.
        /// </summary>
        internal MultiSwBoxSystem_xx multiSwBoxSystem;
        internal MultiSwBoxStatus_xx multiSwBoxStatus;
        internal MultiSwBoxRFMux34941A_xx multiSwBoxRFMux34941A;
        internal MultiSwBox70ChannelMux34922A_xx multiSwBox70ChannelMux34922A;
        internal MultiSwBoxMicroWave34946A_xx multiSwBoxMicroWave34946A;
        internal MultiSwBoxMicroWave34947A_xx multiSwBoxMicroWave34947A;
        /// <summary>
        /// The Dc, voltage, current and resistance nodes have no public property on the outer
        /// class. They are reachable only through the 70-channel multiplexer's Dc and Resistance
        /// properties, which return these same instances.
        /// </summary>
        internal MultiSwBoxDc_xx multiSwBoxDc;
        internal MultiSwBoxDcVoltage_xx multiSwBoxDcVoltage;
        internal MultiSwBoxDcCurrent_xx multiSwBoxDcCurrent;
        internal MultiSwBoxResistance_xx multiSwBoxResistance;
        internal MultiSwBoxTwoWireResistance_xx multiSwBoxTwoWireResistance;
        internal MultiSwBoxFourWireResistance_xx multiSwBoxFourWireResistance;

        /// <summary>
        /// Reads and writes the timeout kept on the connection object itself. Every nested object
        /// holds that same connection, so a new value applies to all of their commands. The setter
        /// does nothing when no connection is present.
        /// </summary>
        public double DeviceTimeOutmSec
        {
            // This property will set or get the what the MFGtools will use for connection IO timeouts.
            get { return DirectIO.TimeOutmSec; }
            set
            {
                if (DirectIO != null) DirectIO.TimeOutmSec = value;
            }
        }

        /// <summary>
        /// This getter and the five below it return the instances created in the constructor, typed
        /// as their interfaces. Each call returns the same object, so a caller holding one of them
        /// sees the same node as a later caller.
        /// </summary>
        public Interfaces.MultiSwBoxSystem MultiSwBoxSystem
        {
            get { return multiSwBoxSystem; }
        }
        public Interfaces.MultiSwBoxStatus MultiSwBoxStatus
        {
            get { return multiSwBoxStatus; }
        }
        public Interfaces.MultiSwBoxRFMux34941A MultiSwBoxRFMux34941A
        {
            get { return multiSwBoxRFMux34941A; }
        }
        public Interfaces.MultiSwBoxMicroWave34946A MultiSwBoxMicrowave34946A
        {
            get { return multiSwBoxMicroWave34946A; }
        }
        public Interfaces.MultiSwBoxMicroWave34947A MultiSwBoxMicrowave34947A
        {
            get { return multiSwBoxMicroWave34947A; }
        }
        public Interfaces.MultiSwBox70ChannelMux34922A MultiSwBox70ChannelMux34922A
        {
            get { return multiSwBox70ChannelMux34922A; }
        }
        /// <summary>
        /// Exposes the raw connection, so callers can send commands that have no wrapper here.
        /// Anything sent this way goes to the same session the nested objects write to.
        /// </summary>
        public Interfaces.IDirectIO DirectIOCommands
        {
            get { return DirectIO; }
        }

        public bool DisplayDriverDebugInfo
        {
            //Turn Debug Information on or off.
            get
            {
                return mCommonLib.DriverDebug;
            }
            set
            {
                mCommonLib.DriverDebug = value;
            }
        }

		/// <summary>
		/// Constructor for MultifunctionSwitchBox. 
		/// </summary>
		/// <param name="IDirectIORef">Connection.</param>
        public MultifunctionSwitchBox(Interfaces.IDirectIO IDirectIORef)
            : base(IDirectIORef)
		{
            // Get the model number of the switchbox and pass into the constructors.
            // This way the session can be completley and uniquley initialized for each switchbox.
            string modelNum = GetModelNumber(DirectIO);
            
            // The sub-objects get the base's helper libraries, so DisplayDriverDebugInfo (which
            // switches the base's mCommonLib) reaches their logging too.
            Interfaces.BinaryFunctions_xx mBinaryFuncLib = mBinaryLib;
            Interfaces.CommonLibrary_xx mCommonFuncLib = mCommonLib;

            modelNum.ToUpper();

            //All of the hierarchy is created and set here.
            multiSwBoxUniqueLibrary = new MultiSwBoxUniqueLibrary_xx();
            // The shared library must be created and initialized before every other node. Each
            // Initialize below stores the reference it is handed, so creating the library later
            // would leave the other nodes holding null.
            multiSwBoxUniqueLibrary.Initialize(DirectIO, mCommonFuncLib, mBinaryFuncLib);

            multiSwBoxSystem = new MultiSwBoxSystem_xx();
            // Every leaf node gets the shared library, the connection and the common library.
            // Initialize only stores these references and sends nothing, so the order of these
            // leaf nodes among themselves does not change what reaches the instrument.
            multiSwBoxSystem.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);

            multiSwBoxStatus = new MultiSwBoxStatus_xx();
            multiSwBoxStatus.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);

            multiSwBoxRFMux34941A = new MultiSwBoxRFMux34941A_xx();
            multiSwBoxRFMux34941A.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);

            multiSwBoxDcVoltage = new MultiSwBoxDcVoltage_xx();
            multiSwBoxDcVoltage.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);

            multiSwBoxDcCurrent = new MultiSwBoxDcCurrent_xx();
            multiSwBoxDcCurrent.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);

            multiSwBoxDc = new MultiSwBoxDc_xx();
            // Dc is wired only after the voltage and current objects exist, because its Initialize
            // keeps the two references as passed. Moving these lines above them would leave Dc's
            // Voltage and Current returning null.
            multiSwBoxDc.Initialize(multiSwBoxDcVoltage, multiSwBoxDcCurrent);

            multiSwBoxTwoWireResistance = new MultiSwBoxTwoWireResistance_xx();
            multiSwBoxTwoWireResistance.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);

            multiSwBoxFourWireResistance = new MultiSwBoxFourWireResistance_xx();
            multiSwBoxFourWireResistance.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);

            multiSwBoxResistance = new MultiSwBoxResistance_xx();
            // The resistance group follows the same rule as Dc. The two-wire and four-wire objects
            // must already be built, or its TwoWire and FourWire getters return null.
            multiSwBoxResistance.Initialize(multiSwBoxTwoWireResistance, multiSwBoxFourWireResistance);

            multiSwBox70ChannelMux34922A = new MultiSwBox70ChannelMux34922A_xx();
            // The 70-channel multiplexer takes the already wired Dc and Resistance groups, so it
            // has to come after both. It is the only node that hands them out to callers.
            multiSwBox70ChannelMux34922A.Initialize(multiSwBoxUniqueLibrary, multiSwBoxDc, multiSwBoxResistance, DirectIO, mCommonFuncLib);

            multiSwBoxMicroWave34946A = new MultiSwBoxMicroWave34946A_xx();
            multiSwBoxMicroWave34946A.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);

            multiSwBoxMicroWave34947A = new MultiSwBoxMicroWave34947A_xx();
            multiSwBoxMicroWave34947A.Initialize(multiSwBoxUniqueLibrary, DirectIO, mCommonFuncLib);
		}

        /// <summary>
        /// Sends the identity query on the connection passed in, not through the common library, so
        /// this query is not logged there. It returns the second comma-separated field of the
        /// reply: for a reply of "Maker,Model,Serial,Rev" it returns "Model". A reply with no comma
        /// makes the index throw. That exception and any I/O exception are caught, and "unknown" is
        /// returned instead of failing the constructor. The parameter name hides the inherited
        /// DirectIO property inside this method.
        /// </summary>
        private string GetModelNumber(Interfaces.IDirectIO DirectIO)
        {
            string modelNum = "unknown" ;
            char [] delimiters = { ',' } ;
            string resultStr = "" ;
            try
            {
                DirectIO.ReadDevice("*IDN?", ref resultStr);
                modelNum = resultStr.Split(delimiters)[1];
            }
            catch { }
            return modelNum;
        }

        // Nested classes implementation of the Interface functions.
        public class MultiSwBoxSystem_xx : Interfaces.MultiSwBoxSystem
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            /// <summary>
            /// The shared library that builds and sends every command for this node. It is the same
            /// instance the constructor gives to all the other nodes.
            /// </summary>
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;

            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                // Initialize only copies references and talks to nothing. It has to run before any
                // other member, because those members dereference unique and common.
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            // Query identity.
            public override string Identity
            {
                get
                {
                    // The read status is kept only in this local. Whatever text the read leaves in
                    // idenRef is returned whether or not the read succeeded. Unlike
                    // GetModelNumber, the reply is returned whole and is not split.
                    Interfaces.Errors status = Interfaces.Errors.Success;
                    string idenRef = "";
                    // This function does not use the ErrorCheck method since for this function 
                    // we canot issue a query before the WriteDevice command.
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Query Identity"));
                    status = common.ReadDevice("*IDN?", ref idenRef);
                    return idenRef;
                }
            }


            // Gets system error message.
            public override string SystemErrorMessage
            {
                get
                {
                    // The shared library sends SYSTEM:ERROR? and returns the reply text. A failed
                    // read is only logged, so callers get back whatever text the read produced.
                    return (unique.GetSystemErrorMessage());
                }
            }

            // Preset
            public override void Preset()
            {
                // The preset command is sent through the shared library. A failure is logged but
                // not thrown, so callers cannot tell from this call whether the preset took
                // effect.
                unique.PresetDevice();
            }

            // Simulate Connections.
            public override void SimulateConnections(Interfaces.MultiSwBoxOnOff state)
            {
                // The shared library maps ON to "ON". It maps OFF, and any value outside the enum,
                // to "OFF".
                unique.SetSimulateConnections(state);
            }


            // Querys for the description of a module
            public override string QueryModuleDescription(Interfaces.MultiSwBoxCardPosition cardPosition)
            {
                // The card position's integer value becomes the slot argument of the description
                // query. For example, a position whose value is 3 sends "SYSTem:CDEScription? 3"
                // and returns the raw reply.
                return (unique.GetModuleDescription(cardPosition));
            }
            // Set Sequence Delay
            public override double SequenceDelaySec
            {
                set
                {
                    // The property is write-only. The shared library clamps the value to the range
                    // 0 to 100 before sending it.
                    unique.SetSequenceDelay(value);
                }
            }
        }
        /// <summary>
        /// Reads the status byte and the standard event register by sending the common queries
        /// itself through the common library. It routes the enable-register write and the status
        /// clear through the shared library. Both getters parse the reply as an integer and let a
        /// parse failure escape as an exception.
        /// </summary>
        public class MultiSwBoxStatus_xx : Interfaces.MultiSwBoxStatus
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;
            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                // Only stores references. The status getters below use common directly, and the
                // setter and ClearStatus use unique.
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            // Status Byte
            public override int StatusByte
            {
                // Query the entire condition register
                get
                {
                    Interfaces.Errors status = Interfaces.Errors.Success;
                    System.Text.StringBuilder cmdString = new System.Text.StringBuilder("*STB?");
                    string resultStr = "";
                    int returnValue = 0;
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Querying the Device Status Register..."));
                    // A failed read is logged, but execution still goes on to the parse below.
                    status = common.ReadDevice(cmdString.ToString(), ref resultStr);
                    if (status != Interfaces.Errors.Success)
                    {
                        common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the Device Status Register."));
                    }
                    try
                    {
                        // An empty or non-numeric reply makes int.Parse throw a FormatException,
                        // which reaches the caller. A reply with a trailing newline still parses,
                        // because int.Parse accepts surrounding white space. For example, "32\n"
                        // gives 32.
                        returnValue = int.Parse(resultStr);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    return returnValue;
                }
            }

            // Event Standard Register.
            public override int StandardEventRegister
            {
                get
                {
                    Interfaces.Errors status = Interfaces.Errors.Success;
                    System.Text.StringBuilder cmdString = new System.Text.StringBuilder("*ESR?");
                    string resultStr = "";
                    int returnValue = 0;
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Querying the Device Status Register..."));
                    // Same path as StatusByte but with *ESR?. Under IEEE 488.2, reading this
                    // register also clears it, so two reads in a row can return different values.
                    status = common.ReadDevice(cmdString.ToString(), ref resultStr);
                    if (status != Interfaces.Errors.Success)
                    {
                        common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the Device Status Register."));
                    }
                    try
                    {
                        // Parsing follows the same rules as StatusByte: a reply of "4" gives 4,
                        // and an unparsable reply throws.
                        returnValue = int.Parse(resultStr);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    return returnValue;
                }
            }

            // Event Standard Register Enable.
            public override int StandardEventEnableRegister
            {
                set
                {
                    // The integer is forwarded unchanged. The shared library writes it as decimal
                    // text, so 40 sends "*ESE 40" with no range check on this side.
                    unique.StandardEventEnableRegister = value;
                }
            }

            // Clears status byte.
            public override void ClearStatus()
            {
                // Sends *CLS through the shared library. A failed write is only logged.
                unique.SendClearStatusByte();
            }

        }// End MultiSwBoxStatus_xx class.
        
        // 34941A
        public class MultiSwBoxRFMux34941A_xx : Interfaces.MultiSwBoxRFMux34941A
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            /// <summary>
            /// Shared library reference. The card methods below use only this field and never
            /// common or DIO directly.
            /// </summary>
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;

            // The MfgTools instance calls this to set us up.
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }        
   
            // Sets the state of the card.
            public override void SetCardState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxRFMux1x4Card switches, Interfaces.MultiSwBoxCloseOnly state)
            {
                // Both enums become their integer values, and the state member's name is passed as
                // text. The shared library matches that text case-insensitively against OPEN and
                // CLOSE. Slot value 1 and switch value 2 address "(@1002)".
                int cardSlot = 0;
                int cardChannel = 0;
                string boolVal = state.ToString();
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.ConvertRFMux1x4CardEnum(switches);
                unique.SetCardState(cardSlot, cardChannel, boolVal);

            }

            // Set the card to exclusive state and turn all the channels open.
            public override void SetExclusiveCardState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxRFMux1x4Card switches, Interfaces.MultiSwBoxCloseOnly state)
            {
                // Uses the same conversions as SetCardState. Only the command the shared library
                // sends differs: it adds the EXCLusive suffix.
                int cardSlot = 0;
                int cardChannel = 0;
                string boolVal = state.ToString();
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.ConvertRFMux1x4CardEnum(switches);
                unique.SetExclusiveCardState(cardSlot, cardChannel, boolVal);

            }
        }// End MultiSwBoxRFMux34941A_xx class.

        /// <summary>
        /// Besides switching its own channels and analog bus relays, this card class is the entry
        /// point to the DC and resistance measurement groups. It can also trigger a scan-and-read
        /// through the shared library and return the reading through a ref parameter.
        /// </summary>
        public class MultiSwBox70ChannelMux34922A_xx : Interfaces.MultiSwBox70ChannelMux34922A
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            private MultiSwBoxUniqueLibrary_xx unique;
            private MultiSwBoxDc_xx multiSwBoxDc;
            private MultiSwBoxResistance_xx multiSwBoxResistance;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;
            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, MultiSwBoxDc_xx dcRef, MultiSwBoxResistance_xx resistanceRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                // Stores the shared library and the two measurement groups. The constructor passes
                // groups that are already wired, so Dc and Resistance are usable as soon as
                // construction ends.
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
                multiSwBoxDc = dcRef;
                multiSwBoxResistance = resistanceRef;
            }

            public override Interfaces.MultiSwBoxDc Dc
            {
                // Returns the group passed to Initialize. The instance is the same one held in the
                // outer class's multiSwBoxDc field.
                get { return multiSwBoxDc; }
            }
            public override Interfaces.MultiSwBoxResistance Resistance
            {
                get { return multiSwBoxResistance; }
            }

            // Sets the state of the card.
            public override void SetCardState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxMux70Channel chan, Interfaces.MultiSwBoxOpenClose state)
            {
                int cardSlot = 0;
                int cardChannel = 0;
                // Unlike the close-only cards, state here is an open/close enum, so either the
                // OPEN or the CLOSe command can result.
                string boolVal = state.ToString();

                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.Convert70ChannelMuxCardEnum(chan);
                // For example, slot value 2 and channel value 15 send "ROUTe:CLOSe (@2015)" when
                // state names Close.
                unique.SetCardState(cardSlot, cardChannel, boolVal);
            }

            // Set the card to exclusive state and turn all the channels open.
            public override void SetExclusiveCardState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxMux70Channel chan, Interfaces.MultiSwBoxCloseOnly state)
            {
                int cardSlot = 0;
                int cardChannel = 0;
                // The exclusive form takes the close-only enum, even though SetCardState on this
                // card accepts open and close.
                string boolVal = state.ToString();
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.Convert70ChannelMuxCardEnum(chan);
                unique.SetExclusiveCardState(cardSlot, cardChannel, boolVal);
            }

            // Sets the state of the analog bus card.
            public override void SetAnalogBusRelayState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxMux70ChannelAnalogRelay sw, Interfaces.MultiSwBoxOpenClose state)
            {
                int cardSlot = 0;
                int cardChannel = 0;
                string boolVal = state.ToString();

                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                // The relay enum's integer is used as the channel number. The relay goes through
                // the same ROUTe command and slot-channel format as an ordinary channel, so slot 1
                // with relay value 5 addresses "(@1005)".
                cardChannel = unique.ConvertAnalogRelayCardEnum(sw);
                unique.SetCardState(cardSlot, cardChannel, boolVal);
            }

            public override void ReadMeasuredValue(List<int> channelList, ref double measValue)
            {
                unique.ReadMeasuredValue(channelList, ref measValue);
            }
            /// <summary>
            /// The slot and channel are combined by the shared library's single-channel formatter.
            /// On a failed scan command the caller's measValue is left as it was, because the read
            /// is skipped.
            /// </summary>
            public override void ReadMeasuredValue(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxMux70Channel chan, ref double measValue)
            {
                int cardSlot = 0;
                int cardChannel = 0;
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.Convert70ChannelMuxCardEnum(chan);
                unique.ReadMeasuredValue(cardSlot, cardChannel, ref measValue);
            }

        }// End MultiSwBox70ChannelMux34922A_xx class.

        /// <summary>
        /// Switches a microwave card along the same path as the RF multiplexer. Only the enum that
        /// supplies the channel number differs.
        /// </summary>
        public class MultiSwBoxMicroWave34946A_xx : Interfaces.MultiSwBoxMicroWave34946A
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;

            // The MfgTools instance calls this to set us up.
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            // Sets the state of the card.
            public override void SetCardState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxMicrowaveCard switches, Interfaces.MultiSwBoxCloseOnly state)
            {
                int cardSlot = 0;
                int cardChannel = 0;
                string boolVal = state.ToString();
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                // The microwave switch enum's integer value is the channel number. Slot 3 with
                // switch value 1 addresses "(@3001)".
                cardChannel = unique.ConvertMicrowaveCardEnum(switches);
                unique.SetCardState(cardSlot, cardChannel, boolVal);

            }

            // Set the card to exclusive state and turn all the channels open.
            public override void SetExclusiveCardState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxMicrowaveCard switches, Interfaces.MultiSwBoxCloseOnly state)
            {
                int cardSlot = 0;
                int cardChannel = 0;
                string boolVal = state.ToString();
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.ConvertMicrowaveCardEnum(switches);
                unique.SetExclusiveCardState(cardSlot, cardChannel, boolVal);

            }
        }// End MultiSwBoxMicroWave34946A_xx class.

        /// <summary>
        /// Same structure as the other microwave class, but it takes its own switch enum and
        /// converts it with its own helper.
        /// </summary>
        public class MultiSwBoxMicroWave34947A_xx : Interfaces.MultiSwBoxMicroWave34947A
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;

            // The MfgTools instance calls this to set us up.
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            // Sets the state of the card.
            public override void SetCardState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBox34947AMicrowaveCard switches, Interfaces.MultiSwBoxCloseOnly state)
            {
                int cardSlot = 0;
                int cardChannel = 0;
                string boolVal = state.ToString();
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                // For example, slot 4 and switch value 12 give the channel text "(@4012)" in the
                // ROUTe command.
                cardChannel = unique.Convert34947AMicrowaveCardEnum(switches);
                unique.SetCardState(cardSlot, cardChannel, boolVal);

            }

            // Set the card to exclusive state and turn all the channels open.
            public override void SetExclusiveCardState(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBox34947AMicrowaveCard switches, Interfaces.MultiSwBoxCloseOnly state)
            {
                int cardSlot = 0;
                int cardChannel = 0;
                string boolVal = state.ToString();
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.Convert34947AMicrowaveCardEnum(switches);
                unique.SetExclusiveCardState(cardSlot, cardChannel, boolVal);

            }
        }// End MultiSwBoxMicroWave34947A_xx class.

        /// <summary>
        /// This groups the DC voltage and DC current objects, and it must be initialized before
        /// Voltage or Current is read.
        /// </summary>
        public class MultiSwBoxDc_xx : Interfaces.MultiSwBoxDc
        {
            /// <summary>
            /// Dc holds no connection or library of its own. It only hands out the voltage and
            /// current nodes it was given.
            /// </summary>
            private MultiSwBoxDcVoltage_xx multiSwBoxDcVoltage;
            private MultiSwBoxDcCurrent_xx multiSwBoxDcCurrent;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;
            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxDcVoltage_xx dcVoltageRef, MultiSwBoxDcCurrent_xx dcCurrentRef)
            {
                multiSwBoxDcVoltage = dcVoltageRef;
                multiSwBoxDcCurrent = dcCurrentRef;
            }
            public override Interfaces.MultiSwBoxDcVoltage Voltage
            {
                get { return multiSwBoxDcVoltage; }
            }
            public override Interfaces.MultiSwBoxDcCurrent Current
            {
                get { return multiSwBoxDcCurrent; }
            }
        }// End MultiSwBoxDc_xx class.

        /// <summary>
        /// Every call fixes the group to DC and the function to VOLTage before forwarding, so the
        /// shared library builds commands under the VOLTage:DC node. The overloads without a
        /// channel list send the command with no channel list. The list overloads append the
        /// formatted list.
        /// </summary>
        public class MultiSwBoxDcVoltage_xx : Interfaces.MultiSwBoxDcVoltage
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;

            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            // Configures the card in auto range.
            public override void Configure(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxMux70Channel chan)
            {
                // Configures one channel with auto range and default resolution. Slot value 1 and
                // channel value 3 send "CONFigure:VOLTage:DC AUTO,DEF,(@1003)".
                int cardSlot = 0;
                int cardChannel = 0;
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.Convert70ChannelMuxCardEnum(chan);
                unique.Configure(Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage, cardSlot, cardChannel);

            }

            // Configures the card with a user defined range.
            public override void Configure(Interfaces.MultiSwBoxCardPosition cardPosition, Interfaces.MultiSwBoxMux70Channel chan, Interfaces.MultiSwBoxDcVoltageRange range)
            {
                // The range text replaces AUTO. V_P10 on slot 1, channel 3 sends
                // "CONFigure:VOLTage:DC 10,DEF,(@1003)".
                int cardSlot = 0;
                int cardChannel = 0;
                cardSlot = unique.ConvertCardPositionEnum(cardPosition);
                cardChannel = unique.Convert70ChannelMuxCardEnum(chan);
                unique.Configure(Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage, cardSlot, cardChannel, range);

            }

            // Configures the card with a list of channels.
            public override void Configure(List<int> channelList)
            {
                // The list entries must already be combined slot-channel numbers. [1001, 1002]
                // sends "CONFigure:VOLTage:DC AUTO,DEF,(@1001,1002)".
                unique.Configure(Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage, channelList);

            }

            // Configures the card with a list of channels and a specified range.
            public override void Configure(List<int> channelList, Interfaces.MultiSwBoxDcVoltageRange range)
            {
                unique.Configure(Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage, channelList, range);
                
            }

            // Sets the AutoRanging state for one card.
            public override void SetAutoRange(Interfaces.OnOff state)
            {
                // ON sends "SENSe:VOLTage:DC:RANGe:AUTO ON". OFF, and any value outside the enum,
                // sends OFF.
                unique.SetAutoRange(state, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage);

            }
            // Sets the Auto-range state a list of channels.
            public override void SetAutoRange(Interfaces.OnOff state, List<int> channelList)
            {
                // The list form appends the channel list after a space and a comma. For example:
                // "SENSe:VOLTage:DC:RANGe:AUTO ON ,(@1001)".
                unique.SetAutoRange(state, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage, channelList);

            }

            // Sets the Auto-Zero stateof one card.
            public override void SetAutoZero(Interfaces.OnOff state)
            {
                // Sends "SENSe:VOLTage:DC:ZERO:AUTO ON" or "OFF". Values outside the enum become
                // OFF.
                unique.SetAutoZero(state, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage);
            }

            // Sets the Auto-Zero state of a list of channels.
            public override void SetAutoZero(Interfaces.OnOff state, List<int> channelList)
            {
                unique.SetAutoZero(state, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage, channelList);
            }

            // Sets the DC Volatge range of a card.
            public override void SetRange(Interfaces.MultiSwBoxDcVoltageRange range)
            {
                // The range enum becomes text through the DC voltage converter. V_P100 sends
                // "SENSe:VOLTage:DC:RANGe 100".
                unique.SetRange(range, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage);

            }
            // Sets the DC Volatge range of a list of channels.
            public override void SetRange(Interfaces.MultiSwBoxDcVoltageRange range, List<int> channelList)
            {
                unique.SetRange(range, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.VOLTage, channelList);
            }

            // Sets Auto-Input Impedance state of a card.
            public override void SetAutoInputImpedance(Interfaces.OnOff state)
            {
                // The shared library always targets the VOLTage:DC node for this setting and takes
                // no function or group argument. ON sends "SENSe:VOLTage:DC:IMPedance:AUTO ON".
                unique.SetInputImpedance(state);
            }

            // Sets Auto-Input Impedance state of a list of channels.
            public override void SetAutoInputImpedance(Interfaces.OnOff state, List<int> channelList)
            {
                // The list form adds the channel list, for example
                // "SENSe:VOLTage:DC:IMPedance:AUTO OFF ,(@1001,1002)".
                unique.SetInputImpedance(state, channelList);
            }

        }// End MultiSwBoxDcVoltage_xx class.

        /// <summary>
        /// DC current settings; the switch box constructor creates it and hands it to Dc.
        /// </summary>
        public class MultiSwBoxDcCurrent_xx : Interfaces.MultiSwBoxDcCurrent
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            /// <summary>
            /// Shared library reference. Every setter below passes group DC and function CURRent to
            /// it, and this class has no Configure method.
            /// </summary>
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;
            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }
            // Sets the Auto-Zero state for one card.
            public override void SetAutoZero(Interfaces.OnOff state)
            {
                // Sends "SENSe:CURRent:DC:ZERO:AUTO ON" or "OFF". The list overload appends the
                // channel list.
                unique.SetAutoZero(state, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.CURRent);
            }
            // Sets the Auto-Zero state of a list of channels.
            public override void SetAutoZero(Interfaces.OnOff state, List<int> channelList)
            {
                unique.SetAutoZero(state, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.CURRent, channelList);
            }

            // Sets the Auto-range state for one card.
            public override void SetAutoRange(Interfaces.OnOff state)
            {
                unique.SetAutoRange(state, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.CURRent);
            }

            // Sets the Auto-range state of a list of channels.
            public override void SetAutoRange(Interfaces.OnOff state, List<int> channelList)
            {
                unique.SetAutoRange(state, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.CURRent, channelList);
            }

            // Sets the current range for one card.
            public override void SetRange(Interfaces.MultiSwBoxDcCurrentRange range)
            {
                // The current range enum is converted by its own table. I_P01 sends
                // "SENSe:CURRent:DC:RANGe .01".
                unique.SetRange(range, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.CURRent);
            }

            // Sets the current range of a list of channels.
            public override void SetRange(Interfaces.MultiSwBoxDcCurrentRange range, List<int> channelList)
            {
                // With a list: I_P1 and [1001] send "SENSe:CURRent:DC:RANGe .1 ,(@1001)".
                unique.SetRange(range, Interfaces.MultiSwBoxFunctionalGroup.DC, Interfaces.MultiSwBoxFunctions.CURRent, channelList);
            }

        }//End MultiSwBoxDcCurrent_xx.

        /// <summary>
        /// Groups the two-wire and four-wire objects and sends nothing to the instrument itself.
        /// Its DIO field is never assigned by Initialize.
        /// </summary>
        public class MultiSwBoxResistance_xx : Interfaces.MultiSwBoxResistance
        {
            private MultiSwBoxTwoWireResistance_xx multiSwBoxTwoWireResistance;
            private MultiSwBoxFourWireResistance_xx multiSwBoxFourWireResistance;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;
            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxTwoWireResistance_xx twoWireRef, MultiSwBoxFourWireResistance_xx fourWireRef)
            {
                // The references are kept as passed, so both must already exist when this runs.
                // The constructor orders its calls for that.
                multiSwBoxTwoWireResistance = twoWireRef;
                multiSwBoxFourWireResistance = fourWireRef;
            }
            public override Interfaces.MultiSwBoxTwoWireResistance TwoWire
            {
                get { return multiSwBoxTwoWireResistance; }
            }
            // Four Wire Resistance.
            public override Interfaces.MultiSwBoxFourWireResistance FourWire
            {
                get { return multiSwBoxFourWireResistance; }
            }

        }//End MultiSwBoxResistance_xx.

        /// <summary>
        /// Passes group NONE, which makes the shared library leave the group segment out of the
        /// command. For example, SetAutoZero(ON) sends "SENSe:RESistance:ZERO:AUTO ON". The range
        /// setters use the resistance overloads, which take no group parameter.
        /// </summary>
        public class MultiSwBoxTwoWireResistance_xx : Interfaces.MultiSwBoxTwoWireResistance
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;
            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }
            // Sets the Auto-Zero state for one card.
            public override void SetAutoZero(Interfaces.OnOff state)
            {
                unique.SetAutoZero(state, Interfaces.MultiSwBoxFunctionalGroup.NONE, Interfaces.MultiSwBoxFunctions.TwoWireResistance);
            }
            // Sets the Auto-Zero state of a list of channels.
            public override void SetAutoZero(Interfaces.OnOff state, List<int> channelList)
            {
                unique.SetAutoZero(state, Interfaces.MultiSwBoxFunctionalGroup.NONE, Interfaces.MultiSwBoxFunctions.TwoWireResistance, channelList);
            }

            // Sets the Auto-range state for one card.
            public override void SetAutoRange(Interfaces.OnOff state)
            {
                unique.SetAutoRange(state, Interfaces.MultiSwBoxFunctionalGroup.NONE, Interfaces.MultiSwBoxFunctions.TwoWireResistance);
            }

            // Sets the Auto-range state of a list of channels.
            public override void SetAutoRange(Interfaces.OnOff state, List<int> channelList)
            {
                unique.SetAutoRange(state, Interfaces.MultiSwBoxFunctionalGroup.NONE, Interfaces.MultiSwBoxFunctions.TwoWireResistance, channelList);
            }

            // Sets the resistance range for one card.
            public override void SetRange(Interfaces.MultiSwBoxResistanceRange range)
            {
                // R_P1000 sends "SENSe:RESistance:RANGe 1000".
                unique.SetRange(range, Interfaces.MultiSwBoxFunctions.TwoWireResistance);
            }

            // Sets the resistance range of a list of channels.
            public override void SetRange(Interfaces.MultiSwBoxResistanceRange range, List<int> channelList)
            {
                // With a list: R_P100 and [1001, 1002] send "SENSe:RESistance:RANGe 100
                // ,(@1001,1002)".
                unique.SetRange(range, Interfaces.MultiSwBoxFunctions.TwoWireResistance, channelList);
            }

        }//End MultiSwBoxTwoWireResistance_xx.

        /// <summary>
        /// Works like the two-wire class but with the FRESistance function. This class offers
        /// auto-range and range setters and no auto-zero.
        /// </summary>
        public class MultiSwBoxFourWireResistance_xx : Interfaces.MultiSwBoxFourWireResistance
        {
            // IDirectIO reference
            private Interfaces.CommonLibrary_xx common;
            private MultiSwBoxUniqueLibrary_xx unique;
            internal Interfaces.IDirectIO DIO;
            internal int totalBits = 15;
            // The MfgTools instance calls this to set us up
            public void Initialize(MultiSwBoxUniqueLibrary_xx uniqueLibraryRef, Interfaces.IDirectIO IO, Interfaces.CommonLibrary_xx commonLib)
            {
                DIO = IO;
                common = commonLib;
                unique = uniqueLibraryRef;
            }

            // Sets the Auto-range state for one card.
            public override void SetAutoRange(Interfaces.OnOff state)
            {
                // Group NONE drops the group segment, so ON sends "SENSe:FRESistance:RANGe:AUTO
                // ON".
                unique.SetAutoRange(state, Interfaces.MultiSwBoxFunctionalGroup.NONE, Interfaces.MultiSwBoxFunctions.FourWireResistance);
            }

            // Sets the Auto-range state of a list of channels.
            public override void SetAutoRange(Interfaces.OnOff state, List<int> channelList)
            {
                unique.SetAutoRange(state, Interfaces.MultiSwBoxFunctionalGroup.NONE, Interfaces.MultiSwBoxFunctions.FourWireResistance, channelList);
            }

            // Sets the resistance range for one card.
            public override void SetRange(Interfaces.MultiSwBoxResistanceRange range)
            {
                unique.SetRange(range, Interfaces.MultiSwBoxFunctions.FourWireResistance);
            }

            // Sets the resistance range of a list of channels.
            public override void SetRange(Interfaces.MultiSwBoxResistanceRange range, List<int> channelList)
            {
                // R_P100000 and [1001] send "SENSe:FRESistance:RANGe 100000 ,(@1001)".
                unique.SetRange(range, Interfaces.MultiSwBoxFunctions.FourWireResistance, channelList);
            }
        }// End MultiSwBoxFourWireResistance_xx class.

        /// <summary>
        /// Holds the one connection and the common library shared by every node, and does all
        /// command building. Enums become SCPI text through the Convert methods, channel arguments
        /// become parenthesised "@" lists, and each command goes out through the common library's
        /// WriteDevice or ReadDevice. Failures are reported only through logging. The only
        /// exceptions that reach callers come from parsing done elsewhere or from the calls
        /// themselves. Most members are virtual, so a subclass can replace the command text for a
        /// given operation.
        /// </summary>
        public class MultiSwBoxUniqueLibrary_xx
        {

            // IDirectIO reference
            internal Interfaces.IDirectIO DIO;
            internal Interfaces.CommonLibrary_xx common;
            internal Interfaces.BinaryFunctions_xx binaryLibrary;


            // The instance calls this to set us up
            public void Initialize(Interfaces.IDirectIO mDirectIO, Interfaces.CommonLibrary_xx commonLib, Interfaces.BinaryFunctions_xx binaryLib)
            {
                // The instance of the Switchbox will call this to set us up
                DIO = mDirectIO;
                // The common library supplies the logging and the I/O calls used by every method
                // here. The connection and binary library are only stored.
                common = commonLib;
                binaryLibrary = binaryLib;
            }

            // Gets the instrument's System error message.
            internal virtual string GetSystemErrorMessage()
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string resultStr = "";
                // This function does not use the ErrorCheck method since for this function 
                // we canot issue a query before the WriteDevice command.
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Querying for System Error Message"));
                // Goes through the common library rather than the raw connection, unlike
                // GetModelNumber, so the query is logged and returns a status. The reply text is
                // returned even when that status is an error.
                status = common.ReadDevice("SYSTEM:ERROR?", ref resultStr);

                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the system error message"));
                }
                return resultStr;
            }

            // Preset the device to default.
            internal virtual void PresetDevice()
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Presetting to Default Values"));
                // A failure is logged and not thrown, so the method returns normally either way.
                status = common.WriteDevice("SYSTem:PRESet");

                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to preset the device"));
                }
            }

            // Get module description,
            internal virtual string GetModuleDescription(Interfaces.MultiSwBoxCardPosition cardPosition)
            {
                string resultStr = "";
                int cardSlot = 0;
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Querying for SwitchBox Module card description"));
                // The card position's integer value is formatted into the query with the current
                // culture. For an int this changes nothing except the sign of a negative value.
                cardSlot = ConvertCardPositionEnum(cardPosition);
                status = common.ReadDevice(string.Format("SYSTem:CDEScription? {0}", cardSlot), ref resultStr);
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to query the SwitchBox module description"));
                }
                return resultStr;
            }

            // Set sequence delay.
            internal virtual void SetSequenceDelay(double time)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Sequence Delay"));
                // Clamps the delay to the range 0 to 100: a value of -2 is sent as 0 and 150 as
                // 100. NaN fails both comparisons and passes through unchanged.
                if (time < 0.0) time = 0.0;
                if (time > 100.0) time = 100.0;
                // The invariant culture keeps the decimal point as a dot, so 0.5 is always sent as
                // "0.5" and never as "0,5".
                status = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, "SYSTem:DELay:IMMediate {0}", time));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to Set the Sequence Delay"));
                }
            }

            // Set simulate connections state.
            internal virtual void SetSimulateConnections(Interfaces.MultiSwBoxOnOff state)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string setState = "OFF";
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Simulate Connections State"));
                // ON is the only value that sends "ON". OFF and any value outside the enum fall to
                // the shared OFF branch.
                switch (state)
                {
                    case Interfaces.MultiSwBoxOnOff.ON:
                        setState = "ON";
                        break;
                    case Interfaces.MultiSwBoxOnOff.OFF:
                    default:
                        setState = "OFF";
                        break;
                }
                // ON sends "SYSTem:ABUS:INTerlock:SIMulate ON".
                status = common.WriteDevice(string.Format("SYSTem:ABUS:INTerlock:SIMulate {0}", setState));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An Error occurred while attempting to Set the Simulate Connections State"));
                }
            }

            // Clear status byte.
            internal virtual void SendClearStatusByte()
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Clearing the Status Byte"));
                // Sends the IEEE 488.2 clear-status command. A failure is only logged.
                status = common.WriteDevice("*CLS");
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to clear the Status Byte"));
                }
            }

            // Standar Event Register Enable.
            internal virtual int StandardEventEnableRegister
            {
                set
                {
                    Interfaces.Errors status = Interfaces.Errors.Success;
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Event Status Enable Register..."));
                    // The integer is appended as decimal text: 40 sends "*ESE 40".
                    status = common.WriteDevice("*ESE " + value);
                    if (status != Interfaces.Errors.Success)
                    {
                        common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Event Status Register."));
                    }
                }
            }

            // Formats the card Slot and channel number in this format -> @cardSlotChannelNumber
            internal virtual string FormatCardSlotChannel(int cardSlot, int cardChannel)
            {
                string chanString = "";

                // The slot is formatted with "#" at a minimum width of 1, and the channel is
                // zero-padded to three digits. Slot 2, channel 17 gives "(@2017)", and slot 1,
                // channel 5 gives "(@1005)". A channel above 999 keeps all its digits, so slot 1,
                // channel 1234 gives "(@11234)".
                chanString = string.Format("(@{0,1:#}{1,3:000})", (int)cardSlot, (int)cardChannel);
            
                return (chanString);
            }//End of FormatCardSlotChannel

            // Formats the card Slot and channel numbers in list of upto 8 in this format -> @Slot#Channel#,Slot#Chanel#,...
            internal virtual string FormatCardSlotChannel(List<int> channelList)
            {
                System.Text.StringBuilder chanString = new System.Text.StringBuilder("(@");

                // Each entry is written as-is and joined with commas: [1001, 1002, 2003] gives
                // "(@1001,1002,2003)". An empty list gives "(@)". A null list throws when ToArray
                // is called on it.
                chanString.Append(String.Join(",", Array.ConvertAll(channelList.ToArray(), new Converter<int, string>(ConvertIntToString))));
            
                chanString.Append(")");
            
                return (chanString.ToString());
            }//End of FormatCardSlotChannel

            /// <summary>
            /// Used as the Converter delegate in the list formatter. int.ToString uses the current
            /// culture, which for an int only affects the negative sign.
            /// </summary>
            internal string ConvertIntToString(int value)
            {
                return value.ToString();
            }

            // Set Card state.
            internal virtual void SetCardState(int cardSlot, int cardChannel, string state)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string channelState = "";
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Microwave Card Channel/Switch"));
                // The state arrives as an enum member name. Upper-casing makes the match
                // case-insensitive, so "Close" and "CLOSE" both become the SCPI verb CLOSe. Only
                // OPEN and CLOSE are recognised.
                string stateStr = state.ToUpper();
                switch (stateStr)
                {
                    case "OPEN":
                        channelState = "OPEN";
                        break;
                    case "CLOSE":
                        channelState = "CLOSe";
                        break;
                }
                // The slot-channel text is built inline with the same format as
                // FormatCardSlotChannel. CLOSe with slot 1, channel 3 sends "ROUTe:CLOSe (@1003)".
                status = common.WriteDevice(string.Format("ROUTe:{0} (@{1,1:#}{2,3:000})", channelState, (int)cardSlot, (int)cardChannel));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the channel/switch state."));
                }
            }

            // Sets the card exclusively and all channels are open in one call.
            internal virtual void SetExclusiveCardState(int cardSlot, int cardChannel, string state)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string exclusiveState = "";
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Card Channel/Switch Exclusive state"));
                // Uses the same case-insensitive match as SetCardState, so only OPEN and CLOSE
                // select a verb.
                string stateStr = state.ToUpper();
                switch (stateStr)
                {
                    case "OPEN":
                        exclusiveState = "OPEN";
                        break;
                    case "CLOSE":
                        exclusiveState = "CLOSe";
                        break;
                }
                // CLOSe with slot 1, channel 3 sends "ROUTe:CLOSe:EXCLusive (@1003)".
                status = common.WriteDevice(string.Format("ROUTe:{0}:EXCLusive (@{1,1:#}{2,3:000})", exclusiveState, (int)cardSlot, (int)cardChannel));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Exclusive channel/switch state."));
                }
            }

            // Configure DC Voltage range.
            internal virtual void Configure(Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function, int cardSlot, int cardChannel)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                // "AUTO,DEF" asks for auto range and the default resolution. When the group
                // converts to NONE, the group segment is left out.
                string channel = FormatCardSlotChannel(cardSlot, cardChannel);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Configuring the Card Channel/Switch"));
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // Group DC, VOLTage, slot 1, channel 3 sends "CONFigure:VOLTage:DC
                // AUTO,DEF,(@1003)". The same call with RESistance and group NONE would send
                // "CONFigure:RESistance AUTO,DEF,(@1003)".
                if (groupStr.Equals("NONE"))
                    status = common.WriteDevice(string.Format("CONFigure:{0} AUTO,DEF,{1}", funcStr, channel));
                else
                    status = common.WriteDevice(string.Format("CONFigure:{0}:{1} AUTO,DEF,{2}", funcStr, groupStr, channel));
                if (status != Interfaces.Errors.Success)
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to configure the Card Channel/Switch."));
            }// End Configure.

            // Configure DC Voltage range.
            internal virtual void Configure(Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function, int cardSlot, int cardChannel, Interfaces.MultiSwBoxDcVoltageRange range)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string channel = FormatCardSlotChannel(cardSlot, cardChannel);
                // The range is converted before the branch is chosen. The DC voltage class, the
                // only caller shown, always passes group DC.
                string dcRange = ConvertDcVoltageRangeEnum(range);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Configuring the Card Channel/Switch"));
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // With group DC, V_P10, slot 1 and channel 3, the grouped branch sends
                // "CONFigure:VOLTage:DC 10,DEF,(@1003)".
                if (groupStr.Equals("NONE"))
                    status = common.WriteDevice(string.Format("CONFigure:{0} AUTO,DEF,{1}", funcStr, channel));
                else
                    status = common.WriteDevice(string.Format("CONFigure:{0}:{1} {2},DEF,{3}", funcStr, groupStr, dcRange, channel));
                if (status != Interfaces.Errors.Success)
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to configure the Card Channel/Switch."));
            }//End Configure.

            // Configure a list of 8 channels DC Voltage range
            internal virtual void Configure(Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function, List<int> channelList)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Configuring the Card Channel/Switch"));
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // In the grouped branch the list goes through FormatCardSlotChannel: [1001, 1002]
                // gives "CONFigure:VOLTage:DC AUTO,DEF,(@1001,1002)".
                if (groupStr.Equals("NONE"))
                    status = common.WriteDevice(string.Format("CONFigure:{0} AUTO,DEF,{1}", funcStr, channelList));
                else
                    status = common.WriteDevice(string.Format("CONFigure:{0}:{1} AUTO,DEF,{2}", funcStr, groupStr, FormatCardSlotChannel(channelList)));
                if (status != Interfaces.Errors.Success)
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to configure the Card Channel/Switch."));
            }// End Configure.

            // Configure a list of 8 channels DC Voltage range
            internal virtual void Configure(Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function, List<int> channelList, Interfaces.MultiSwBoxDcVoltageRange range)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string dcRange = ConvertDcVoltageRangeEnum(range);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Configuring the Card Channel/Switch DC Voltage setting"));
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // In the grouped branch the range text comes first. V_P100 with [1001] gives
                // "CONFigure:VOLTage:DC 100,DEF,(@1001)".
                if (groupStr.Equals("NONE"))
                    status = common.WriteDevice(string.Format("CONFigure:{0} AUTO,DEF,{1}", funcStr, channelList));
                else
                    status = common.WriteDevice(string.Format("CONFigure:{0}:{1} {2},DEF,{3}", funcStr, groupStr, dcRange, FormatCardSlotChannel(channelList)));
                if (status != Interfaces.Errors.Success)
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to configure the DC Voltage Setting."));
            }// End Configure.

            // Perform scan and reads the measured value for one card.
            internal virtual void ReadMeasuredValue(List<int> channelList, ref double value)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string channel = FormatCardSlotChannel(channelList);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Querying the Card Channel/Switch DC Voltage reading"));
                // The scan list is set first, and READ? is sent only if that write succeeded, so
                // after a failed scan the caller's value is untouched. Both commands carry the
                // same channel text: "ROUTe:SCAN (@1001,1002)" and then "READ? (@1001,1002)". The
                // reading is written into value by the common library's double overload of
                // ReadDevice.
                status = common.WriteDevice(string.Format("ROUTe:SCAN {0}", channel));
                if (status == Interfaces.Errors.Success)
                {
                    status = common.ReadDevice(string.Format("READ? {0}", channel), ref value);
                    if (status != Interfaces.Errors.Success)
                    {
                        common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the the card for a DC Voltage."));
                    }
                }
                else
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to execute a Scan operation."));
                }
            }// End ReadMeasuredValue.

            // Perform scan and reads the measured value for one card.
            internal virtual void ReadMeasuredValue(int cardSlot, int cardChannel, ref double value)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string channel = FormatCardSlotChannel(cardSlot, cardChannel);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Querying the Card Channel/Switch DC Voltage reading"));
                // Same two-step order as the list version, with a single channel: slot 2, channel
                // 5 sends "ROUTe:SCAN (@2005)" and then "READ? (@2005)".
                status = common.WriteDevice(string.Format("ROUTe:SCAN {0}", channel));
                if (status == Interfaces.Errors.Success)
                {
                    status = common.ReadDevice(string.Format("READ? {0}", channel), ref value);
                    if (status != Interfaces.Errors.Success)
                    {
                        common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the the card for a DC Voltage."));
                    }
                }
                else
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to execute a Scan operation."));
                }
            }// End ReadMeasuredValue.

            // Perform scan and reads the measured value when no arguments are supplied.
            internal virtual void ReadMeasuredValue(ref double value)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                // Scans the empty channel list "(@)" and then sends READ? with no argument. Apart
                // from that it has the same success gating and logging as the other overloads.
                string channel = "(@)";
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Querying the Card Channel/Switch DC Voltage reading"));
                status = common.WriteDevice(string.Format("ROUTe:SCAN {0}", channel));
                if (status == Interfaces.Errors.Success)
                {
                    status = common.ReadDevice(string.Format("READ?"), ref value);
                    if (status != Interfaces.Errors.Success)
                    {
                        common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the the card for a DC Voltage."));
                    }
                }
                else
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to execute a Scan operation."));
                }
            }// End ReadMeasuredValue.

            // Converts the DC Voltage Range enum to text
            internal virtual string ConvertDcVoltageRangeEnum(Interfaces.MultiSwBoxDcVoltageRange range)
            {
                // Converts a range member to the text the range commands expect. V_P1 gives "0.1",
                // V_P10 gives "10" and V_P300 gives "300". MAX and MIN are SCPI keywords passed
                // through as-is. Auto and any value outside the enum give "AUTO".
                string value = "";
                switch (range)
                {
                    case Interfaces.MultiSwBoxDcVoltageRange.MAX:
                        value = "MAX";
                        break;
                    case Interfaces.MultiSwBoxDcVoltageRange.MIN:
                        value = "MIN";
                        break;
                    case Interfaces.MultiSwBoxDcVoltageRange.V_P1:
                        value = "0.1";
                        break;
                    case Interfaces.MultiSwBoxDcVoltageRange.V_P100:
                        value = "100";
                        break;
                    case Interfaces.MultiSwBoxDcVoltageRange.V_P10:
                        value = "10";
                        break;
                    case Interfaces.MultiSwBoxDcVoltageRange.V_P1000:
                        value = "1";
                        break;
                    case Interfaces.MultiSwBoxDcVoltageRange.V_P300:
                        value = "300";
                        break;
                    case Interfaces.MultiSwBoxDcVoltageRange.Auto:
                    default:
                        value = "AUTO";
                        break;
                }
                return (value);
            }// End ConvertDcVoltageRangeEnum

            // Converts the Functional Group enum to text
            internal virtual string ConvertFunctionalGroupsEnum(Interfaces.MultiSwBoxFunctionalGroup group)
            {
                // NONE is not sent to the instrument. The command builders compare against it to
                // leave the group segment out. Any value outside the enum becomes "DC".
                string value = "";
                switch (group)
                {
                    case Interfaces.MultiSwBoxFunctionalGroup.AC:
                        value = "AC";
                        break;
                    case Interfaces.MultiSwBoxFunctionalGroup.NONE:
                        value = "NONE";
                        break;
                    case Interfaces.MultiSwBoxFunctionalGroup.DC:
                    default:
                        value = "DC";
                        break;
                }
                return (value);
            }

            // Converts the Function enum to text
            internal virtual string ConvertFunctionsEnum(Interfaces.MultiSwBoxFunctions function)
            {
                // The mixed case follows SCPI long-form spelling, in which the upper-case letters
                // are the accepted short form. TwoWireResistance maps to "RESistance",
                // FourWireResistance maps to "FRESistance", and any value outside the enum becomes
                // "VOLTage".
                string value = "";
                switch (function)
                {
                    case Interfaces.MultiSwBoxFunctions.CURRent:
                        value = "CURRent";
                        break;
                    case Interfaces.MultiSwBoxFunctions.FourWireResistance:
                        value = "FRESistance";
                        break;
                    case Interfaces.MultiSwBoxFunctions.FREQuency:
                        value = "FREQuency";
                        break;
                    case Interfaces.MultiSwBoxFunctions.PERiod:
                        value = "PERiod";
                        break;
                    case Interfaces.MultiSwBoxFunctions.TwoWireResistance:
                        value = "RESistance";
                        break;
                    case Interfaces.MultiSwBoxFunctions.VOLTage:
                    default:
                        value = "VOLTage";
                        break;
                }
                return (value);
            }// End ConvertFunctionsEnum

            // Converts the DC current range enum to text
            internal virtual string ConvertDcCurrentRangeEnum(Interfaces.MultiSwBoxDcCurrentRange range)
            {
                // I_P1 gives ".1" and I_P01 gives ".01". MAX and MIN pass through as keywords, and
                // Auto or any value outside the enum gives "AUTO".
                string value = "";
                switch (range)
                {
                    case Interfaces.MultiSwBoxDcCurrentRange.MAX:
                        value = "MAX";
                        break;
                    case Interfaces.MultiSwBoxDcCurrentRange.MIN:
                        value = "MIN";
                        break;
                    case Interfaces.MultiSwBoxDcCurrentRange.I_P1:
                        value = ".1";
                        break;
                    case Interfaces.MultiSwBoxDcCurrentRange.I_P01:
                        value = ".01";
                        break;
                    case Interfaces.MultiSwBoxDcCurrentRange.I_P1000:
                        value = "1";
                        break;
                    case Interfaces.MultiSwBoxDcCurrentRange.Auto:
                    default:
                        value = "AUTO";
                        break;
                }
                return (value);
            }// End ConvertDcCurrentRangeEnum

            // Converts the resistance range enum to text.
            internal virtual string ConvertResistanceRangeEnum(Interfaces.MultiSwBoxResistanceRange range)
            {
                // Each R_P member gives the digits that follow R_P in its name: R_P10000 gives
                // "10000" and R_P1000000 gives "1000000". Auto and any value outside the enum give
                // "AUTO".
                string value = "";
                switch (range)
                {
                    case Interfaces.MultiSwBoxResistanceRange.MAX:
                        value = "MAX";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.MIN:
                        value = "MIN";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.R_P100000:
                        value = "100000";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.R_P100000000:
                        value = "100000000";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.R_P100:
                        value = "100";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.R_P10000:
                        value = "10000";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.R_P10000000:
                        value = "10000000";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.R_P1000:
                        value = "1000";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.R_P1000000:
                        value = "1000000";
                        break;
                    case Interfaces.MultiSwBoxResistanceRange.Auto:
                    default:
                        value = "AUTO";
                        break;
                }
                return (value);
            }// End ConvertResistanceRangeEnum

            /// <summary>
            /// Round-trips the enum through its name with Enum.Parse and casts the result, which
            /// yields the member's underlying integer. For a value outside the enum, ToString gives
            /// the number as text, which Enum.Parse also accepts, so the result is still that
            /// number.
            /// </summary>
            public int ConvertCardPositionEnum(Interfaces.MultiSwBoxCardPosition value)
            {
                int result = 0;
                result = (int)Enum.Parse(typeof(Interfaces.MultiSwBoxCardPosition), value.ToString());
                return result;
            }

            /// <summary>
            /// Same round trip as ConvertCardPositionEnum. The returned integer becomes the
            /// three-digit channel part of the address.
            /// </summary>
            public int ConvertMicrowaveCardEnum(Interfaces.MultiSwBoxMicrowaveCard value)
            {
                int result = 0;
                result = (int)Enum.Parse(typeof(Interfaces.MultiSwBoxMicrowaveCard), value.ToString());
                return result;
            }

            /// <summary>
            /// Same round trip for the second microwave switch enum. The result is used only as a
            /// channel number.
            /// </summary>
            public int Convert34947AMicrowaveCardEnum(Interfaces.MultiSwBox34947AMicrowaveCard value)
            {
                int result = 0;
                result = (int)Enum.Parse(typeof(Interfaces.MultiSwBox34947AMicrowaveCard), value.ToString());
                return result;
            }

            /// <summary>
            /// Same round trip for the 70-channel multiplexer enum. The result feeds both ROUTe
            /// commands and the measurement formatters.
            /// </summary>
            public int Convert70ChannelMuxCardEnum(Interfaces.MultiSwBoxMux70Channel value)
            {
                int result = 0;
                result = (int)Enum.Parse(typeof(Interfaces.MultiSwBoxMux70Channel), value.ToString());
                return result;
            }

            /// <summary>
            /// Same round trip for the RF multiplexer enum, used as the channel number in the ROUTe
            /// commands.
            /// </summary>
            public int ConvertRFMux1x4CardEnum(Interfaces.MultiSwBoxRFMux1x4Card value)
            {
                int result = 0;
                result = (int)Enum.Parse(typeof(Interfaces.MultiSwBoxRFMux1x4Card), value.ToString());
                return result;
            }

            /// <summary>
            /// Same round trip for the analog bus relay enum. The relay is then addressed as a
            /// channel.
            /// </summary>
            public int ConvertAnalogRelayCardEnum(Interfaces.MultiSwBoxMux70ChannelAnalogRelay value)
            {
                int result = 0;
                result = (int)Enum.Parse(typeof(Interfaces.MultiSwBoxMux70ChannelAnalogRelay), value.ToString());
                return result;
            }

            // These functions are not in the SwitchBox interface.
            // They are being children of the SwitchBox hierarchy, are not accessable  
            // to be used by the MfgTools instance. They are being used internally.

            // Sets the Auto Range state
            internal virtual void SetAutoRange(Interfaces.OnOff state, Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function, List<int> channelList)
            {
                string onOff = "";
                Interfaces.Errors status = Interfaces.Errors.Success;
                // The list is formatted first, so a null list throws before anything is logged or
                // sent.
                string channel = FormatCardSlotChannel(channelList);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the DC Voltage Auto-range"));
                switch (state)
                {
                    case Interfaces.OnOff.OFF:
                        onOff = "OFF";
                        break;
                    case Interfaces.OnOff.ON:
                        onOff = "ON";
                        break;
                    default:
                        onOff = "OFF";
                        break;
                }
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // With group NONE the group segment is dropped. Otherwise it follows the function:
                // VOLTage, DC, ON and [1001] send "SENSe:VOLTage:DC:RANGe:AUTO ON ,(@1001)".
                if (groupStr.Equals("NONE"))
                    status = common.WriteDevice(string.Format("SENSe:{0}:RANGe:AUTO {1} ,{2}", funcStr, onOff, channel));
                else
                    status = common.WriteDevice(string.Format("SENSe:{0}:{1}:RANGe:AUTO {2} ,{3}", funcStr, groupStr, onOff, channel));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the DC Voltage Auto-range."));
                }
            }// End of SetAutoRange

            // Set auto range.
            internal virtual void SetAutoRange(Interfaces.OnOff state, Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function)
            {
                string onOff = "";
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the DC Voltage Auto-range"));
                switch (state)
                {
                    case Interfaces.OnOff.OFF:
                        onOff = "OFF";
                        break;
                    case Interfaces.OnOff.ON:
                        onOff = "ON";
                        break;
                    default:
                        onOff = "OFF";
                        break;
                }
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // Without a list, CURRent, DC and OFF send "SENSe:CURRent:DC:RANGe:AUTO OFF".
                // RESistance with NONE sends "SENSe:RESistance:RANGe:AUTO OFF".
                if (groupStr.Equals("NONE"))
                    status = common.WriteDevice(string.Format("SENSe:{0}:RANGe:AUTO {1}", funcStr, onOff));
                else
                    status = common.WriteDevice(string.Format("SENSe:{0}:{1}:RANGe:AUTO {2}", funcStr, groupStr, onOff));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the DC Voltage Auto-range."));
                }
            }// End of SetAutoRange

            // Sets the Auto-Zero state.
            internal virtual void SetAutoZero(Interfaces.OnOff state, Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function, List<int> channelList)
            {
                string onOff = "";
                Interfaces.Errors status = Interfaces.Errors.Success;
                // As in SetAutoRange, the list is formatted before the state is converted, and any
                // state outside the enum is sent as OFF.
                string channel = FormatCardSlotChannel(channelList);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the DC Voltage Auto-zero"));
                switch (state)
                {
                    case Interfaces.OnOff.OFF:
                        onOff = "OFF";
                        break;
                    case Interfaces.OnOff.ON:
                        onOff = "ON";
                        break;
                    default:
                        onOff = "OFF";
                        break;
                }
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // RESistance, NONE, ON and [1001] send "SENSe:RESistance:ZERO:AUTO ON ,(@1001)".
                // VOLTage with DC sends "SENSe:VOLTage:DC:ZERO:AUTO ON ,(@1001)".
                if (groupStr.Equals("NONE"))
                    status = common.WriteDevice(string.Format("SENSe:{0}:ZERO:AUTO {1} ,{2}", funcStr, onOff, channel));
                else
                    status = common.WriteDevice(string.Format("SENSe:{0}:{1}:ZERO:AUTO {2} ,{3}", funcStr, groupStr, onOff, channel));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the DC Voltage Auto-zero."));
                }
            }// End of SetAutoZero

            // Sets the Auto-Zero state.
            internal virtual void SetAutoZero(Interfaces.OnOff state, Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function)
            {
                string onOff = "";
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the DC Voltage Auto-zero"));
                switch (state)
                {
                    case Interfaces.OnOff.OFF:
                        onOff = "OFF";
                        break;
                    case Interfaces.OnOff.ON:
                        onOff = "ON";
                        break;
                    default:
                        onOff = "OFF";
                        break;
                }
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // Without a list, VOLTage, DC and ON send "SENSe:VOLTage:DC:ZERO:AUTO ON".
                if (groupStr.Equals("NONE"))
                    status = common.WriteDevice(string.Format("SENSe:{0}:ZERO:AUTO {1}", funcStr, onOff));
                else
                    status = common.WriteDevice(string.Format("SENSe:{0}:{1}:ZERO:AUTO {2}", funcStr, groupStr, onOff));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the DC Voltage Auto-zero."));
                }
            }// End of SetAutoZero

            // Sets the Range state.
            internal virtual void SetRange(Interfaces.MultiSwBoxDcVoltageRange range, Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function, List<int> channelList)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string channel = FormatCardSlotChannel(channelList);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the DC Voltage Range"));
                // convert enum to text value
                string rangeStr1 = ConvertDcVoltageRangeEnum(range);
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // This overload always writes the group segment. V_P10, DC, VOLTage and [1001]
                // send "SENSe:VOLTage:DC:RANGe 10 ,(@1001)".
                status = common.WriteDevice(string.Format("SENSe:{0}:{1}:RANGe {2} ,{3}", funcStr, groupStr, rangeStr1, channel));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the DC Voltage Range."));
                }
            }// End of SetRange

            // Sets the Range state.
            internal virtual void SetRange(Interfaces.MultiSwBoxDcVoltageRange range, Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the DC Voltage Range"));
                // convert enum to text value
                string rangeStr1 = ConvertDcVoltageRangeEnum(range);
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // Without a list, V_P300 with DC and VOLTage sends "SENSe:VOLTage:DC:RANGe 300".
                status = common.WriteDevice(string.Format("SENSe:{0}:{1}:RANGe {2}", funcStr, groupStr, rangeStr1));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the DC Voltage Range."));
                }
            }// End of SetRange

            // Sets the Range state.
            internal virtual void SetRange(Interfaces.MultiSwBoxDcCurrentRange range, Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function, List<int> channelList)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string channel = FormatCardSlotChannel(channelList);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the DC Voltage Range"));
                // convert enum to text value
                string rangeStr1 = ConvertDcCurrentRangeEnum(range);
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // I_P01, DC, CURRent and [1001, 1002] send "SENSe:CURRent:DC:RANGe .01
                // ,(@1001,1002)".
                status = common.WriteDevice(string.Format("SENSe:{0}:{1}:RANGe {2} ,{3}", funcStr, groupStr, rangeStr1, channel));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the DC Voltage Range."));
                }
            }// End of SetRange

            // Sets the Range state.
            internal virtual void SetRange(Interfaces.MultiSwBoxDcCurrentRange range, Interfaces.MultiSwBoxFunctionalGroup group, Interfaces.MultiSwBoxFunctions function)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the DC Voltage Range"));
                // convert enum to text value
                string rangeStr1 = ConvertDcCurrentRangeEnum(range);
                string groupStr = ConvertFunctionalGroupsEnum(group);
                string funcStr = ConvertFunctionsEnum(function);
                // Without a list, MAX with DC and CURRent sends "SENSe:CURRent:DC:RANGe MAX".
                status = common.WriteDevice(string.Format("SENSe:{0}:{1}:RANGe {2}", funcStr, groupStr, rangeStr1));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the DC Voltage Range."));
                }
            }// End of SetRange

            // Sets the Range state.
            internal virtual void SetRange(Interfaces.MultiSwBoxResistanceRange range, Interfaces.MultiSwBoxFunctions function, List<int> channelList)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                string channel = FormatCardSlotChannel(channelList);
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Resistance Range"));
                // convert enum to text value
                string rangeStr1 = ConvertResistanceRangeEnum(range);
                string funcStr = ConvertFunctionsEnum(function);
                status = common.WriteDevice(string.Format("SENSe:{0}:RANGe {1} ,{2}", funcStr, rangeStr1, channel));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Resistance Range."));
                }
            }// end SetRange

            // Sets the Range state.
            internal virtual void SetRange(Interfaces.MultiSwBoxResistanceRange range, Interfaces.MultiSwBoxFunctions function)
            {
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Resistance Range"));
                // convert enum to text value
                string rangeStr1 = ConvertResistanceRangeEnum(range);
                string funcStr = ConvertFunctionsEnum(function);
                // Without a list, R_P100000 with FRESistance sends "SENSe:FRESistance:RANGe
                // 100000".
                status = common.WriteDevice(string.Format("SENSe:{0}:RANGe {1}", funcStr, rangeStr1));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Resistance Range."));
                }
            }// end SetRange

            // Sets the input impedance state.
            internal virtual void SetInputImpedance(Interfaces.OnOff state)
            {
                string onOff = "";
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Input Impedance"));
                switch (state)
                {
                    case Interfaces.OnOff.OFF:
                        onOff = "OFF";
                        break;
                    case Interfaces.OnOff.ON:
                        onOff = "ON";
                        break;
                    default:
                        onOff = "OFF";
                        break;
                }
                // The function and group are fixed in the command text, so this setting always
                // addresses the VOLTage:DC node. ON sends "SENSe:VOLTage:DC:IMPedance:AUTO ON",
                // and any value outside the enum is sent as OFF.
                status = common.WriteDevice(string.Format("SENSe:VOLTage:DC:IMPedance:AUTO {0}", onOff));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Imput Impedance."));
                }
            }

            // Sets the input impedance state.
            internal virtual void SetInputImpedance(Interfaces.OnOff state, List<int> channelList)
            {
                string onOff = "";
                Interfaces.Errors status = Interfaces.Errors.Success;
                common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Informative, common.createLogMessage("Setting the Input Impedance"));
                // Here the list is formatted after the log message, so a null list throws only
                // after the informative entry is logged.
                string channel = FormatCardSlotChannel(channelList);
                switch (state)
                {
                    case Interfaces.OnOff.OFF:
                        onOff = "OFF";
                        break;
                    case Interfaces.OnOff.ON:
                        onOff = "ON";
                        break;
                    default:
                        onOff = "OFF";
                        break;
                }
                // OFF with [1001, 1002] sends "SENSe:VOLTage:DC:IMPedance:AUTO OFF ,(@1001,1002)".
                status = common.WriteDevice(string.Format("SENSe:VOLTage:DC:IMPedance:AUTO {0} ,{1}", onOff, channel));
                if (status != Interfaces.Errors.Success)
                {
                    common.LogDebugInfo(Agilent.Apa.MfgTools.MfgUtils.LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Imput Impedance."));
                }
            }
        }// End MultiSwBoxUniqueLibrary_xx class.
    }// End MultifunctionSwitchBox.

}// End namespace.
