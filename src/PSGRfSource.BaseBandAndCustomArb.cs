/*
 * Reads and writes a signal generator's I/Q adjustments, phase polarity, burst envelope state, I/Q
 * calibration and custom digital modulation settings by sending text commands through a shared
 * command library. Each getter sends a query ending in '?'. It then either parses the reply as an
 * invariant-culture number, sometimes rescaling it, or matches the reply against fixed mnemonic
 * strings to pick an enum value. Each setter formats its value with the invariant culture, appends
 * a unit suffix or mnemonic, and writes the command. The custom modulation class gets its command
 * library only through Initialize, so Initialize must run before any of that class's properties
 * are used.
 */
namespace Agilent.Etms.Drivers
{
    using System;
    using Agilent.Etms.Drivers.Interfaces;
    using Agilent.Etms.MeasurementDrivers.Interfaces;
    using Agilent.Apa.MfgTools.MfgUtils;   
    using System.Globalization;

    public partial class PSGRfSource : StandAloneVisaInstrumentBase, IPSGRfSource
    {
        /// <summary>
        /// Baseband I/Q Adjustment Class
        /// </summary> 
        public partial class PsgRfSrcBaseBand_xx : PsgRfSrcBaseBand
        {
            internal Int32 totalBits = 15;

            /// <summary>
            /// Get or Set Q Origin Offset
            /// </summary>
            public override Double QOffsetAdjustmentPercent
            {
                // ReadDevice fills outValue by reference and returns a status. Only a zero status
                // leads to parsing, and the reply is returned as it is, in percent. A reply of 1.5
                // gives 1.5.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query the current programmed origin offset for the internally generated Quadrature-phase signal in %."));
                    
                    status = common.ReadDevice(":DM:IQAD:QOFF?", ref outValue);
                    // When the status is nonzero the reply is not parsed. The status code itself
                    // is converted to a Double and returned, so the number the caller gets is then
                    // the error code rather than a reading.
                    if (status == 0)
                    {
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture);
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // The percent sign goes straight after the number with no space, so setting
                    // 2.5 writes ':DM:IQAD:QOFF 2.5%'.
                    String inValue = "%";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set the origin offset for the internally generated Quadrature-phase signal in %."));
                    // The invariant culture keeps a dot decimal separator in the command. Under a
                    // comma-decimal thread culture a plain ToString would write 2.5 as 2,5.
                    errors = common.WriteDevice(":DM:IQAD:QOFF " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set Gain Balance
            /// </summary>
            public override Double IQGainBalanceAdjustmentDB
            {
                // Follows the same query, status test and invariant parse as the Q offset getter.
                // The reply is returned unscaled in dB, and a failed read returns the status code.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query I/Q Gain Balance in dB."));
                    
                    status = common.ReadDevice(":DM:IQAD:GAIN?", ref outValue);
                    if (status == 0)
                    {
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture);
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // Setting -0.3 writes ':DM:IQAD:GAIN -0.3DB'.
                    String inValue = "DB";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set I/Q Gain Balance in DB."));
                    errors = common.WriteDevice(":DM:IQAD:GAIN " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set Quadrature Angle Adjustment 
            /// </summary>
            public override Double QuadratureAngleAdjustmentDeg
            {
                // Follows the same path as the other unscaled getters. The reply is returned as
                // degrees, and a nonzero read status is returned in its place.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query Quadrature Angle Adjustment in deg."));
                    
                    status = common.ReadDevice(":DM:IQAD:QSKEW?", ref outValue);
                    if (status == 0)
                    {
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture);
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // The DEG suffix is appended directly, so setting 1.25 writes ':DM:IQAD:QSKEW
                    // 1.25DEG'.
                    String inValue = "DEG";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set Quadrature Angle Adjustment in Deg."));
                    errors = common.WriteDevice(":DM:IQAD:QSKEW " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set IQ Skew in psec
            /// </summary>
            public override Double IQSkewAdjustmentPSec
            {
                // Only a zero read status leads to the parse and rescale below. Otherwise the
                // status code comes back as the value.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query IQ Skew in psec."));
                    
                    status = common.ReadDevice(":DM:IQAD:SKEW?", ref outValue);
                    if (status == 0)
                    {
                        // The reply in seconds is multiplied by 1e12 to give picoseconds, the
                        // setter's PSEC units. A reply of 2E-12 gives 2.0.
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture) * 1e12;
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // This side applies no scaling. The value is already in picoseconds and is
                    // sent with a PSEC suffix, so setting 2 writes ':DM:IQAD:SKEW 2PSEC'.
                    String inValue = "PSEC";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set IQ Skew Rate in psec."));
                    errors = common.WriteDevice(":DM:IQAD:SKEW " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }
            
            /// <summary>
            /// Get or Set IQ Delay in psec
            /// </summary>
            public override Double IqDelayAdjustmentPSec
            {
                // Follows the same status test as the other getters, with the picosecond scaling
                // described inside.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query IQ Delay in psec."));
                    
                    status = common.ReadDevice(":DM:IQAD:DELAY?", ref outValue);
                    if (status == 0)
                    {
                        // Same 1e12 scaling as the skew getter. A reply of 5E-13 comes back as 0.5.
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture) * 1e12;
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // Setting 0.5 writes ':DM:IQAD:DELAY 0.5PSEC'. The getter's factor of 1e12 is
                    // not mirrored here.
                    String inValue = "PSEC";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set IQ delay in psec."));
                    errors = common.WriteDevice(":DM:IQAD:DELAY " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set offset voltage applied to Ext I input connector in mV
            /// </summary>
            public override Double ExtIOffsetAdjustmentMVolt
            {
                // Follows the same query and status test as the other numeric getters, with a
                // rescale to millivolts after parsing.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query the offset voltage applied to the Ext I Input in mV."));
                    
                    status = common.ReadDevice(":DM:IQAD:EXT:IOFFSET?", ref outValue);
                    if (status == 0)
                    {
                        // The factor of 1000 puts the reading in the same millivolt units the
                        // setter sends. A reply of 0.004 returns 4.
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture) * 1000;
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // The MV suffix tells the instrument the number is in millivolts, so setting 4
                    // writes ':DM:IQAD:EXT:IOFFSET 4MV'.
                    String inValue = "MV";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set voltage to be applied to Ext I Input in mV."));
                    errors = common.WriteDevice(":DM:IQAD:EXT:IOFFSET " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set offset voltage applied to Ext Q input connector in mV
            /// </summary>
            public override Double ExtQOffsetAdjustmentMVolt
            {
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query the offset voltage applied to the Ext Q Input in mV."));
                    
                    status = common.ReadDevice(":DM:IQAD:EXT:QOFFSET?", ref outValue);
                    if (status == 0)
                    {
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture) * 1000;
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // Setting 3 writes ':DM:IQAD:EXT:QOFFSET 3MV'.
                    String inValue = "MV";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set voltage to be applied to Ext Q Input in mV."));
                    errors = common.WriteDevice(":DM:IQAD:EXT:QOFFSET " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set quadrature angle adjustment for the Quadrature input signal from an external source.
            /// </summary>
            public override Double ExtInputQuadratureAngleAdjust
            {
                // Returns the reply unscaled. A nonzero read status is returned in place of a
                // reading.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query Ext Input Quadrature Angle Adjustment."));
                    
                    status = common.ReadDevice(":DM:IQAD:EXT:QSKEW?", ref outValue);
                    if (status == 0)
                    {
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture);
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // No unit suffix is appended, so the number is sent bare. Setting 1.2 writes
                    // ':DM:IQAD:EXT:QSKEW 1.2'.
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set Ext Quadrature Angle Adjustment (no units)."));
                    errors = common.WriteDevice(":DM:IQAD:EXT:QSKEW " + value.ToString(CultureInfo.InvariantCulture));
                }
            }

            /// <summary>
            /// Get or Set range selected for Common mode I/Q offsets
            /// </summary>
            public override PsgRfSrcIqOffsetRange CommonModeIQOffsetRange
            {
                get
                {
                    Errors statusOut = 0;
                    String outValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Get selected range for Common Modde I/Q Offset."));

                    // The read status is stored but not tested. If the read fails, outValue stays
                    // empty and falls to the default branch below.
                    statusOut = common.ReadDevice(":DM:IQAD:EXT:CMRANGE?", ref outValue);
                    // Matching is exact and case-sensitive against the short mnemonics COAR and
                    // FINE. Any other reply, including an empty one, is reported as COAR.
                    switch (outValue)
                    {
                        case "COAR":
                            return PsgRfSrcIqOffsetRange.COAR;
                        case "FINE":
                            return PsgRfSrcIqOffsetRange.FINE;
                        default:
                            return PsgRfSrcIqOffsetRange.COAR;
                    }
                }
                set
                {
                    Errors errors = 0;
                    // inValue starts as COAR, so an enum value that is neither COAR nor FINE still
                    // sends COAR.
                    String inValue = "COAR";
                    switch (value)
                    {
                        case PsgRfSrcIqOffsetRange.COAR:
                            inValue = "COAR";
                            break;
                        case PsgRfSrcIqOffsetRange.FINE:
                            inValue = "FINE";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set the range of the Common Mode I/Q Offset"));
                    errors = common.WriteDevice(":DM:IQAD:EXT:CMRANGE " + inValue);
                }
            }

            /// <summary>
            /// Get or Set Common mode offset (net DC) voltages applied to I and Q external connecter
            /// </summary>
            public override Double CommonModeIQOffsetVolts
            {
                // Takes the same path as the other numeric getters. A nonzero read status is
                // returned as the value.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query Commn mode voltage applied to I and Q connectors."));
                    
                    status = common.ReadDevice(":DM:IQAD:EXT:COFF?", ref outValue);
                    if (status == 0)
                    {
                        // Unlike the millivolt offset getters, this reply is returned unscaled,
                        // which matches the V suffix the setter appends.
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture);
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // Setting 0.25 writes ':DM:IQAD:EXT:COFF 0.25V'.
                    String inValue = "V";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set the Common mode offset voltage to be applied to the I and Q output connectors."));
                    errors = common.WriteDevice(":DM:IQAD:EXT:COFF " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set Differential mode I-Ibar offset voltage applied to I/Q external connecters
            /// </summary>
            public override Double DifferentialModeIOffsetMVolt
            {
                // Only a zero read status reaches the parse and the millivolt rescale.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query the differential mode Offset voltage being applied to the I and I-bar output connectors."));
                    
                    status = common.ReadDevice(":DM:IQAD:EXT:DIOFFSET?", ref outValue);
                    if (status == 0)
                    {
                        // Multiplies by 1000 to give mV, as the external I/Q offset getters do. A
                        // reply of 0.005 comes back as 5.
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture) * 1000;
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // Setting 5 writes ':DM:IQAD:EXT:DIOFFSET 5MV'.
                    String inValue = "MV";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set differential offset voltage to be applied to I and I-bar connectors."));
                    errors = common.WriteDevice(":DM:IQAD:EXT:DIOFFSET " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set Differential mode Q-Qbar offset voltage applied to I/Q external connecters
            /// </summary>
            public override Double DifferentialModeQOffsetMVolt
            {
                // Mirrors the I-Ibar getter, querying the Q-Qbar node.
                get
                {
                    String outValue = "";
                    Errors status = 0;
                    Double theValue = 0;

                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query the differential mode Offset voltage being applied to the Q and Q-bar output connectors."));
                    
                    status = common.ReadDevice(":DM:IQAD:EXT:DQOFFSET?", ref outValue);
                    if (status == 0)
                    {
                        // Same factor of 1000 as the I-Ibar getter, so a reply of 0.002 comes back
                        // as 2.
                        theValue = Convert.ToDouble(outValue, CultureInfo.InvariantCulture) * 1000;
                        return theValue;
                    }
                    else
                        return Convert.ToDouble(status);
                }
                set
                {
                    Errors errors = 0;
                    // Setting 2 writes ':DM:IQAD:EXT:DQOFFSET 2MV'.
                    String inValue = "MV";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set differential offset voltage to be applied to Q and Q-bar connectors."));
                    errors = common.WriteDevice(":DM:IQAD:EXT:DQOFFSET " + value.ToString(CultureInfo.InvariantCulture) + inValue);
                }
            }

            /// <summary>
            /// Get or Set Phase Polarity between I and Q
            /// </summary>
            public override PsgRfSrcPhasePolarity InternalPhasePolarity
            {
                get
                {
                    // The read status is kept but not tested, so a failed read leaves outValue
                    // empty.
                    Errors statusOut = 0;
                    String outValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Get current internal phase polarity setting between I and Q."));

                    statusOut = common.ReadDevice(":DM:POL?", ref outValue);
                    // Only an exact reply of INV yields INV. Every other reply falls through to
                    // NORM, including an empty one.
                    switch (outValue)
                    {
                        case "NORM ":
                            return PsgRfSrcPhasePolarity.NORM;

                        case "INV":
                            return PsgRfSrcPhasePolarity.INV;

                        default:
                            return PsgRfSrcPhasePolarity.NORM;
                    }
                }

                set
                {
                    Errors errors = 0;
                    // PPolarity starts as NORM, so an enum value outside NORM and INV writes
                    // ':DM:POL NORM'.
                    String PPolarity = "NORM";
                    switch (value)
                    {
                        case PsgRfSrcPhasePolarity.NORM:
                            PPolarity = "NORM";
                            break;

                        case PsgRfSrcPhasePolarity.INV:
                            PPolarity = "INV";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set selected internal phase polarity between I and Q."));
                    errors = common.WriteDevice(":DM:POL " + PPolarity);
                }
            }

            
            /// <summary>
            /// Get or Set Burst Envelope Modulator state
            /// </summary>
            public override PsgRfSrcOnOff BurstEnvelopeState
            {
                get
                {
                    // As with the other enum getters, the status is not tested and an empty reply
                    // goes to the default branch.
                    Errors statusOut = 0;
                    String outValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Get status of the Burst Envelope modulator"));

                    statusOut = common.ReadDevice(":BURS:STAT?", ref outValue);
                    // A reply of 0 maps to OFF. Any other reply is read as ON, including 1, an
                    // empty string or an unexpected word.
                    switch (outValue)
                    {
                        case "1":
                            return PsgRfSrcOnOff.ON;

                        case "0":
                            return PsgRfSrcOnOff.OFF;

                        default:
                            return PsgRfSrcOnOff.ON;
                    }
                }

                set
                {
                    Errors errors = 0;
                    // The string starts as OFF, so an enum value other than ON or OFF turns the
                    // modulator off.
                    String PsgRfSrcBBState = "OFF";

                    switch (value)
                    {
                        case PsgRfSrcOnOff.ON:
                            PsgRfSrcBBState = "ON";
                            break;

                        case PsgRfSrcOnOff.OFF:
                            PsgRfSrcBBState = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set selected state of the Burst Envelope Modulator."));
                    errors = common.WriteDevice(":BURS:STAT " + PsgRfSrcBBState);
                }
            }

            /// <summary>
            /// function to initiate isq calibration
            /// </summary>
            public override PsgRfSrcIqCalType ExecuteIQCal
            {
                // The property is write-only, and the chosen type becomes the last node of the
                // command, so DC writes ':CAL:IQ:DC'. A value outside the three listed keeps the
                // initial FULL.
                set
                {
                    Errors errors = 0;
                    String CalType = "FULL";
                    switch (value)
                    {
                        case PsgRfSrcIqCalType.DC:
                            CalType = "DC";
                            break;

                        case PsgRfSrcIqCalType.USER:
                            CalType = "USER";
                            break;

                        case PsgRfSrcIqCalType.FULL:
                            CalType = "FULL";
                            break;
                    }

                    // ConfigureUserIQCalibration sends the same ':CAL:IQ:USER' command after
                    // writing START and STOP. Setting USER here sends it without writing either
                    // frequency.
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Initiate I/Q calibration is selected frequency mode"));
                    errors = common.WriteDevice(":CAL:IQ:" + CalType);
                }
            }
            /// <summary>
            /// Function to configure the user configurable frequency range for i/q calibration
            /// </summary>
            public override Int32 ConfigureUserIQCalibration(Double StartFreqMHz, Double EndFreqMHz)
            {
                // Each of the three writes keeps its own status, so one failure is recorded
                // without stopping the remaining writes.
                Errors status1 = 0, status2 = 0, status3 = 0;
                Int32 theErrorValueOut = 0;
                Int32 status1Err = 0, status2Err = 0, status3Err = 0;

                common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set IQ Cal starting frequency"));
                // Frequencies are sent in MHz with an MHZ suffix. A start of 100.5 writes
                // ':CAL:IQ:START 100.5MHZ'.
                status1 = common.WriteDevice(":CAL:IQ:START " + StartFreqMHz.ToString(CultureInfo.InvariantCulture) + "MHZ");

                common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set IQ Cal ending frequency"));
                // The stop frequency is written with the same invariant formatting and MHZ suffix.
                status2 = common.WriteDevice(":CAL:IQ:STOP " + EndFreqMHz.ToString(CultureInfo.InvariantCulture) + "MHZ");

                common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Initiate User configured IQ Calibration"));
                // START and STOP are written before USER is sent. USER is still sent when either
                // of those writes returned a nonzero status.
                status3 = common.WriteDevice(":CAL:IQ:USER ");

                //***************Error bit assignment ****************************/
                if (status1 != 0)
                    status1Err = 1;
                // Each nonzero status becomes a flag of 1, whatever its actual error code, so the
                // result records only which writes failed.
                if (status2 != 0)
                    status2Err = 1;
                if (status3 != 0)
                    status3Err = 1;

                // Packs the flags into bits: bit 0 for START, bit 1 for STOP, bit 2 for USER. If
                // only STOP fails the result is 2, and if START and USER fail it is 1 + 4 = 5. A
                // result of 0 means all three writes returned a zero status. Math.Pow works in
                // doubles, and Convert.ToInt32 turns the exact sum, between 0 and 7, back into an
                // integer.
                theErrorValueOut = Convert.ToInt32((status3Err * (Math.Pow(2, 2))) + (status2Err * (Math.Pow(2, 1)))
                    + (status1Err * (Math.Pow(2, 0))));
                return theErrorValueOut;
            }            
        }
        /// <summary>
        /// Custom Digital Modulation Class
        /// </summary> 
        public partial class PsgRfSrcCustomArb_xx : PsgRfSrcCustomArb
        {
            /// <summary>
            /// Set by Initialize to the hosting source object.
            /// </summary>
            internal IPSGRfSource BaseClass;

            #region Initialize Methods

            /// <summary>
            /// Must run before any property of this class is used. Until it does, common is null
            /// and every getter and setter throws a NullReferenceException at its first
            /// LogDebugInfo call. Calling it again replaces all three references.
            /// </summary>
            public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            #endregion

            /// <summary>
            /// The new modifier hides an inherited member of the same name. Code in this class
            /// therefore uses the library passed to Initialize.
            /// </summary>
            private new CommonLibrary_xx common;
            internal IDirectIO DIO;

            /// <summary>
            /// Get or Set Modulation state at RF output
            /// </summary>
            public override PsgRfSrcOnOff ModulationOnOff
            {
                get
                {
                    // The read status is not tested, so a failed read leaves outValue empty and
                    // takes the ON branch.
                    Errors statusOut = 0;
                    String outValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query status of Modulation at RF output"));

                    statusOut = common.ReadDevice(":OUTP:MOD:STATE?", ref outValue);
                    // Any reply containing the character 0 counts as OFF and anything else as ON.
                    // So '0' gives OFF, '1' gives ON, and an empty reply gives ON.
                    if (outValue.Contains("0"))
                    {
                        return PsgRfSrcOnOff.OFF;
                    }
                    else
                    {
                        return PsgRfSrcOnOff.ON;
                    }
                }

                set
                {
                    Errors errors = 0;
                    // outputState starts as ON, so an enum value other than ON or OFF turns
                    // modulation on.
                    String outputState = "ON";
                    switch (value)
                    {
                        case PsgRfSrcOnOff.ON:
                            outputState = "ON";
                            break;

                        case PsgRfSrcOnOff.OFF:
                            outputState = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set modulation state of RF Output"));
                    errors = common.WriteDevice(":OUTP:MOD:STATE " + outputState);
                }
            }

            /// <summary>
            /// Get or Set RF Output state
            /// </summary>
            public override PsgRfSrcOnOff RFOnOff
            {
                get
                {
                    Errors statusOut = 0;
                    String outValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query status of RF output"));

                    // This query has no leading colon, unlike the setter's command. The reply goes
                    // through the same Contains("0") test as ModulationOnOff.
                    statusOut = common.ReadDevice("OUTP:STAT?", ref outValue);
                    // A reply of 0 gives OFF. An empty reply left by a failed read gives ON.
                    if (outValue.Contains("0"))
                    {
                        return PsgRfSrcOnOff.OFF;
                    }
                    else
                    {
                        return PsgRfSrcOnOff.ON;
                    }
                }

                set
                {
                    Errors errors = 0;
                    // outputState starts as ON, so an enum value other than ON or OFF turns the RF
                    // output on.
                    String outputState = "ON";
                    switch (value)
                    {
                        case PsgRfSrcOnOff.ON:
                            outputState = "ON";
                            break;

                        case PsgRfSrcOnOff.OFF:
                            outputState = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set state of RF Output"));
                    // Writes the short form, either ':OUTP ON' or ':OUTP OFF'.
                    errors = common.WriteDevice(":OUTP " + outputState);
                }
            }

            /// <summary>
            /// Get or Set Digital modulation state
            /// </summary>
            public override PsgRfSrcOnOff DigModulationOnOff
            {
                get
                {
                    Errors statusOut = 0;
                    String outValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query status of Digital Modulation"));

                    // Uses the same rule as the other on/off getters here: a reply containing 0 is
                    // OFF, and anything else, including an empty reply, is ON.
                    statusOut = common.ReadDevice(":RAD:DMOD:ARB?", ref outValue);
                    if (outValue.Contains("0"))
                    {
                        return PsgRfSrcOnOff.OFF;
                    }
                    else
                    {
                        return PsgRfSrcOnOff.ON;
                    }
                }

                set
                {
                    Errors errors = 0;
                    // An enum value other than ON or OFF keeps the initial ON.
                    String digModulationOnOffState = "ON";
                    switch (value)
                    {
                        case PsgRfSrcOnOff.ON:
                            digModulationOnOffState = "ON";
                            break;

                        case PsgRfSrcOnOff.OFF:
                            digModulationOnOffState = "OFF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set digital modulation state"));
                    errors = common.WriteDevice(":RAD:DMOD:ARB " + digModulationOnOffState);
                }
            }

            /// <summary>
            /// Get or set Custom digital modulation format for signal source 
            /// </summary>
            public override PsgRfSrcCustDigMid CustomDigModState
            {
                get
                {
                    Errors statusOut = 0;
                    String outValue = "";
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Query source for current state of digital modulation"));

                    // The read status is not tested, so an empty reply after a failed read reaches
                    // the default branch below.
                    statusOut = common.ReadDevice(":RAD:DMOD:ARB:SETUP?", ref outValue);

                    // The reply is matched exactly against the same short mnemonics the setter
                    // writes, so a format that is set and then read back maps to itself. Any
                    // unlisted or empty reply returns Default.
                    switch (outValue)
                    {
                        case "DEF":
                            return PsgRfSrcCustDigMid.Default;

                        case "AC4F":
                            return PsgRfSrcCustDigMid.AC4FSK;

                        case "ACQP":
                            return PsgRfSrcCustDigMid.ACQPSK;

                        case "BLUE":
                            return PsgRfSrcCustDigMid.Bluetooth;

                        case "CDPD":
                            return PsgRfSrcCustDigMid.CDPD;

                        case "DECT":
                            return PsgRfSrcCustDigMid.DECT;

                        case "EDGE":
                            return PsgRfSrcCustDigMid.EDGE;

                        case "GSM":
                            return PsgRfSrcCustDigMid.GSM;

                        case "NADC":
                            return PsgRfSrcCustDigMid.NADC;

                        case "PDC":
                            return PsgRfSrcCustDigMid.PDC;

                        case "PHS":
                            return PsgRfSrcCustDigMid.PHS;

                        case "PWT":
                            return PsgRfSrcCustDigMid.PWT;

                        case "TETR":
                            return PsgRfSrcCustDigMid.Tetra;

                        default:
                            return PsgRfSrcCustDigMid.Default;
                    }
                }
                set
                {
                    Errors errors = 0;
                    // Each enum value is turned into the mnemonic that the getter maps back to the
                    // same value.
                    String userDigModulation = "DEF";
                    switch (value)
                    {
                        case PsgRfSrcCustDigMid.AC4FSK:
                            userDigModulation = "AC4F";
                            break;

                        case PsgRfSrcCustDigMid.ACQPSK:
                            userDigModulation = "ACQP";
                            break;

                        case PsgRfSrcCustDigMid.Bluetooth:
                            userDigModulation = "BLUE";
                            break;

                        case PsgRfSrcCustDigMid.CDPD:
                            userDigModulation = "CDPD";
                            break;

                        case PsgRfSrcCustDigMid.DECT:
                            userDigModulation = "DECT";
                            break;

                        case PsgRfSrcCustDigMid.EDGE:
                            userDigModulation = "EDGE";
                            break;

                        case PsgRfSrcCustDigMid.GSM:
                            userDigModulation = "GSM";
                            break;

                        case PsgRfSrcCustDigMid.NADC:
                            userDigModulation = "NADC";
                            break;

                        case PsgRfSrcCustDigMid.PDC:
                            userDigModulation = "PDC";
                            break;

                        case PsgRfSrcCustDigMid.PHS:
                            userDigModulation = "PHS";
                            break;

                        case PsgRfSrcCustDigMid.PWT:
                            userDigModulation = "PWT";
                            break;

                        case PsgRfSrcCustDigMid.Tetra:
                            userDigModulation = "TETR";
                            break;

                        // This branch covers Default itself and any value not listed above, and
                        // both send DEF.
                        default:
                            userDigModulation = "DEF";
                            break;
                    }
                    common.LogDebugInfo(LogVerbosityEnum.MethodInterface, common.createLogMessage("Set desired digital modulation format for source."));
                    // Setting GSM writes ':RAD:DMOD:ARB:SETUP GSM'.
                    errors = common.WriteDevice(":RAD:DMOD:ARB:SETUP " + userDigModulation);
                }
            }
        }
    }
}
