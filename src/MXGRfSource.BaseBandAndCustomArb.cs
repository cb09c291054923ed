/*
 * Exposes baseband I/Q adjustments, burst envelope, I/Q calibration and custom ARB output settings
 * of a signal generator as properties, each translating one value into a SCPI-style command
 * string. Every getter sends a query through common.ReadDevice and maps the text reply back to a
 * number or enum, and every setter builds a command from the value plus a unit suffix and sends it
 * through common.WriteDevice. The only state the classes hold is the shared helper, which
 * MxgRfSrcCustomArb_xx receives in Initialize and which must be set before any of its properties
 * run. No property caches a value; each access is one round trip to the instrument.
 */
namespace Agilent.Etms.Drivers
{
	using System;
	using Agilent.Etms.Drivers.Interfaces;
	using Agilent.Apa.MfgTools.MfgUtils;
	using System.Globalization;

	public partial class MXGRfSource : StandAloneVisaInstrumentBase, IMXGRfSource
	{
		public partial class MxgRfSrcBaseBand_xx : MxgRfSrcBaseBand
		{
			internal int totalBits = 15;
						
            /// <summary>
            /// Origin offset of the internally generated Q signal in percent; read and write use
            /// the same ":DM:IQAD:QOFF" header with and without the trailing "?".
            /// </summary>
            public override double QOffsetAdjustmentPercent
			{
				get
				{
					// The reply starts empty and is filled by ReadDevice through the ref argument;
					// it is parsed only when the read reports no_error.
					string queryValue = "";
					Errors returnVal = Errors.no_error;
					double val=0;
	                common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query the current programmed origin offset for the internally generated Quadrature-phase signal in %."));
					// ReadDevice returns an Errors code rather than throwing, so success is judged
					// by comparing with Errors.no_error.
					returnVal = common.ReadDevice(":DM:IQAD:QOFF?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						// Invariant culture makes the parse expect "." as the decimal separator
						// whatever the machine's regional settings are, so a reply of "1.5" gives
						// 1.5 and not 15.
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture);
						return (val);
					}
					else
					{ 
						// On a failed read the numeric value of the Errors code, converted to
						// double, is returned in place of a reading; every double getter below
						// follows this same pattern.
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "%";
                    common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set the origin offset for the internally generated Quadrature-phase signal in %."));
					// The unit suffix is appended with no space. For example, 1.5 becomes "1.5%".
					returnval = common.WriteDevice(":DM:IQAD:QOFF " + value.ToString(CultureInfo.InvariantCulture) + psstring);

				}
			}

			/// <summary>
			/// I/Q gain balance in dB; the reply is used unscaled and the setter appends "DB", so
			/// writing 0.25 sends ":DM:IQAD:GAIN 0.25DB".
			/// </summary>
			public override double IQGainBalanceAdjustmentDB
			{
				get
				{
					string queryValue = "" ;
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query I/Q Gain Balance in dB."));
					returnVal = common.ReadDevice(":DM:IQAD:GAIN?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture);
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "DB";
                    common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set I/Q Gain Balance in DB."));
					// Invariant culture on ToString keeps "." in the number sent, matching the
					// parsing side of the getter.
					returnval = common.WriteDevice(":DM:IQAD:GAIN " + value.ToString(CultureInfo.InvariantCulture) + psstring);

				}
			}

			/// <summary>
			/// Quadrature angle (skew) of the internal I/Q in degrees; the reply is unscaled and
			/// the setter appends "DEG".
			/// </summary>
			public override double QuadratureAngleAdjustmentDeg
			{
				get
				{
					string queryValue = "";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query Quadrature Angle Adjustment in deg."));
					returnVal = common.ReadDevice(":DM:IQAD:QSKEW?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture);
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "DEG";
                    common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set Quadrature Angle Adjustment in Deg."));
					// For example, 2.5 becomes ":DM:IQAD:QSKEW 2.5DEG".
					returnval = common.WriteDevice(":DM:IQAD:QSKEW " + value.ToString(CultureInfo.InvariantCulture) + psstring);

				}
			}

			
			/// <summary>
			/// I/Q skew in picoseconds; the getter rescales the reply while the setter sends the
			/// value as given with a "PSEC" suffix.
			/// </summary>
			public override double IQSkewAdjustmentPSec
			{
				get
				{
					string queryValue = "";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query IQ Skew in psec."));
					returnVal = common.ReadDevice(":DM:IQAD:SKEW?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						// The reply is scaled by 1E12 before it is returned. A reply of 1.5E-12
						// gives 1.5.
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture)*1E12;
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "PSEC";
                    common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set IQ Skew Rate in psec."));
					// No scaling on write: a value of 1.5 is sent as "1.5PSEC", so callers pass
					// picoseconds both ways.
					returnval = common.WriteDevice(":DM:IQAD:SKEW " + value.ToString(CultureInfo.InvariantCulture) + psstring);

				}
			}

			
			/// <summary>
			/// I/Q delay in picoseconds, built the same way as the skew property but on the
			/// ":DM:IQAD:DELAY" header.
			/// </summary>
			public override double IqDelayAdjustmentPSec
			{
				get
				{
					string queryValue = "";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query IQ Delay in psec."));
					returnVal = common.ReadDevice(":DM:IQAD:DELAY?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						// The reply is scaled by 1E12 in the same way as the skew getter. A reply
						// of 2E-12 gives 2.
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture)*1E12;
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "PSEC";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set IQ delay in psec."));
					// A value of 2 is sent as ":DM:IQAD:DELAY 2PSEC".
					returnval = common.WriteDevice(":DM:IQAD:DELAY " + value.ToString(CultureInfo.InvariantCulture) + psstring);
				}
			}

			public override double ExtIOffsetAdjustmentMVolt
			{
				get
				{
					string queryValue ="";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query the offset voltage applied to the Ext I Input in mV."));
					returnVal = common.ReadDevice(":DM:IQAD:EXT:IOFFSET?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						// The reply is multiplied by 1000, so a reply of 0.005 gives 5, which
						// lines up with the millivolt value the setter sends.
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture)*1000;
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "MV";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set voltage to be applied to Ext I Input in mV."));
					returnval = common.WriteDevice(":DM:IQAD:EXT:IOFFSET " + value.ToString(CultureInfo.InvariantCulture) + psstring);
				}
			}

			public override double ExtQOffsetAdjustmentMVolt
			{
				get
				{
					string queryValue="";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query the offset voltage applied to the Ext Q Input in mV."));
					returnVal = common.ReadDevice(":DM:IQAD:EXT:QOFFSET?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture)*1000;
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "MV";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set voltage to be applied to Ext Q Input in mV."));
					returnval = common.WriteDevice(":DM:IQAD:EXT:QOFFSET " + value.ToString(CultureInfo.InvariantCulture) + psstring);
				}
			}

			/// <summary>
			/// External-input quadrature angle; unlike the internal angle, no unit is appended on
			/// write and no scaling is applied on read.
			/// </summary>
			public override double ExtInputQuadratureAngleAdjust
			{
				get
				{
					string queryValue="";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query Ext Input Quadrature Angle Adjustment."));
					returnVal = common.ReadDevice(":DM:IQAD:EXT:QSKEW?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture);
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set Ext Quadrature Angle Adjustment (no units)."));
					// Only the number is sent, for example ":DM:IQAD:EXT:QSKEW 1.5", so the
					// instrument's default unit applies.
					returnval = common.WriteDevice(":DM:IQAD:EXT:QSKEW " + value.ToString(CultureInfo.InvariantCulture));
				}
			}

			/// <summary>
			/// Range of the common-mode I/Q offset, mapped between enum values and the reply words
			/// "COAR" and "FINE".
			/// </summary>
			public override MxgRfSrcIqOffsetRange CommonModeIQOffsetRange
			{
				get
				{
					Errors returnVal=Errors.no_error;
					string queryValue="";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Get selected range for Common Modde I/Q Offset."));
					returnVal = common.ReadDevice(":DM:IQAD:EXT:CMRANGE?", ref queryValue);
					// The read status is not checked here; the match is on the exact reply text,
					// and any reply other than "COAR" or "FINE", including an empty one, yields
					// Coarse.
					switch (queryValue)
					{
						case "COAR": 
							return MxgRfSrcIqOffsetRange.Coarse;
						case "FINE": 
							return MxgRfSrcIqOffsetRange.Fine;
                        default:
                            return MxgRfSrcIqOffsetRange.Coarse;
					}
				}
				set
				{
					Errors returnval=Errors.no_error;
					// The command starts as "COAR", so Coarse and any value outside the two listed
					// cases both send the coarse range.
					string readstring = "COAR";
					switch (value)
					{
						case MxgRfSrcIqOffsetRange.Coarse: break;
						case MxgRfSrcIqOffsetRange.Fine: readstring="FINE"; break;
					}
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set the range of the Common Mode I/Q Offset"));
					returnval = common.WriteDevice(":DM:IQAD:EXT:CMRANGE " + readstring);
				}
			}


			public override double CommonModeIQOffsetVolts
			{
				get
				{
					string queryValue="";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query Commn mode voltage applied to I and Q connectors."));
					returnVal = common.ReadDevice(":DM:IQAD:EXT:COFF?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture);
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "V";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set the Common mode offset voltage to be applied to the I and Q output connectors."));
					returnval = common.WriteDevice(":DM:IQAD:EXT:COFF " + value.ToString(CultureInfo.InvariantCulture) + psstring);
				}
			}

			public override double DifferentialModeIOffsetMVolt
			{
				get
				{
					string queryValue="";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query the differential mode Offset voltage being applied to the I and I-bar output connectors."));
					returnVal = common.ReadDevice(":DM:IQAD:EXT:DIOFFSET?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						// The reply is multiplied by 1000. A reply of 0.02 gives 20.
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture)*1000;
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "MV";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set differential offset voltage to be applied to I and I-bar connectors."));
					// A value of 20 is sent as ":DM:IQAD:EXT:DIOFFSET 20MV".
					returnval = common.WriteDevice(":DM:IQAD:EXT:DIOFFSET " + value.ToString(CultureInfo.InvariantCulture) + psstring);
				}
			}

			/// <summary>
			/// Differential offset on Q and Q-bar in millivolts; identical in shape to the
			/// I-channel property apart from the ":DM:IQAD:EXT:DQOFFSET" header.
			/// </summary>
			public override double DifferentialModeQOffsetMVolt
			{
				get
				{
					string queryValue="";
					Errors returnVal = Errors.no_error;
					double val=0;
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query the differential mode Offset voltage being applied to the Q and Q-bar output connectors."));
					returnVal = common.ReadDevice(":DM:IQAD:EXT:DQOFFSET?", ref queryValue);
					if(returnVal == Errors.no_error)
					{
						// The reply is multiplied by 1000, the same as the I-channel getter.
						val=Convert.ToDouble(queryValue, CultureInfo.InvariantCulture)*1000;
						return (val);
					}
					else
					{ 
						return (Convert.ToDouble(returnVal));
					}
				}
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "MV";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set differential offset voltage to be applied to Q and Q-bar connectors."));
					returnval = common.WriteDevice(":DM:IQAD:EXT:DQOFFSET " + value.ToString(CultureInfo.InvariantCulture) + psstring);
				}
			}

			/// <summary>
			/// Internal I/Q phase polarity, mapped between the enum and the reply words "NORM" and
			/// "INV".
			/// </summary>
			public override MxgRfSrcPhasePolarity InternalPhasePolarity
			{
				get
				{
					Errors returnVal=Errors.no_error;
					string queryValue="";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Get current internal phase polarity setting between I and Q."));
					returnVal = common.ReadDevice(":DM:POL?", ref queryValue);
					// Matching is exact; the "NORM " case carries a trailing space, and any reply
					// other than "INV", whether "NORM", "NORM " or empty, falls through to Normal.
					switch (queryValue)
					{
						case "NORM ": 
							return MxgRfSrcPhasePolarity.Normal;
						case "INV": 
							return MxgRfSrcPhasePolarity.Inverted;
                        default:
                            return MxgRfSrcPhasePolarity.Normal;
                    }
				}
				set
				{
					Errors returnval=Errors.no_error;
					// The command word defaults to "NORM", so only Inverted changes it.
					string readstring = "NORM";
					switch (value)
					{
						case MxgRfSrcPhasePolarity.Normal: break;
						case MxgRfSrcPhasePolarity.Inverted: readstring="INV"; break;
					}
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set selected internal phase polarity between I and Q."));
					returnval = common.WriteDevice(":DM:POL " + readstring);
				}
			}

			/// <summary>
			/// Burst envelope modulator state; the getter expects a digit reply while the setter
			/// sends the words ON and OFF.
			/// </summary>
			public override MxgRfSrcOnOff BurstEnvelopeState
			{
				get
				{
					Errors returnVal=Errors.no_error;
					string queryValue="";
                    common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Get status of the Burst Envelope modulator"));
					returnVal = common.ReadDevice(":BURS:STAT?", ref queryValue);
					// Only "0" maps to Off; "1", an empty reply or any other text maps to On.
					switch (queryValue)
					{
						case "1": 
							return MxgRfSrcOnOff.On;
						case "0": 
							return MxgRfSrcOnOff.Off;
                        default:
                            return MxgRfSrcOnOff.On;
                    }
				}
				set
				{
					Errors returnval=Errors.no_error;
					// Starts as "OFF", so Off and any unlisted value send ":BURS:STAT OFF".
					string readstring = "OFF";
					switch (value)
					{
						case MxgRfSrcOnOff.Off: break;
						case MxgRfSrcOnOff.On: readstring="ON"; break;
					}
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set selected state of the Burst Envelope Modulator."));
					returnval = common.WriteDevice(":BURS:STAT " + readstring);
				}
			}





			/// <summary>
			/// Write-only property: assigning a calibration type starts an I/Q calibration of that
			/// kind on the instrument.
			/// </summary>
			public override MxgRfSrcIqCalType ExecuteIQCal
			{
				set
				{
					Errors returnval = Errors.no_error;
					string psstring = "FULL";
					// Each type selects the last keyword of the command, so DCOffset sends
					// ":CAL:IQ:DC"; a value outside the three cases keeps the initial "FULL".
					switch (value)
					{
						case MxgRfSrcIqCalType.DCOffset: psstring = "DC"; break;
						case MxgRfSrcIqCalType.UserFrequency: psstring = "USER"; break;
						case MxgRfSrcIqCalType.FullCal: psstring = "FULL"; break;
					}

					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Initiate I/Q calibration is selected frequency mode"));
					returnval = common.WriteDevice(":CAL:IQ:" + psstring);
				}
			}


			/// <summary>
			/// Sets the user calibration range in MHz and starts the user I/Q calibration,
			/// returning a bit mask of which of the three writes failed.
			/// </summary>
			public override int ConfigureUserIQCalibrationMHz(double StartFreq, double EndFreq)
			{
				Errors returnval = Errors.no_error;
				Errors returnval1 = Errors.no_error;
				Errors returnval2 = Errors.no_error;
				common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set IQ Cal starting frequency"));
				returnval = common.WriteDevice(":CAL:IQ:START " + StartFreq.ToString(CultureInfo.InvariantCulture) + "MHZ");
				common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set IQ Cal ending frequency"));
				returnval1 = common.WriteDevice(":CAL:IQ:STOP " + EndFreq.ToString(CultureInfo.InvariantCulture) + "MHZ");
				common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Initiate User configured IQ Calibration"));
				returnval2 = common.WriteDevice(":CAL:IQ:USER ");
				// Each flag is 1 when its write returned anything other than no_error.
				int retVal = 0;
				int b0 = 0;
				int b1 = 0;
				int b2 = 0;
				if (returnval != Errors.no_error) b0 = 1;
				if (returnval1 != Errors.no_error) b1 = 1;
				if (returnval2 != Errors.no_error) b2 = 1;
				// The flags form a three-bit mask: bit 0 start, bit 1 stop, bit 2 calibrate. If
				// the stop and calibrate writes fail, the result is 4 + 2 + 0 = 6; 0 means every
				// write succeeded.
				retVal = b2 * (int)Math.Pow(2, 2) + b1 * (int)Math.Pow(2, 1) + b0 * (int)Math.Pow(2, 0);
				return retVal;
			}
		}



		public partial class MxgRfSrcCustomArb_xx : MxgRfSrcCustomArb
		{
			/// <summary>
			/// The hosting instrument, kept by Initialize; no member shown here reads it.
			/// </summary>
			internal IMXGRfSource BaseClass;
			/// <summary>
			/// Shared helper used for logging and every device read and write in this class; it is
			/// null until Initialize runs, so any property used earlier throws
			/// NullReferenceException.
			/// </summary>
			CommonLibrary_xx common;
			internal IDirectIO DIO;
            /// <summary>
            /// Stores the host, the direct I/O object and the helper; call it once before touching
            /// any property of this class.
            /// </summary>
            public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				BaseClass = Hoster;
				DIO = IO;
				common = commonLib;
			}
			/// <summary>
			/// Modulation state at the RF output, read and written through ":OUTP:MOD:STATE".
			/// </summary>
			public override MxgRfSrcOnOff ModulationOnOff
			{ 
				get
				{
					Errors error = Errors.no_error;
					string value="";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query status of Modulation at RF output"));
					error = common.ReadDevice(":OUTP:MOD:STATE?",ref value);
					// The reply is tested with Contains, not equality: any reply holding the
					// character '0' gives Off, while "1", an empty reply or a failed read with no
					// text gives On.
					if(value.Contains("0"))
					{
						return (MxgRfSrcOnOff.Off);
					}
					else
					{
						return (MxgRfSrcOnOff.On);
					}
				}
				set
				{
					Errors error = Errors.no_error;
					string Value="ON";
					// The initial "ON" is overwritten in both cases, so only an enum value outside
					// Off and On leaves it as "ON".
					switch(value)
					{
						case MxgRfSrcOnOff.Off:
							Value ="OFF";
							break;
						case MxgRfSrcOnOff.On:
							Value ="ON";
							break;
					}
					// The helper's write status is stored but not examined, so a failed write is
					// silent to the caller.
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set modulation state of RF Output"));					Errors readwriteBoolean = common.WriteDevice(":OUTP:MOD:STATE " + Value);
				}
			}

			/// <summary>
			/// RF output state; read via "OUTP:STAT?" and written via ":OUTP" followed by ON or
			/// OFF.
			/// </summary>
			public override MxgRfSrcOnOff RFOnOff
			{ 
				get
				{
					Errors error = Errors.no_error;
					string value="";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query status of RF output"));
					// Same Contains("0") rule as the modulation getter: a reply containing '0'
					// means Off, anything else means On.
					error = common.ReadDevice("OUTP:STAT?",ref value);
					if(value.Contains("0"))
					{
						return (MxgRfSrcOnOff.Off);
					}
					else
					{
						return (MxgRfSrcOnOff.On);
					}
				}
				set
				{
					Errors error = Errors.no_error;
					string Value="ON";
					switch(value)
					{
						case MxgRfSrcOnOff.Off:
							Value ="OFF";
							break;
						case MxgRfSrcOnOff.On:
							Value ="ON";
							break;
					}
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set state of RF Output"));
					// For example, Off sends ":OUTP OFF".
					Errors readwriteBoolean = common.WriteDevice(":OUTP " + Value);
				}
			}

			/// <summary>
			/// Digital modulation (ARB) state, using the ":RAD:DMOD:ARB" header with the same
			/// '0'-means-Off read rule and ON/OFF write words.
			/// </summary>
			public override MxgRfSrcOnOff DigModulationOnOff
			{ 
				get
				{
					Errors error = Errors.no_error;
					string value="";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query status of Digital Modulation"));
					// An empty reply contains no '0', so it is reported as On.
					error = common.ReadDevice(":RAD:DMOD:ARB?",ref value);
					if(value.Contains("0"))
					{
						return (MxgRfSrcOnOff.Off);
					}
					else
					{
						return (MxgRfSrcOnOff.On);
					}
				}
				set
				{
					Errors error = Errors.no_error;
					string Value="ON";
					switch(value)
					{
						case MxgRfSrcOnOff.Off:
							Value ="OFF";
							break;
						case MxgRfSrcOnOff.On:
							Value ="ON";
							break;
					}
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set digital modulation state"));
					error = common.WriteDevice(":RAD:DMOD:ARB " + Value);
				}
			}

			/// <summary>
			/// Custom digital modulation preset, mapped two ways between enum members and short
			/// reply words such as "GSM" or "TETR".
			/// </summary>
			public override MxgRfSrcCustDigMod CustomDigModState
			{
				get
				{
					Errors retVal = Errors.no_error;
					string retString ="";
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Query source for current state of digital modulation"));
					retVal = common.ReadDevice(":RAD:DMOD:ARB:SETUP?",ref retString);
					// Exact, case-sensitive match on the reply; "DEF" and any text not listed,
					// including an empty reply, both yield _NFSetup.
					switch(retString)
					{
						case "DEF":
							return MxgRfSrcCustDigMod._NFSetup;
						case "AC4F":
							return MxgRfSrcCustDigMod._Adj_Ch_4fsk;
						case "ACQP":
							return MxgRfSrcCustDigMod._Adj_Ch_Qpsk;
						case "BLUE":
							return MxgRfSrcCustDigMod._Bluetooth;
						case "CDPD":
							return MxgRfSrcCustDigMod._CDPD;
						case "DECT":
							return MxgRfSrcCustDigMod._DECT;
						case "EDGE":
							return MxgRfSrcCustDigMod._EDGE;
						case "GSM":
							return MxgRfSrcCustDigMod._GSM;
						case "NADC":
							return MxgRfSrcCustDigMod._NA_DigCell;
						case "PDC":
							return MxgRfSrcCustDigMod._PDC;
						case "PHS":
							return MxgRfSrcCustDigMod._PHS;
						case "PWT":
							return MxgRfSrcCustDigMod._PWT;
						case "TETR":
							return MxgRfSrcCustDigMod._TETRA;
						default:
							return MxgRfSrcCustDigMod._NFSetup;
					}
				}
				set
				{
					Errors retVal = Errors.no_error;
					// The setter mirrors the getter's table, and _NFSetup or any unlisted value
					// sends "DEF", so writing a value and reading it back gives the same member
					// when the instrument echoes the word unchanged.
					string retString = "DEF";
					switch(value)
					{
						case MxgRfSrcCustDigMod._Adj_Ch_4fsk:
							retString = "AC4F";
							break;
						case MxgRfSrcCustDigMod._Adj_Ch_Qpsk:
							retString = "ACQP";
							break;
						case MxgRfSrcCustDigMod._Bluetooth:
							retString = "BLUE";
							break;
						case MxgRfSrcCustDigMod._CDPD:
							retString = "CDPD";
							break;
						case MxgRfSrcCustDigMod._DECT:
							retString = "DECT";
							break;
						case MxgRfSrcCustDigMod._EDGE:
							retString = "EDGE";
							break;
						case MxgRfSrcCustDigMod._GSM:
							retString = "GSM";
							break;
						case MxgRfSrcCustDigMod._NA_DigCell:
							retString = "NADC";
							break;
						case MxgRfSrcCustDigMod._PDC:
							retString = "PDC";
							break;
						case MxgRfSrcCustDigMod._PHS:
							retString = "PHS";
							break;
						case MxgRfSrcCustDigMod._PWT:
							retString = "PWT";
							break;
						case MxgRfSrcCustDigMod._TETRA:
							retString = "TETR";
							break;
						default:
							retString = "DEF";
							break;
					}
					common.LogDebugInfo(LogVerbosityEnum.Detailed_message, common.createLogMessage("Set desired digital modulation format for source."));
					retVal = common.WriteDevice(":RAD:DMOD:ARB:SETUP " + retString);
				}
			}
		}
	}
}
