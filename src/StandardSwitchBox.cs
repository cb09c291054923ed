/*
 * Drives a relay switch box over one direct I/O session. It builds text commands in either SCPI
 * syntax or the box's other command set, then parses the text replies. StandardSwitchBox creates
 * one shared StdSwBoxUniqueLibrary_xx and seven card and subsystem objects, hands each the same
 * DirectIO, common library and binary library, and exposes them through read-only properties. Most
 * operations first ask the box which command mode it is in, then check the slot's reported card
 * type, then format and send the command through common.ReadDevice or common.WriteDevice. Mode and
 * card type are queried fresh on each call rather than cached, so a mode change made through
 * SetSystemMode is seen by the next call of any object.
 */
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Agilent.Etms.Drivers
{    
    /// <summary>
    /// The constructor wires up the part objects. Apart from those references the class keeps no
    /// state of its own, and every public part property returns the same instance on every read.
    /// </summary>
    public class StandardSwitchBox : StandAloneVisaInstrumentBase, IStandardSwitchBox
    {
        /// <summary>
        /// The unique library is created and initialized first because every other part's
        /// Initialize call receives it. The other parts' Initialize calls only store references and
        /// send nothing, so the order in which they are created has no effect on the device.
        /// </summary>
        public StandardSwitchBox(Agilent.Etms.Drivers.Interfaces.IDirectIO IDirectIORef)
            : base(IDirectIORef)
        {
            string ModelNo = GetModelNumber(DirectIO);
            ModelNo.ToUpper();
            // Every part routes its mode, identity and card-type queries through this one
            // instance.
            StdSwBoxUniqueLibrary = new StdSwBoxUniqueLibrary_xx();
            StdSwBoxUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib);


            stdSwBoxBreadboardState = new StdSwBoxBreadBoardState_xx();
            stdSwBoxBreadboardState.Initialize(StdSwBoxUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            stdSwBoxMicrowaveCard = new StdSwBoxMicrowaveCard_xx();
            stdSwBoxMicrowaveCard.Initialize(StdSwBoxUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            stdSwBoxMUXModule4x4 = new StdSwBoxMUXModule4x4_xx();
            stdSwBoxMUXModule4x4.Initialize(StdSwBoxUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            stdSwBoxMUXModule4x8 = new StdSwBoxMUXModule4x8_xx();
            stdSwBoxMUXModule4x8.Initialize(StdSwBoxUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            stdSwBoxStatus = new StdSwBoxStatus_xx();
            stdSwBoxStatus.Initialize(StdSwBoxUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            stdSwBoxSystem = new StdSwBoxSystem_xx();
            stdSwBoxSystem.Initialize(StdSwBoxUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            stdSwBoxVHFCard = new StdSwBoxVHFCard_xx();
            stdSwBoxVHFCard.Initialize(StdSwBoxUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            stdSwBox40ChMUXModule = new StdSwBox40ChMUXModule_xx();
            stdSwBox40ChMUXModule.Initialize(StdSwBoxUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);
        }

        /// <summary>
        /// These fields are typed as the concrete _xx classes so the constructor can call
        /// Initialize on them. The public properties below hand them out typed as their base
        /// classes.
        /// </summary>
        internal StdSwBoxUniqueLibrary_xx StdSwBoxUniqueLibrary;
        internal StdSwBoxBreadBoardState_xx stdSwBoxBreadboardState;
        internal StdSwBoxMicrowaveCard_xx stdSwBoxMicrowaveCard;
        internal StdSwBox40ChMUXModule_xx stdSwBox40ChMUXModule;
        internal StdSwBoxMUXModule4x4_xx stdSwBoxMUXModule4x4;
        internal StdSwBoxMUXModule4x8_xx stdSwBoxMUXModule4x8;
        internal StdSwBoxStatus_xx stdSwBoxStatus;
        internal StdSwBoxVHFCard_xx stdSwBoxVHFCard;
        internal StdSwBoxSystem_xx stdSwBoxSystem;

        #region implemented commands

        /// <summary>
        /// Maps straight onto the I/O session timeout in milliseconds. The getter dereferences
        /// DirectIO without a null check, while the setter silently ignores the value when DirectIO
        /// is null.
        /// </summary>
        public double DeviceTimeOutmSec
        {
            get
            {
                // ReturnSystemMode briefly overrides this same timeout and puts the saved value
                // back, so a read here between calls shows the caller's setting.
                return DirectIO.TimeOutmSec;
            }
            set
            {
                if (DirectIO != null)
                    DirectIO.TimeOutmSec = value;
            }
        }

        /// <summary>
        /// This property and the six that follow only return objects built in the constructor.
        /// Reading them sends nothing to the device, and repeated reads give the same object.
        /// </summary>
        public StdSwBoxSystem StdSwBoxSystem
        {
            get
            {
                return stdSwBoxSystem;
            }
        }

        public StdSwBoxBreadBoardState BreadBoardState
        {
            get
            {
                return stdSwBoxBreadboardState;
            }
        }

        public StdSwBoxMicrowaveCard MicrowaveCard
        {
            get
            {
                return stdSwBoxMicrowaveCard;
            }
        }

        public StdSwBoxMUXModule4x4 MUXModule4x4
        {
            get
            {
                return stdSwBoxMUXModule4x4;
            }
        }

        public StdSwBoxMUXModule4x8 MUXModule4x8
        {
            get
            {
                return stdSwBoxMUXModule4x8;
            }
        }

        public StdSwBoxStatus Status
        {
            get
            {
                return stdSwBoxStatus;
            }
        }

        public StdSwBoxVHFCard VHFCard
        {
            get
            {
                return stdSwBoxVHFCard;
            }
        }

        public StdSwBox40ChMUXModule x40ChMUXModule
        {
            get
            {
                return stdSwBox40ChMUXModule;
            }
        }

        #endregion

        #region exposed methods

        /// <summary>
        /// Hands callers the raw I/O session. Anything sent through it bypasses the mode checks and
        /// card checks that the part objects perform.
        /// </summary>
        public IDirectIO DirectIOCommands
        {
            get
            {
                return DirectIO;
            }
        }

        /// <summary>
        /// Forwards to the common library's DriverDebug flag. Every part holds the same common
        /// library instance, so a change here affects logging in all of them.
        /// </summary>
        public bool DisplayDriverDebugInfo
        {
            get
            {
                return mCommonLib.DriverDebug;
            }
            set
            {
                mCommonLib.DriverDebug = value;
            }
        }


        #endregion


        #region internal methods


        /// <summary>
        /// Reads the identity string from the system part and returns its second comma-separated
        /// field. For example, an identity of "Maker,Model,Serial,Rev" yields "Model". Any
        /// exception is swallowed and "unknown" is returned, including an index-out-of-range error
        /// from an identity with no comma.
        /// </summary>
        private string GetModelNumber(Agilent.Etms.Drivers.Interfaces.IDirectIO DirectIO)
        {
            string ModelNo = "unknown";
            char[] delimiter = { ',' };
            string tempstring = "";
            try
            {
                tempstring = stdSwBoxSystem.Identity;
                ModelNo = tempstring.Split(delimiter)[1];
            }
            catch
            {
            }

            return ModelNo;
        }
        #endregion


        #region class definitions

        /// <summary>
        /// Reads and writes a raw register value on a breadboard-type card. Both directions use the
        /// peek or poke style command of the current mode and refuse any slot whose card type reply
        /// lacks the marker 44475.
        /// </summary>
        public class StdSwBoxBreadBoardState_xx : StdSwBoxBreadBoardState
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdSwBoxUniqueLibrary_xx uniqueLibrary;
            /// <summary>
            /// Only stores references and sends nothing. It has to run before any other member,
            /// because every method dereferences uniqueLibrary and common.
            /// </summary>
            public void Initialize(StdSwBoxUniqueLibrary_xx uniqueLibraryRef, IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                uniqueLibrary = uniqueLibraryRef;
            }

            /// <summary>
            /// Builds the read command from the slot's underlying enum value, checks the card,
            /// reads the reply and parses it as an integer. For a slot whose underlying value is 2,
            /// non-SCPI mode sends "SREAD 204" and any other mode sends ":SPEEK? 2,4".
            /// </summary>
            public override int GetBreadBoardState(StdSwBoxCardPosition CardPosition)
            {
                Errors errors = 0;
                string err = "";
                string errmsg = "Invalid";
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                string cmd = "";
                // Convert.ToInt16 on the enum yields its underlying numeric value. That number,
                // not the enum name, is spliced into the command text.
                int cp = Convert.ToInt16((StdSwBoxCardPosition)CardPosition);
                if (mode == StdSwBoxSystemMode.HP3488)
                {
                    // The slot number and the literal 04 are concatenated with no separator, so
                    // slot 12 would give "SREAD 1204".
                    cmd = "SREAD " + cp + "04";
                }
                else
                {
                    // This else branch also covers the Unrecognized mode, not only SCPI.
                    cmd = ":SPEEK? " + cp + ",4";
                }
                try
                {
                    // err is filled before the check so that the catch block always has a message
                    // to log, whichever statement in the try raised the InvalidOperationException.
                    err = "Card in slot position " + CardPosition + " is not a 44475 breadboard card";
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.BreadBoard, CardPosition))
                    {
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    errors = common.ReadDevice(cmd, ref errmsg);
                    // A non-numeric reply makes Convert.ToInt32 throw FormatException. That
                    // exception type is not caught here, so it reaches the caller without being
                    // logged.
                    return Convert.ToInt32(errmsg);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }

            /// <summary>
            /// Writes value to register 0 of the card. Slot 3 with value 15 becomes "SWRITE 300,15"
            /// in non-SCPI mode or ":SPOKE 3,0,15" otherwise.
            /// </summary>
            public override void SetBreadBoardState(StdSwBoxCardPosition CardPosition, int value)
            {
                Errors errors = 0;
                string err = "";
                string errmsg = "Invalid";
                string cmd = "";
                int cp = Convert.ToInt16((StdSwBoxCardPosition)CardPosition);
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                if (mode == StdSwBoxSystemMode.HP3488)
                {
                    cmd = "SWRITE " + cp + "00," + value;
                }
                else
                {
                    cmd = ":SPOKE " + Convert.ToInt16((StdSwBoxCardPosition)CardPosition) + ",0," + value;
                }
                try
                {
                    err = "Card in slot position " + CardPosition + " is not a 44475 breadboard card";
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.BreadBoard, CardPosition))
                    {
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    // The command goes out through ReadDevice, so a reply is read into errmsg.
                    // That reply and the returned Errors value are then ignored.
                    errors = common.ReadDevice(cmd, ref errmsg);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
        }

        /// <summary>
        /// Opens, closes and reads individual switches on a card whose type reply contains the
        /// marker text GP RELAY.
        /// </summary>
        public class StdSwBoxMicrowaveCard_xx : StdSwBoxMicrowaveCard
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdSwBoxUniqueLibrary_xx uniqueLibrary;
            public void Initialize(StdSwBoxUniqueLibrary_xx uniqueLibraryRef, IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                uniqueLibrary = uniqueLibraryRef;
            }

            /// <summary>
            /// Builds a per-switch query, reads it, then decodes the reply according to the mode.
            /// An invalid card is logged but not rethrown, so execution falls through to decoding.
            /// errmsg still holds "Invalid" at that point and decodes as Open in either known mode.
            /// </summary>
            public override StdSwBoxOpenClose GetMicrowaveCardState(StdSwBoxCardPosition CardPosition, StdSwBoxMicrowaveSwitches MicrowaveSwitch)
            {
                Errors errors = 0;
                // The query always uses the CLOSE keyword. In SCPI mode it therefore asks whether
                // the switch is closed, and a reply of "1" means closed.
                string OpenClose = uniqueLibrary.SetOpenClose(StdSwBoxOpenClose.Close);
                string errmsg = "Invalid";
                string cmd = "";
                string err = "";
                short cardpos = Convert.ToInt16(CardPosition);
                short microwaveswitch = Convert.ToInt16(MicrowaveSwitch);
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                StdSwBoxOpenClose returnvalue = 0;
                try
                {
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.Microwave, CardPosition))
                    {
                        err = "Card Position " + cardpos + " does not contain a microwave card. Results may be invalid.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    switch (mode)
                    {
                        case StdSwBoxSystemMode.HP3488:
                            // The channel address is the slot, a literal 0, then the switch
                            // number. Slot 2, switch 3 gives "VIEW 203", and the SCPI branch gives
                            // "CLOSE? (@203)". A switch value of 10 or more adds a digit, as in
                            // "VIEW 2010".
                            cmd = "VIEW " + cardpos + "0" + microwaveswitch;
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            cmd = OpenClose + "? (@" + cardpos + "0" + microwaveswitch + ")";
                            break;
                        default:
                            break;
                    }
                    // In Unrecognized mode cmd is still empty when it is passed to ReadDevice.
                    errors = common.ReadDevice(cmd, ref errmsg);
                    
                }
                catch (System.InvalidOperationException)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                }
                // Non-SCPI replies are searched for the substring CLOSED, while SCPI replies must
                // equal "1" exactly. In Unrecognized mode neither branch runs, and returnvalue
                // keeps the enum's zero value.
                switch (mode)
                {
                    case StdSwBoxSystemMode.HP3488:
                        if (errmsg.IndexOf("CLOSED") >= 0)
                        {
                            returnvalue = StdSwBoxOpenClose.Close;
                        }
                        else
                        {
                            returnvalue = StdSwBoxOpenClose.Open;
                        }
                        break;
                    case StdSwBoxSystemMode.SCPI:
                        if (errmsg == "1")
                        {
                            returnvalue = StdSwBoxOpenClose.Close;
                        }
                        else
                        {
                            returnvalue = StdSwBoxOpenClose.Open;
                        }
                        break;
                    default:
                        break;
                }
                return returnvalue;
            }

            public override void SetMicrowaveCardState(StdSwBoxCardPosition CardPosition, StdSwBoxMicrowaveSwitches MicrowaveSwitch, StdSwBoxOpenClose OpenClose)
            {
                string openclose = uniqueLibrary.SetOpenClose(OpenClose);
                short cardpos = Convert.ToInt16(CardPosition);
                short microwaveswitch = Convert.ToInt16(MicrowaveSwitch);
                Errors errors = 0;
                string cmd = "";
                string err = "";

                try
                {
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.Microwave, CardPosition))
                    {
                        err = "Card Position " + cardpos + " does not contain a microwave card. Operation aborted.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    switch (uniqueLibrary.ReturnSystemMode())
                    {
                        case StdSwBoxSystemMode.HP3488:
                            cmd = openclose + cardpos + "0" + microwaveswitch;
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            cmd = openclose + " (@" + cardpos + "0" + microwaveswitch + ")";
                            break;
                        default:
                            break;
                    }
                    // No reply is read for a write, and the returned Errors value is kept in a
                    // local without being inspected.
                    errors = common.WriteDevice(cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
        }

        /// <summary>
        /// Handles switches on a card whose type reply contains 44473. Each switch is addressed as
        /// the slot number followed by a two-digit port code.
        /// </summary>
        public class StdSwBoxMUXModule4x4_xx : StdSwBoxMUXModule4x4
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdSwBoxUniqueLibrary_xx uniqueLibrary;

            public void Initialize(StdSwBoxUniqueLibrary_xx uniqueLibraryRef, IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                uniqueLibrary = uniqueLibraryRef;
            }
            public override StdSwBoxOpenClose GetModuleState(StdSwBoxCardPosition CardPosition, StdSwBoxMUXSwitch4x4 Port)
            {
                Errors errors = 0;
                string OpenClose = uniqueLibrary.SetOpenClose(StdSwBoxOpenClose.Close);
                string errmsg = "Invalid";
                string cmd = "";
                string err = "";
                string post = "";
                int cardpos = Convert.ToInt16(CardPosition);
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                // Starts as Close. In Unrecognized mode neither decoding branch below changes it,
                // so this Close is what gets returned.
                StdSwBoxOpenClose returnvalue = StdSwBoxOpenClose.Close;
                switch (Port)
                {
                    case StdSwBoxMUXSwitch4x4.Port0:
                        post = "00";
                        break;
                    case StdSwBoxMUXSwitch4x4.Port1:
                        post = "01";
                        break;
                    case StdSwBoxMUXSwitch4x4.Port2:
                        post = "02";
                        break;
                    case StdSwBoxMUXSwitch4x4.Port3:
                        post = "03";
                        break;
                    default:
                        // Any other enum value falls back to its plain underlying number without
                        // padding, so a value of 7 becomes "7" rather than "07".
                        post = Convert.ToString(Convert.ToInt16(Port));
                        break;
                }
                try
                {
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.Matrix4x4, CardPosition))
                    {
                        // Unlike the microwave and VHF messages, this one does not include the
                        // slot number.
                        err = "Card Position  does not contain a 4x4 matrix card. Results may be invalid.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    switch (mode)
                    {
                        case StdSwBoxSystemMode.HP3488:
                            cmd = "VIEW " + cardpos + post;
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            cmd = OpenClose + "? (@" + cardpos + post + ")";
                            break;
                        default:
                            break;
                    }
                    errors = common.ReadDevice(cmd, ref errmsg);
                }
                catch (System.InvalidOperationException)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                }

                switch (mode)
                {
                    case StdSwBoxSystemMode.HP3488:
                        if (errmsg.IndexOf("CLOSED") >= 0)
                        {
                            returnvalue = StdSwBoxOpenClose.Close;
                        }
                        else
                        {
                            returnvalue = StdSwBoxOpenClose.Open;
                        }
                        break;
                    case StdSwBoxSystemMode.SCPI:
                        if (errmsg == "1")
                        {
                            returnvalue = StdSwBoxOpenClose.Close;
                        }
                        else
                        {
                            returnvalue = StdSwBoxOpenClose.Open;
                        }
                        break;
                    default:
                        break;
                }
                return returnvalue; 
            }

            public override void SetModuleState(StdSwBoxCardPosition CardPosition, StdSwBoxMUXSwitch4x4 Port, StdSwBoxOpenClose OpenClose)
            {
                string openclose = uniqueLibrary.SetOpenClose(OpenClose);
                int cardpos = Convert.ToInt16(CardPosition);
                Errors errors = 0;
                string cmd = "";
                string err = "";
                string post = "";
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                switch (Port)
                {
                    case StdSwBoxMUXSwitch4x4.Port0:
                        post = "00";
                        break;
                    case StdSwBoxMUXSwitch4x4.Port1:
                        post = "01";
                        break;
                    case StdSwBoxMUXSwitch4x4.Port2:
                        post = "02";
                        break;
                    case StdSwBoxMUXSwitch4x4.Port3:
                        post = "03";
                        break;
                    default:
                        post = Convert.ToString(Convert.ToInt16(Port));
                        break;
                }
                try
                {
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.Matrix4x4, CardPosition))
                    {
                        err = "Card Position  does not contain a 4x4 matrix card. Operation aborted.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    switch (mode)
                    {
                        case StdSwBoxSystemMode.HP3488:
                            cmd = openclose + " " + cardpos + post;
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            cmd = openclose + " (@" + cardpos + post + ")";
                            break;
                        default:
                            break;
                    }
                    // This is reached only after the card check passes; a failed check is logged
                    // and rethrown by the catch below.
                    errors = common.WriteDevice(cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
        }

        /// <summary>
        /// Follows the 4x4 class's pattern for a card whose type reply contains 4X8 MATRIX, with
        /// eight mapped ports instead of four.
        /// </summary>
        public class StdSwBoxMUXModule4x8_xx : StdSwBoxMUXModule4x8
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdSwBoxUniqueLibrary_xx uniqueLibrary;


            public void Initialize(StdSwBoxUniqueLibrary_xx uniqueLibraryRef, IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                uniqueLibrary = uniqueLibraryRef;
            }
            public override StdSwBoxOpenClose GetModuleState(StdSwBoxCardPosition CardPosition, StdSwBoxMUXSwitch4x8 Port)
            {
                Errors errors = 0;
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                // Unlike the 4x4 getter, the starting value is Open, so Unrecognized mode reports
                // Open here.
                StdSwBoxOpenClose returnvalue = StdSwBoxOpenClose.Open;
                string OpenClose = uniqueLibrary.SetOpenClose(StdSwBoxOpenClose.Close);
                string errmsg = "Invalid";
                string cmd = "";
                string err = "";
                string post = "";
                int cardpos = Convert.ToInt16(CardPosition);
                switch (Port)
                {
                    case StdSwBoxMUXSwitch4x8.Port0: post = "00"; break;
                    case StdSwBoxMUXSwitch4x8.Port1: post = "01"; break;
                    case StdSwBoxMUXSwitch4x8.Port2: post = "02"; break;
                    case StdSwBoxMUXSwitch4x8.Port3: post = "03"; break;
                    case StdSwBoxMUXSwitch4x8.Port4: post = "04"; break;
                    case StdSwBoxMUXSwitch4x8.Port5: post = "05"; break;
                    case StdSwBoxMUXSwitch4x8.Port6: post = "06"; break;
                    case StdSwBoxMUXSwitch4x8.Port7: post = "07"; break;
                    default:
                        post = Convert.ToString(Convert.ToInt16(Port));
                        break;
                }
                try
                {
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.Matrix4x8, CardPosition))
                    {
                        err = "Card Position  does not contain a 4x8 matrix card. Results may be invalid.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    switch (mode)
                    {
                        case StdSwBoxSystemMode.HP3488:
                            cmd = "VIEW " + cardpos + post;
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            cmd = OpenClose + "? (@" + cardpos + post + ")";
                            break;
                        default:
                            break;
                    }
                    errors = common.ReadDevice(cmd, ref errmsg);
                }
                catch (System.InvalidOperationException)
                {
                    // Logged and swallowed, so decoding continues on the unchanged "Invalid"
                    // reply.
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                }
                switch (mode)
                {
                    case StdSwBoxSystemMode.HP3488:
                        if (errmsg.IndexOf("CLOSED") >= 0)
                        {
                            returnvalue = StdSwBoxOpenClose.Close;
                        }
                        else
                        {
                            returnvalue = StdSwBoxOpenClose.Open;
                        }
                        break;
                    case StdSwBoxSystemMode.SCPI:
                        if (errmsg == "1")
                        {
                            returnvalue = StdSwBoxOpenClose.Close;
                        }
                        else
                        {
                            returnvalue = StdSwBoxOpenClose.Open;
                        }
                        break;
                    default:
                        break;
                }
                return returnvalue; 
            }
            public override void SetModuleState(StdSwBoxCardPosition CardPosition, StdSwBoxMUXSwitch4x8 Port, StdSwBoxOpenClose OpenClose)
            {
                string openclose = uniqueLibrary.SetOpenClose(OpenClose);
                Errors errors = 0;
                int cardpos = Convert.ToInt16(CardPosition);
                string cmd = "";
                string err = "";
                string post = "";
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                switch (Port)
                {
                    case StdSwBoxMUXSwitch4x8.Port0: post = "00"; break;
                    case StdSwBoxMUXSwitch4x8.Port1: post = "01"; break;
                    case StdSwBoxMUXSwitch4x8.Port2: post = "02"; break;
                    case StdSwBoxMUXSwitch4x8.Port3: post = "03"; break;
                    case StdSwBoxMUXSwitch4x8.Port4: post = "04"; break;
                    case StdSwBoxMUXSwitch4x8.Port5: post = "05"; break;
                    case StdSwBoxMUXSwitch4x8.Port6: post = "06"; break;
                    case StdSwBoxMUXSwitch4x8.Port7: post = "07"; break;
                    default:
                        post = Convert.ToString(Convert.ToInt16(Port));
                        break;
                }
                try
                {
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.Matrix4x8, CardPosition))
                    {
                        err = "Card Position  does not contain a 4x8 matrix card. Operation aborted.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    switch (mode)
                    {
                        case StdSwBoxSystemMode.HP3488:
                            cmd = openclose + " " + cardpos + post;
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            cmd = openclose + " (@" + cardpos + post + ")";
                            break;
                        default:
                            break;
                    }
                    errors = common.WriteDevice(cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
        }

        /// <summary>
        /// Reads and writes the IEEE 488.2 and SCPI status registers. Most members work only in
        /// SCPI mode and throw a plain Exception in other modes; ServiceRequest reverses that rule.
        /// </summary>
        public class StdSwBoxStatus_xx : StdSwBoxStatus
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdSwBoxUniqueLibrary_xx uniqueLibrary;          
            public void Initialize(StdSwBoxUniqueLibrary_xx uniqueLibraryRef, IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                uniqueLibrary = uniqueLibraryRef;
            }
            /// <summary>
            /// Checks the mode before sending, so nothing goes out in other modes. In SCPI mode,
            /// *ESR? returns the standard event status register, and the query also clears that
            /// register, so two consecutive reads can differ.
            /// </summary>
            public override int StandardEventRegister
            {
                get
                {
                    Errors errors = 0;
                    string errmsg = "";
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    if (mode == StdSwBoxSystemMode.SCPI)
                    {
                        errors = common.ReadDevice("*ESR?", ref errmsg);
                    }
                    else
                    {
                        throw new Exception("This command is only valid for 3499 in SCPI mode.");
                    }
                    // A non-numeric reply makes Convert.ToInt32 throw FormatException.
                    return Convert.ToInt32(errmsg);
                }
            }
            public override int StandardEventEnableRegister
            {
                get
                {
                    Errors errors = 0;
                    string errmsg = "";
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    // The getter sends *ESE? before checking the mode. The query therefore reaches
                    // the device even when the method then throws because the mode is not SCPI.
                    errors = common.ReadDevice("*ESE?", ref errmsg);
                    if (mode == StdSwBoxSystemMode.SCPI)
                    {
                        return Convert.ToInt32(errmsg);
                    }
                    else
                    {
                        throw new Exception("This command is only supported on 3499 in SCPI mode.");
                    }

                }
                set
                {
                    Errors errors = 0;
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    if (mode == StdSwBoxSystemMode.SCPI)
                    {
                        // The value is sent in decimal, so 32 becomes "*ESE 32".
                        errors = common.WriteDevice("*ESE " + value.ToString());
                    }
                    else
                    {
                        throw new Exception("This command is only supported on 3499 in SCPI mode.");
                    }
                }
            }

            /// <summary>
            /// Sends *STB? only in SCPI mode and parses the reply as the integer status byte.
            /// </summary>
            public override int StatusByte
            {
                get
                {
                    Errors errors = 0;
                    string errmsg = "";
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    if (mode == StdSwBoxSystemMode.SCPI)
                    {
                        errors = common.ReadDevice("*STB?", ref errmsg);
                        return Convert.ToInt32(errmsg);
                    }
                    else
                    {
                        throw new Exception("This command is only valid on a 3499 in SCPI mode.");
                    }
                }
            }

            public override int OperationEnableRegister
            {
                get
                {
                    Errors errors = 0;
                    string errmsg = "";
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    // As with the event enable register, this getter queries first and checks the
                    // mode afterwards. The setter below checks first and writes, for example,
                    // "STATUS:OPERATION:ENABLE 16" for a value of 16.
                    errors = common.ReadDevice("STATUS:OPERATION:ENABLE?", ref errmsg);
                    if (mode == StdSwBoxSystemMode.SCPI)
                    {
                        return Convert.ToInt32(errmsg);
                    }
                    else
                    {
                        throw new Exception("This command is only valid on a 3499 in SCPI mode.");
                    }
                }

                set
                {
                    Errors errors = 0;
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    if (mode == StdSwBoxSystemMode.SCPI)
                    {
                        errors = common.WriteDevice("STATUS:OPERATION:ENABLE " + value.ToString());
                    }
                    else
                    {
                        throw new Exception("This command is only valid on a 3499 in SCPI mode.");
                    }
                }
            }

            /// <summary>
            /// In SCPI the operation event register latches transitions and is cleared by this
            /// read. The condition register below reports the live state and is not cleared by
            /// reading. Both are read only in SCPI mode.
            /// </summary>
            public override int OperationEventRegister
            {
                get
                {
                    Errors errors = 0;
                    string errmsg = "";
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    if (mode == StdSwBoxSystemMode.SCPI)
                    {
                        errors = common.ReadDevice("STATUS:OPERATION:EVENT?", ref errmsg);
                        return Convert.ToInt32(errmsg);
                    }
                    else
                    {
                        throw new Exception("This command is only valid for a 3499 in SCPI mode.");
                    }
                }
            }

            public override int OperationConditionRegister
            {
                get
                {
                    Errors errors = 0;
                    string errmsg = "";
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    if (mode == StdSwBoxSystemMode.SCPI)
                    {
                        errors = common.ReadDevice("STATUS:OPERATION:CONDITION?", ref errmsg);
                        return Convert.ToInt32(errmsg);
                    }
                    else
                    {
                        throw new Exception("This command is only valid for a 3499 in SCPI mode.");
                    }
                }
            }

            /// <summary>
            /// *CLS clears the status event registers and the error queue. In any mode other than
            /// SCPI the method throws before anything is sent.
            /// </summary>
            public override void ClearStatus()
            {
                Errors errors = 0;
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                if (mode == StdSwBoxSystemMode.SCPI)
                {
                    errors = common.WriteDevice("*CLS");
                }
                else
                {
                    throw new Exception("This command is only valid for a 3499 in SCPI mode.");
                }
            }

            /// <summary>
            /// The rule is inverted here: it throws only when the identity contains the model
            /// digits tested below and the mode is SCPI, and runs in every other case. The getter
            /// reads the STATUS reply through the integer overload of ReadDevice. The setter
            /// writes, for example, "MASK 8" for a value of 8.
            /// </summary>
            public override int ServiceRequest
            {
                get
                {
                    int errmsg = 0;
                    Errors errors = 0;
                    // ReturnSystemId queries the mode itself before the identity. Together with
                    // the next line, this getter therefore makes two mode queries before it sends
                    // STATUS.
                    string SystemId = uniqueLibrary.ReturnSystemId;
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    if (SystemId.IndexOf("3499") > -1 && mode == StdSwBoxSystemMode.SCPI)
                    {
                        throw new Exception("This command is invalid on a 3499 in SCPI mode.");
                    }
                    errors = common.ReadDevice("STATUS", ref errmsg);
                    return errmsg;
                }

                set
                {
                    Errors errors = 0;
                    string SystemId = uniqueLibrary.ReturnSystemId;
                    StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                    if (SystemId.IndexOf("3499") > -1 && mode == StdSwBoxSystemMode.SCPI)
                    {
                        throw new Exception("This command is invalid on a 3499 in SCPI mode.");
                    }
                    errors = common.WriteDevice("MASK " + value);
                }
            }
        }

        /// <summary>
        /// Covers box-wide actions: resets, card type lookup, front-panel display text, error
        /// readout, identity, command-mode switching and waiting for operation complete.
        /// </summary>
        public class StdSwBoxSystem_xx : StdSwBoxSystem
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdSwBoxUniqueLibrary_xx uniqueLibrary;
 
            public void Initialize(StdSwBoxUniqueLibrary_xx uniqueLibraryRef, IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                uniqueLibrary = uniqueLibraryRef;
            }
            /// <summary>
            /// An enum value outside the listed cases sends nothing in either mode.
            /// </summary>
            public override void ResetState(StdSwBoxReset Reset)
            {
                Errors errors = 0;
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                // In non-SCPI mode, one slot is reset with "CRESET n", where n is the enum's
                // underlying value; if Reset3's underlying value is 3 this sends "CRESET 3". Both
                // AllResets and AllWithPowerOn send the same "RESET" here.
                if (mode == StdSwBoxSystemMode.HP3488)
                {
                    switch (Reset)
                    {
                        case StdSwBoxReset.Reset1:
                            errors = common.WriteDevice("CRESET " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.Reset2:
                            errors = common.WriteDevice("CRESET " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.Reset3:
                            errors = common.WriteDevice("CRESET " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.Reset4:
                            errors = common.WriteDevice("CRESET " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.Reset5:
                            errors = common.WriteDevice("CRESET " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.AllResets:
                            errors = common.WriteDevice("RESET");
                            break;
                        case StdSwBoxReset.AllWithPowerOn:
                            errors = common.WriteDevice("RESET");
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // This branch covers SCPI and also Unrecognized. It is the only branch where
                    // AllResets and AllWithPowerOn send different commands: "SYSTEM:CPON ALL"
                    // versus "*RST".
                    switch (Reset)
                    {
                        case StdSwBoxReset.Reset1:
                            errors = common.WriteDevice("SYSTEM:CPON " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.Reset2:
                            errors = common.WriteDevice("SYSTEM:CPON " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.Reset3:
                            errors = common.WriteDevice("SYSTEM:CPON " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.Reset4:
                            errors = common.WriteDevice("SYSTEM:CPON " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.Reset5:
                            errors = common.WriteDevice("SYSTEM:CPON " + Convert.ToInt16(Reset));
                            break;
                        case StdSwBoxReset.AllResets:
                            errors = common.WriteDevice("SYSTEM:CPON ALL");
                            break;
                        case StdSwBoxReset.AllWithPowerOn:
                            errors = common.WriteDevice("*RST");
                            break;
                        default:
                            break;
                    }
                }
            }

            /// <summary>
            /// Returns the card type reply text unparsed. It is the same text that IsCardValid
            /// searches for a marker.
            /// </summary>
            public override string GetCardType(StdSwBoxCardPosition Position)
            {
                return uniqueLibrary.ReturnCardType(Position);
            }

            /// <summary>
            /// Sends at most the first 13 characters, wrapped in double quotes. For example, "PRESS
            /// START NOW" becomes DISP "PRESS START N" in non-SCPI mode or :DIAG:DISPLAY "PRESS
            /// START N" in SCPI mode. In Unrecognized mode the prefix stays empty and only the
            /// quoted text is sent.
            /// </summary>
            public override void Display(string DisplayText)
            {
                Errors errors = 0;
                string teststring = "";
                string displaystring = "";
                StdSwBoxSystemMode mode = GetSystemMode();
                switch (mode)
                {
                    case StdSwBoxSystemMode.HP3488:
                        displaystring = "DISP ";
                        break;
                    case StdSwBoxSystemMode.SCPI:
                        displaystring = ":DIAG:DISPLAY ";
                        break;
                    default:
                        break;
                }
                // Substring is reached only for lengths above 13, so it never reads past the end.
                // A null DisplayText throws NullReferenceException on Length.
                if (DisplayText.Length > 13)
                {
                    teststring = DisplayText.Substring(0, 13);
                }
                else
                {
                    teststring = DisplayText;
                }
                errors = common.WriteDevice(displaystring + "\"" + teststring + "\"");
            }

            /// <summary>
            /// Sends ERROR or SYST:ERR? according to the mode and returns the raw reply text. In
            /// SCPI mode each such read removes one entry from the error queue, so repeated reads
            /// walk through the queued errors.
            /// </summary>
            public override string SystemErrorMessage
            {
                get
                {
                    Errors errors = 0;
                    string errmsg = "";
                    string rtrnstring = "";
                    StdSwBoxSystemMode mode = GetSystemMode();
                    switch (mode)
                    {
                        case StdSwBoxSystemMode.HP3488:
                            errmsg = "ERROR";
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            errmsg = "SYST:ERR?";
                            break;
                        default:
                            break;
                    }
                    // In Unrecognized mode the query text stays empty and is still passed to
                    // ReadDevice.
                    errors = common.ReadDevice(errmsg, ref rtrnstring);
                    return rtrnstring;
                }
            }

            /// <summary>
            /// Queries the device on every read, with a mode query first. In Unrecognized mode no
            /// identity query is sent and the initial empty text is returned.
            /// </summary>
            public override string Identity
            {
                get
                {
                    return uniqueLibrary.ReturnSystemId;
                }
            }

            /// <summary>
            /// Nothing is cached. Every call goes through the shared library's SYSMODE? query, with
            /// its pause and beep.
            /// </summary>
            public override StdSwBoxSystemMode GetSystemMode()
            {
                return uniqueLibrary.ReturnSystemMode();
            }

            /// <summary>
            /// Compares the requested mode with the box's current one and writes a SYSMODE command
            /// only when they differ, then pauses for a fixed 7 seconds. When the modes already
            /// match it writes a note to the console and sends nothing.
            /// </summary>
            public override void SetSystemMode(StdSwBoxSystemMode Mode)
            {
                Errors errors = 0;
                StdSwBoxSystemMode mode = 0;
                string cmdstring = "";
                switch (Mode)
                {
                    case StdSwBoxSystemMode.HP3488:
                        cmdstring = "HP3488A";
                        break;
                    case StdSwBoxSystemMode.SCPI:
                        cmdstring = "SCPI";
                        break;
                    default:
                        break;
                }
                mode = GetSystemMode();
                if (mode != Mode)
                {
                    errors = common.WriteDevice("SYSMODE " + cmdstring);
                    // Wait blocks the calling thread for 7000 ms and then beeps. Nothing is sent
                    // to the box during that time.
                    uniqueLibrary.Wait(7.0f);

                }
                else
                {
                   Console.WriteLine("3499 already in selected mode, no action taken.");
                }
            }

            /// <summary>
            /// Sends DONE? or *OPC? according to the mode and reads the reply, then discards it. In
            /// SCPI, *OPC? answers only after pending operations finish, so the method returns once
            /// that reply arrives or ReadDevice gives up.
            /// </summary>
            public override void OperationComplete()
            {
                Errors errors = 0;
                string query = "";
                string errmsg = "";
                StdSwBoxSystemMode mode = GetSystemMode();
                switch (mode)
                {
                    case StdSwBoxSystemMode.HP3488:
                        query = "DONE?";
                        break;
                    case StdSwBoxSystemMode.SCPI:
                        query = "*OPC?";
                        break;
                    default:
                        break;
                }
                errors = common.ReadDevice(query, ref errmsg);
            }
        }

        /// <summary>
        /// Addresses a switch by concatenating the slot, switch and port numbers as plain unpadded
        /// integers.
        /// </summary>
        public class StdSwBoxVHFCard_xx : StdSwBoxVHFCard
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdSwBoxUniqueLibrary_xx uniqueLibrary;
            public void Initialize(StdSwBoxUniqueLibrary_xx uniqueLibraryRef, IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                uniqueLibrary = uniqueLibraryRef;
            }

            public override StdSwBoxOpenClose GetVHFCardState(StdSwBoxCardPosition CardPosition, StdSwBoxVHFSwitch VHFSwitch, StdSwBoxVHFPorts VHFPorts)
            {
                Errors errors = 0;
                string OpenClose = "CLOSE";
                string errmsg = "Invalid";
                string cmd = "";
                string err = "";
                short cardpos = Convert.ToInt16(CardPosition);
                short vhfswitch = Convert.ToInt16(VHFSwitch);
                short vhfport = Convert.ToInt16(VHFPorts);
                StdSwBoxSystemMode mode = uniqueLibrary.ReturnSystemMode();
                StdSwBoxOpenClose returnvalue = StdSwBoxOpenClose.Open;

                try
                {
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.VHF, CardPosition))
                    {
                        err = "Card Position " + cardpos + " does not contain a VHF card. Results may be invalid.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    switch (mode)
                    {
                        case StdSwBoxSystemMode.HP3488:
                            cmd = "VIEW " + cardpos + vhfswitch + vhfport;
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            cmd = OpenClose + "? (@" + cardpos + vhfswitch + vhfport + ")";
                            break;
                        default:
                            break;
                    }
                    errors = common.ReadDevice(cmd, ref errmsg);
                }
                catch (System.InvalidOperationException)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                }
                switch (mode)
                {
                    case StdSwBoxSystemMode.HP3488:
                        // The same decoding rule as the other cards: the substring CLOSED in
                        // non-SCPI mode, or the exact reply "1" in SCPI mode.
                        if (errmsg.IndexOf("CLOSED") >= 0)
                        {
                            returnvalue = StdSwBoxOpenClose.Close;
                        }
                        else
                        {
                            returnvalue = StdSwBoxOpenClose.Open;
                        }
                        break;
                    case StdSwBoxSystemMode.SCPI:
                        if (errmsg == "1")
                        {
                            returnvalue = StdSwBoxOpenClose.Close;
                        }
                        else
                        {
                            returnvalue = StdSwBoxOpenClose.Open;
                        }
                        break;
                    default:
                        break;
                }
                return returnvalue; 
            }
            public override void SetVHFCardState(StdSwBoxCardPosition CardPosition, StdSwBoxVHFSwitch VHFSwitch, StdSwBoxVHFPorts VHFPorts, StdSwBoxOpenClose OpenClose)
            {
                Errors errors = 0;
                string cmd = "";
                string err = "";
                string openclose = uniqueLibrary.SetOpenClose(OpenClose);
                short cardpos = Convert.ToInt16(CardPosition);
                short vhfswitch = Convert.ToInt16(VHFSwitch);
                short vhfport = Convert.ToInt16(VHFPorts);
                try
                {
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.VHF, CardPosition))
                    {
                        err = "Card Position " + cardpos + " does not contain a VHF card. Operation aborted.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    switch (uniqueLibrary.ReturnSystemMode())
                    {
                        case StdSwBoxSystemMode.HP3488:
                            cmd = openclose + cardpos + vhfswitch + vhfport;
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            cmd = openclose + " (@" + cardpos + vhfswitch + vhfport + ")";
                            break;
                        default:
                            break;
                    }
                    errors = common.WriteDevice(cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
        }

        /// <summary>
        /// Drives a 40-channel multiplexer card that works only in SCPI mode. Its valid switch
        /// range depends on the wiring mode: one-wire allows 0 to 79, two-wire and dual two-wire
        /// allow 0 to 39, and four-wire allows 0 to 19. Each getter refuses to query unless the
        /// card already reports the matching mode, while each setter switches the card into the
        /// needed mode first.
        /// </summary>
        public class StdSwBox40ChMUXModule_xx : StdSwBox40ChMUXModule
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            internal StdSwBoxUniqueLibrary_xx uniqueLibrary;
            public void Initialize(StdSwBoxUniqueLibrary_xx uniqueLibraryRef, IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
                uniqueLibrary = uniqueLibraryRef;
            }

            /// <summary>
            /// Collects validation failures into errflag and err, but acts on them only after the
            /// module mode check. If the card is not in one-wire mode, the method logs and returns
            /// Open even when a check failed; this is the same value returned for an open switch.
            /// </summary>
            public override StdSwBoxOpenClose GetOneWireModeState(StdSwBoxCardPosition CardPosition, int Switch)
            {
                Errors errors = 0;
                string errmsg = "Not Set";
                string err = "";
                string cmd = "";
                string OpenClose = "CLOSE";
                string query = "";
                string sw = "";
                short cardposition = Convert.ToInt16(CardPosition);
                // Switch 5 becomes "05", so slot 3 yields the channel list "(@305)". Switch 45 is
                // left as is and gives "(@345)".
                sw = AddLeadingZero(Switch);
                bool errflag = false;
                // The three checks run in the order mode, range, card, and each failure overwrites
                // err. The message thrown is therefore the last one that failed.
                if (uniqueLibrary.ReturnSystemMode() != StdSwBoxSystemMode.SCPI)
                {
                    err = "Switch box must be a 3499 in SCPI mode to use this card.";
                    errflag = true;
                }
                // The single | evaluates both comparisons. For ints it gives the same result as
                // ||.
                if (Switch < 0 | Switch > 79)
                {
                    errflag = true;
                    err = "Invalid switch position for 'One Wire Mode'. (See 3499 manual for more info.)";
                    err += "  Valid Positions are 0-79.";
                }
                if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                {
                    errflag = true;
                    err = "Invalid card in switch position " + CardPosition + ".";
                }
                // GetModuleMode throws for a non-SCPI mode, an invalid card or an unknown reply,
                // so those cases raise here before errflag is ever read. The enum result is turned
                // back into its keyword only so it can be compared with the literal.
                errmsg = uniqueLibrary.ReadMUXMode(GetModuleMode(CardPosition));
                if (errmsg != "WIRE1")
                {
                    err = "Module not set to 'One Wire Mode', cannot return reliable state information.";
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    return StdSwBoxOpenClose.Open;
                }
                else
                {
                    try
                    {
                        if (errflag == true)
                        {
                            throw new System.InvalidOperationException(common.createLogMessage(err));
                        }
                        cmd = OpenClose + "? (@" + cardposition + sw + ")";
                        errors = common.ReadDevice(cmd, ref query);
                        // Only the exact reply "1" counts as closed. "0", empty text or any other
                        // reply is reported as Open.
                        switch (query)
                        {
                            case "1":
                                return StdSwBoxOpenClose.Close;
                            default:
                                return StdSwBoxOpenClose.Open;
                        }
                    }
                    catch (System.InvalidOperationException IOe)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                        throw IOe;
                    }
                }
            }
            public override void SetOneWireModeState(StdSwBoxCardPosition CardPosition, int Switch, StdSwBoxOpenClose OpenClose)
            {
                Errors errors = 0;
                string errmsg = "Not Set";
                string err = "";
                string cmd = "";
                string OpenClose1 = uniqueLibrary.SetOpenClose(OpenClose);
                string sw = "";
                short cardposition = Convert.ToInt16(CardPosition);
                sw = AddLeadingZero(Switch);
                bool errflag = false;
                if (uniqueLibrary.ReturnSystemMode() != StdSwBoxSystemMode.SCPI)
                {
                    err = "Switch box must be a 3499 in SCPI mode to use this card.";
                    errflag = true;
                }
                if (Switch < 0 | Switch > 79)
                {
                    errflag = true;
                    err = "Invalid switch position for 'One Wire Mode'. (See 3499 manual for more info.)";
                    err += "  Valid Positions are 0-79.";
                }
                if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                {
                    errflag = true;
                    err = "Invalid card in switch position " + cardposition + ".";
                }
                try
                {
                    if (errflag == true)
                    {
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }

                    // This runs only after errflag is clear, so GetModuleMode's own SCPI and card
                    // checks pass again here.
                    errmsg = uniqueLibrary.ReadMUXMode(GetModuleMode(CardPosition));

                    if (errmsg != "WIRE1")
                    {
                        err = "Module was not set to 'One Wire Mode', overriding current mode.";
                        err += "Previous mode was: " + errmsg;
                        common.createLogMessage(err);
                        // Writes "FUNCTION n,WIRE1" for slot n through SetModuleMode, which
                        // repeats the SCPI and card checks before writing.
                        SetModuleMode(CardPosition, StdSwBoxMUXMode.OneWireMode);
                    }
                    cmd = OpenClose1 + " (@" + cardposition + sw + ")";
                    errors = common.WriteDevice(cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
            public override StdSwBoxOpenClose GetTwoWireModeState(StdSwBoxCardPosition CardPosition, int Switch)
            {
                Errors errors = 0;
                string errmsg = "Not Set";
                string err = "";
                string cmd = "";
                string OpenClose = "CLOSE";
                string query = "";
                string sw = "";
                int cardposition = Convert.ToInt16(CardPosition);
                sw = AddLeadingZero(Switch);
                bool errflag = false;
                if (uniqueLibrary.ReturnSystemMode() != StdSwBoxSystemMode.SCPI)
                {
                    err = "Switch box must be a 3499 in SCPI mode to use this card.";
                    errflag = true;
                }
                // A switch from 40 to 79, which is valid in one-wire mode, sets errflag here.
                if (Switch < 0 | Switch > 39)
                {
                    errflag = true;
                    err = "Invalid switch position for 'Two Wire Mode'. (See 3499 manual for more info.)";
                    err += "  Valid Positions are 0-39.";
                }
                if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                {
                    errflag = true;
                    err = "Invalid card in switch position " + cardposition + ".";
                }
                // An unknown FUNCTION? reply throws KeyNotFoundException from GetModuleMode, which
                // passes straight through this method.
                errmsg = uniqueLibrary.ReadMUXMode(GetModuleMode(CardPosition));
                if (errmsg != "WIRE2")
                {
                    err = "Module not set to 'Two Wire Mode', cannot return reliable state information.";
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    return StdSwBoxOpenClose.Open;
                }
                else
                {
                    try
                    {
                        if (errflag == true)
                        {
                            throw new System.InvalidOperationException(common.createLogMessage(err));
                        }
                        cmd = OpenClose + "? (@" + cardposition + sw + ")";
                        errors = common.ReadDevice(cmd, ref query);
                        switch (query)
                        {
                            case "1":
                                return StdSwBoxOpenClose.Close;
                            default:
                                return StdSwBoxOpenClose.Open;
                        }
                    }
                    catch (System.InvalidOperationException IOe)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                        throw IOe;
                    }
                }

            }
            public override void SetTwoWireModeState(StdSwBoxCardPosition CardPosition, int Switch, StdSwBoxOpenClose OpenClose)
            {
                Errors errors = 0;
                string errmsg = "Not Set";
                string err = "";
                string cmd = "";
                string OpenClose1 = uniqueLibrary.SetOpenClose(OpenClose);
                string sw = "";
                int cardposition = Convert.ToInt16(CardPosition);
                sw = AddLeadingZero(Switch);
                bool errflag = false;
                if (uniqueLibrary.ReturnSystemMode() != StdSwBoxSystemMode.SCPI)
                {
                    err = "Switch box must be a 3499 in SCPI mode to use this card.";
                    errflag = true;
                }
                if (Switch < 0 | Switch > 39)
                {
                    errflag = true;
                    err = "Invalid switch position for 'Two Wire Mode'. (See 3499 manual for more info.)";
                    err += "  Valid Positions are 0-39.";
                }
                if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                {
                    errflag = true;
                    err = "Invalid card in switch position " + cardposition + ".";
                }
                try
                {
                    if (errflag == true)
                    {
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }

                    errmsg = uniqueLibrary.ReadMUXMode(GetModuleMode(CardPosition));

                    if (errmsg != "WIRE2")
                    {
                        err = "Module was not set to 'Two Wire Mode', overriding current mode.";
                        err += "Previous mode was: " + errmsg;
                        common.createLogMessage(err);
                        SetModuleMode(CardPosition, StdSwBoxMUXMode.TwoWireMode);
                    }
                    cmd = OpenClose1 + " (@" + cardposition + sw + ")";
                    errors = common.WriteDevice(cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
            /// <summary>
            /// Expects the keyword BIWIRE2 and the 0 to 39 range. The flow is otherwise the same as
            /// the two-wire getter.
            /// </summary>
            public override StdSwBoxOpenClose GetDualTwoWireModeState(StdSwBoxCardPosition CardPosition, int Switch)
            {
                Errors errors = 0;
                string errmsg = "Not Set";
                string err = "";
                string cmd = "";
                string OpenClose = "CLOSE";
                string query = "";
                string sw = "";
                int cardposition = Convert.ToInt16(CardPosition);
                bool errflag = false;
                sw = AddLeadingZero(Switch);
                if (uniqueLibrary.ReturnSystemMode() != StdSwBoxSystemMode.SCPI)
                {
                    err = "Switch box must be a 3499 in SCPI mode to use this card.";
                    errflag = true;
                }
                if (Switch < 0 | Switch > 39)
                {
                    errflag = true;
                    err = "Invalid switch position for 'Dual Two Wire Mode'. (See 3499 manual for more info.)";
                    err += "  Valid Positions are 0-39.";
                }
                if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                {
                    errflag = true;
                    err = "Invalid card in switch position " + cardposition + ".";
                }
                errmsg = uniqueLibrary.ReadMUXMode(GetModuleMode(CardPosition));
                if (errmsg != "BIWIRE2")
                {
                    err = "Module not set to 'Dual Two Wire Mode', cannot return reliable state information.";
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    return StdSwBoxOpenClose.Open;
                }
                else
                {
                    try
                    {
                        if (errflag == true)
                        {
                            throw new System.InvalidOperationException(common.createLogMessage(err));
                        }
                        // Slot 2, switch 12 in this mode queries "CLOSE? (@212)".
                        cmd = OpenClose + "? (@" + cardposition + sw + ")";
                        errors = common.ReadDevice(cmd, ref query);
                        switch (query)
                        {
                            case "1":
                                return StdSwBoxOpenClose.Close;
                            default:
                                return StdSwBoxOpenClose.Open;
                        }
                    }
                    catch (System.InvalidOperationException IOe)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                        throw IOe;
                    }
                }

            }
            public override void SetDualTwoWireModeState(StdSwBoxCardPosition CardPosition, int Switch, StdSwBoxOpenClose OpenClose)
            {
                Errors errors = 0;
                string errmsg = "Not Set";
                string err = "";
                string cmd = "";
                string OpenClose1 = uniqueLibrary.SetOpenClose(OpenClose);
                string sw = "";
                int cardposition = Convert.ToInt16(CardPosition);
                sw = AddLeadingZero(Switch);
                bool errflag = false;
                if (uniqueLibrary.ReturnSystemMode() != StdSwBoxSystemMode.SCPI)
                {
                    err = "Switch box must be a 3499 in SCPI mode to use this card.";
                    errflag = true;
                }
                if (Switch < 0 | Switch > 39)
                {
                    errflag = true;
                    err = "Invalid switch position for 'Dual Two Wire Mode'. (See 3499 manual for more info.)";
                    err += "  Valid Positions are 0-39.";
                }
                if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                {
                    errflag = true;
                    err = "Invalid card in switch position " + cardposition + ".";
                }
                try
                {
                    if (errflag == true)
                    {
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }

                    errmsg = uniqueLibrary.ReadMUXMode(GetModuleMode(CardPosition));

                    if (errmsg != "BIWIRE2")
                    {
                        err = "Module was not set to 'Dual Two Wire Mode', overriding current mode.";
                        err += "Previous mode was: " + errmsg;
                        common.createLogMessage(err);
                        SetModuleMode(CardPosition, StdSwBoxMUXMode.DualTwoWireMode);
                    }
                    cmd = OpenClose1 + " (@" + cardposition + sw + ")";
                    errors = common.WriteDevice(cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
            public override StdSwBoxOpenClose GetFourWireModeState(StdSwBoxCardPosition CardPosition, int Switch)
            {
                Errors errors = 0;
                string errmsg = "Not Set";
                string err = "";
                string cmd = "";
                string OpenClose = "CLOSE";
                string query = "";
                string sw = "";
                int cardposition = Convert.ToInt16(CardPosition);
                sw = AddLeadingZero(Switch);
                bool errflag = false;
                if (uniqueLibrary.ReturnSystemMode() != StdSwBoxSystemMode.SCPI)
                {
                    err = "Switch box must be a 3499 in SCPI mode to use this card.";
                    errflag = true;
                }
                // This is the narrowest range of the four modes: switch 20 fails here even though
                // it is valid in every other mode.
                if (Switch < 0 | Switch > 19)
                {
                    errflag = true;
                    err = "Invalid switch position for 'Four Wire Mode'. (See 3499 manual for more info.)";
                    err += "  Valid Positions are 0-19.";
                }
                if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                {
                    errflag = true;
                    err = "Invalid card in switch position " + cardposition + ".";
                }
                errmsg = uniqueLibrary.ReadMUXMode(GetModuleMode(CardPosition));
                if (errmsg != "WIRE4")
                {
                    err = "Module not set to 'Four Wire Mode', cannot return reliable state information.";
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    return StdSwBoxOpenClose.Open;
                }
                else
                {
                    try
                    {
                        if (errflag == true)
                        {
                            throw new System.InvalidOperationException(common.createLogMessage(err));
                        }
                        cmd = OpenClose + "? (@" + cardposition + sw + ")";
                        errors = common.ReadDevice(cmd, ref query);
                        switch (query)
                        {
                            case "1":
                                return StdSwBoxOpenClose.Close;
                            default:
                                return StdSwBoxOpenClose.Open;
                        }
                    }
                    catch (System.InvalidOperationException IOe)
                    {
                        common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                        throw IOe;
                    }
                }

            }
            /// <summary>
            /// Forces WIRE4 mode before writing. A switch of 20 or more throws before any mode
            /// change is made.
            /// </summary>
            public override void SetFourWireModeState(StdSwBoxCardPosition CardPosition, int Switch, StdSwBoxOpenClose OpenClose)
            {
                Errors errors = 0;
                string errmsg = "Not Set";
                string err = "";
                string cmd = "";
                string OpenClose1 = uniqueLibrary.SetOpenClose(OpenClose);
                string sw = "";
                int cardposition = Convert.ToInt16(CardPosition);
                sw = AddLeadingZero(Switch);
                bool errflag = false;
                if (uniqueLibrary.ReturnSystemMode() != StdSwBoxSystemMode.SCPI)
                {
                    err = "Switch box must be a 3499 in SCPI mode to use this card.";
                    errflag = true;
                }
                if (Switch < 0 | Switch > 19)
                {
                    errflag = true;
                    err = "Invalid switch position for 'Four Wire Mode'. (See 3499 manual for more info.)";
                    err += "  Valid Positions are 0-19.";
                }
                if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                {
                    errflag = true;
                    err = "Invalid card in switch position " + cardposition + ".";
                }
                try
                {
                    if (errflag == true)
                    {
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }

                    errmsg = uniqueLibrary.ReadMUXMode(GetModuleMode(CardPosition));

                    if (errmsg != "WIRE4")
                    {
                        err = "Module was not set to 'Four Wire Mode', overriding current mode.";
                        err += "Previous mode was: " + errmsg;
                        common.createLogMessage(err);
                        SetModuleMode(CardPosition, StdSwBoxMUXMode.FourWireMode);
                    }
                    cmd = OpenClose1 + " (@" + cardposition + sw + ")";
                    errors = common.WriteDevice(cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }
            /// <summary>
            /// Sends "FUNCTION? n" for slot n and maps the exact reply WIRE1, WIRE2, BIWIRE2 or
            /// WIRE4 to the enum. Any other reply throws KeyNotFoundException, including one with
            /// extra whitespace or in lower case. Both exception kinds are logged once here and
            /// rethrown.
            /// </summary>
            public override StdSwBoxMUXMode GetModuleMode(StdSwBoxCardPosition CardPosition)
            {
                string errmsg = "Invalid";
                string err = "";
                short cardposition = Convert.ToInt16(CardPosition);
                try
                {
                    if (!(uniqueLibrary.ReturnSystemMode() == StdSwBoxSystemMode.SCPI))
                    {
                        err = "Switch box must be a 3499 in SCPI mode to use this card.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                    {
                        err = "Slot position " + cardposition + " does not contain a MUX card";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    // The Errors value returned by ReadDevice is discarded; only the reply text
                    // decides the outcome.
                    common.ReadDevice("FUNCTION? " + cardposition, ref errmsg);
                    switch (errmsg)
                    {
                        case "WIRE1":
                            return StdSwBoxMUXMode.OneWireMode;
                        case "WIRE2":
                            return StdSwBoxMUXMode.TwoWireMode;
                        case "BIWIRE2":
                            return StdSwBoxMUXMode.DualTwoWireMode;
                        case "WIRE4":
                            return StdSwBoxMUXMode.FourWireMode;
                        default:
                            err = "Invalid data returned from 3499. " + errmsg + " was returned, expected ";
                            err += " 'WIRE1', 'WIRE2', 'BIWIRE2' or 'WIRE4'.  ";
                            err += "See 3499 manual for more info.";
                            throw new System.Collections.Generic.KeyNotFoundException(common.createLogMessage(err));
                    }
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
                catch (System.Collections.Generic.KeyNotFoundException Ke)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw Ke;
                }
            }
            /// <summary>
            /// Maps the enum to its keyword and writes "FUNCTION n,keyword", so FourWireMode on
            /// slot 3 gives "FUNCTION 3,WIRE4". An unmapped enum value throws KeyNotFoundException
            /// before the try block. That case is therefore not passed to LogDebugInfo, and nothing
            /// is sent, not even the mode query.
            /// </summary>
            public override void SetModuleMode(StdSwBoxCardPosition CardPosition, StdSwBoxMUXMode Mode)
            {
                string err = "";
                string cmd = "";
                short cardposition = Convert.ToInt16(CardPosition);
                switch (Mode)
                {
                    case StdSwBoxMUXMode.DualTwoWireMode:
                        cmd = "BIWIRE2";
                        break;
                    case StdSwBoxMUXMode.FourWireMode:
                        cmd = "WIRE4";
                        break;
                    case StdSwBoxMUXMode.OneWireMode:
                        cmd = "WIRE1";
                        break;
                    case StdSwBoxMUXMode.TwoWireMode:
                        cmd = "WIRE2";
                        break;
                    default:
                        err = "Required optional paramter missing.  Mode will not be set.";
                        throw new System.Collections.Generic.KeyNotFoundException(common.createLogMessage(err));
                }
                try
                {
                    if (!(uniqueLibrary.ReturnSystemMode() == StdSwBoxSystemMode.SCPI))
                    {
                        err = "Switch box must be a 3499 in SCPI mode to use this card.";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    if (!uniqueLibrary.IsCardValid(StdSwBoxCardType.MUX40Ch, CardPosition))
                    {
                        err = "Slot position " + cardposition + " does not contain a MUX card";
                        throw new System.InvalidOperationException(common.createLogMessage(err));
                    }
                    common.WriteDevice("FUNCTION " + cardposition + "," + cmd);
                }
                catch (System.InvalidOperationException IOe)
                {
                    common.LogDebugInfo(LogVerbosityEnum.Critical, common.createLogMessage(err));
                    throw IOe;
                }
            }

            /// <summary>
            /// Pads only 0 to 9 to two digits: 3 gives "03", 10 gives "10", 125 stays "125" and -3
            /// stays "-3". Every caller range-checks Switch before the padded text is put into a
            /// command.
            /// </summary>
            private string AddLeadingZero(int Switch)
            {
                string sw = "";
                if (Switch < 10 & Switch >= 0)
                {
                    sw = "0" + Convert.ToString(Switch);
                }
                else
                {
                    sw = Convert.ToString(Switch);
                }
                return sw;
            }

        }

        /// <summary>
        /// Holds the device queries that every part shares: command mode, identity, card type and
        /// card-type validation. It also holds the enum-to-keyword helpers and the timed Wait.
        /// Nothing is cached, so each call reflects the box's current answer.
        /// </summary>
        public class StdSwBoxUniqueLibrary_xx
        {
            internal IDirectIO DIO;
            internal CommonLibrary_xx common;
            internal BinaryFunctions_xx binaryLibrary;
            public void Initialize(IDirectIO DirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
            {
                DIO = DirectIO;
                common = commonLib;
                binaryLibrary = binaryLib;
            }

            /// <summary>
            /// Sends ID? or *IDN? according to the live mode. In Unrecognized mode no query is
            /// sent.
            /// </summary>
            public string ReturnSystemId
            {
                get
                {
                    Errors errors = 0;
                    string errmsg = "";
                    switch (ReturnSystemMode())
                    {
                        case StdSwBoxSystemMode.HP3488:
                            errors = common.ReadDevice("ID?", ref errmsg);
                            break;
                        case StdSwBoxSystemMode.SCPI:
                            errors = common.ReadDevice("*IDN?", ref errmsg);
                            break;
                        default:
                            break;
                    }
                    return errmsg;
                }
            }

            /// <summary>
            /// Temporarily sets the session timeout to 2000 ms, pauses 0.2 s and sends SYSMODE?. If
            /// that throws for any reason, it pauses 1 s and tries once more; a second failure
            /// propagates to the caller. The finally block puts the caller's timeout back in every
            /// case.
            /// </summary>
            public StdSwBoxSystemMode ReturnSystemMode()
            {
                Errors errors = 0;
                string errmsg = "";
                // The timeout is saved and restored through common.DIO, the session the common
                // library reads and writes through.
                double timetemp = common.DIO.TimeOutmSec;
                try
                {
                    common.DIO.TimeOutmSec = 2000;
                    // Each call sleeps at least 200 ms and beeps. Since IsCardValid and most part
                    // methods call this too, GetMicrowaveCardState, for example, calls it twice
                    // and sleeps at least 400 ms.
                    Wait(0.2f);
                    errors = common.ReadDevice("SYSMODE?", ref errmsg);
                }
                catch
                {
                    // The catch takes every exception type, including a timeout from the first
                    // read.
                    common.DIO.TimeOutmSec = 2000;
                    Wait(1.0f);
                    errors = common.ReadDevice("SYSMODE?", ref errmsg);
                }
                finally
                {
                    common.DIO.TimeOutmSec = timetemp;
                }
                // The comparison is exact, so any extra characters in the reply give Unrecognized.
                // That value sends most later commands down the non-SCPI else branches.
                switch (errmsg)
                {
                    case "SCPI": return StdSwBoxSystemMode.SCPI;
                    case "HP3488A": return StdSwBoxSystemMode.HP3488;
                    default: return StdSwBoxSystemMode.Unrecognized;
                }
            }

            /// <summary>
            /// Sends "CTYPE n" in non-SCPI mode or ":SYST:CTYPE? n" in any other mode, where n is
            /// the slot's underlying value, and returns the reply unparsed.
            /// </summary>
            public string ReturnCardType(StdSwBoxCardPosition Position)
            {
                Errors errors = 0;
                string errmsg = "";
                StdSwBoxSystemMode mode = ReturnSystemMode();
                if (mode == StdSwBoxSystemMode.HP3488)
                {
                    errors = common.ReadDevice("CTYPE " + Convert.ToInt16(Position), ref errmsg);
                }
                else
                {
                    errors = common.ReadDevice(":SYST:CTYPE? " + Convert.ToInt16(Position), ref errmsg);
                }
                return errmsg;
            }

            /// <summary>
            /// Looks up the marker text for the requested card type and reports whether the slot's
            /// card type reply contains it anywhere. String.IndexOf(string) is case-sensitive and
            /// uses the current culture's comparison. For example, a reply containing 40CH MUX
            /// passes for MUX40Ch and fails for every other listed type.
            /// </summary>
            public bool IsCardValid(StdSwBoxCardType CardType, StdSwBoxCardPosition CardPosition)
            {
                string cardtype = ReturnCardType(CardPosition);
                string comp = "";
                int returned = 0;
                switch (CardType)
                {
                    case StdSwBoxCardType.VHF:
                        comp = "VHF";
                        break;
                    case StdSwBoxCardType.BreadBoard:
                        comp = "44475";
                        break;
                    case StdSwBoxCardType.Microwave:
                        comp = "GP RELAY";
                        break;
                    case StdSwBoxCardType.Matrix4x4:
                        comp = "44473";
                        break;
                    case StdSwBoxCardType.Matrix4x8:
                        comp = "4X8 MATRIX";
                        break;
                    case StdSwBoxCardType.MUX40Ch:
                        comp = "40CH MUX";
                        break;
                    default:
                        break;
                }
                returned = cardtype.IndexOf(comp);
                if (returned < 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            /// <summary>
            /// Converts the enum to the keyword CLOSE or OPEN and sends nothing. Any other value
            /// yields an empty keyword.
            /// </summary>
            public string SetOpenClose(StdSwBoxOpenClose OpenClose)
            {
                string Text = "";
                switch (OpenClose)
                {
                    case StdSwBoxOpenClose.Close: Text = "CLOSE"; break;
                    case StdSwBoxOpenClose.Open: Text = "OPEN"; break;
                    default: break;
                }
                return Text;
            }

            /// <summary>
            /// Converts the mode enum to the keyword that FUNCTION? returns, and sends nothing. The
            /// 40-channel getters and setters use it to compare GetModuleMode's result with a
            /// literal.
            /// </summary>
            public string ReadMUXMode(StdSwBoxMUXMode MUXMode)
            {
                string Text = "";
                switch (MUXMode)
                {
                    case StdSwBoxMUXMode.DualTwoWireMode: Text = "BIWIRE2"; break;
                    case StdSwBoxMUXMode.FourWireMode: Text = "WIRE4"; break;
                    case StdSwBoxMUXMode.OneWireMode: Text = "WIRE1"; break;
                    case StdSwBoxMUXMode.TwoWireMode: Text = "WIRE2"; break;
                    default:
                        break;
                }
                return Text;
            }

            /// <summary>
            /// Converts seconds to whole milliseconds by truncation, so 0.2 gives 200 and 7.0 gives
            /// 7000. It blocks the calling thread for that long and then sounds Console.Beep.
            /// </summary>
            public void Wait(float WaitTime)
            {
                int time = (int)(WaitTime * 1000);
                System.Threading.Thread.Sleep(time);
                Console.Beep();
            }

        }
        #endregion
    }
}
