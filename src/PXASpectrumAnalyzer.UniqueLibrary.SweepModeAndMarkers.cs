using System;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Etms.MeasurementDrivers.Interfaces;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class PXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IPXASpectrumAnalyzer
    {
		#region SA Unique Library
		public partial class PxaSaUniqueLibrary_xx
		{
			/// <summary>
			/// Queries sweep time coupling. This query is matched against "0" and "1", while the
			/// other state queries in this class match "OFF" and "ON". Read errors are only logged:
			/// the method still parses whatever text is in strTemp, so an empty reply falls through
			/// to the default of On.
			/// </summary>
			internal OnOff GetSweepTimeCoupled()
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the Sweep Time Coupled State..."));

				// Query
				errReturn = common.ReadDevice(":SENSe:SWEep:TIME:AUTO?", ref strTemp);

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{
					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while atempting to query the Sweep Time Coupled State."));

				}

				// Select Returned Value
				switch (strTemp)
				{
					// Exact, case-sensitive match on the raw reply; any surrounding whitespace or
					// terminator makes it miss and fall through to the default.
					case ("0"):

						// Return Off
						return OnOff.Off;

					case ("1"):

						// Return On
						return OnOff.On;
				}

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strTemp.ToString() + " is not a valid selection case."));

				// Return Default
				return OnOff.On;
			}

			/// <summary>
			/// Sets sweep time coupling. Write failures are logged, not thrown, so the caller gets
			/// no signal that the state did not change.
			/// </summary>
			internal void SetSweepTimeCoupled(OnOff value)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Sweep Time Coupled State..."));

				// Select Value
				switch (value)
				{

					case (OnOff.Off):

						// Set String
						strTemp = "OFF";
						// Break
						break;

					case (OnOff.On):

						// Set String
						strTemp = "ON";
						// Break
						break;

					// An undefined enum value is sent as ON and logged at High verbosity rather
					// than Error.
					default:

						// Set String
						strTemp = "ON";

						// Display Debug Info
						common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage(value.ToString() + " is not a valid selection Case."));

						// Break
						break;
				}

				// Write 
				errReturn = common.WriteDevice(string.Format(":SENSe:SWEep:TIME:AUTO {0}", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Sweep Time Coupled State."));

				}
			}

			/// <summary>
			/// Sets the detector for one trace, for example ":SENSe:DETector:TRACe2 POS" when the
			/// trace converts to 2 and the detector is Pos.
			/// </summary>
			internal void SetDectectorType(PxaSaTraceNumber trace, PxaSaDetectors detector)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Trace Temporary
				string strTrace = "";
				// Detector Temporary
				string strDetector = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Detector Type..."));

				// Set Trace Value
				strTrace = ConvertTraceEnum(trace).ToString();

				// Select Detector Value
				switch (detector)
				{

					case (PxaSaDetectors.Aver):

						// Set String
						strDetector = "AVER";
						// Break
						break;

					case (PxaSaDetectors.Eav):

						// Set String
						strDetector = "EAV";
						// Break
						break;

					case (PxaSaDetectors.Neg):

						// Set String
						strDetector = "NEG";
						// Break
						break;

					case (PxaSaDetectors.Norm):

						// Set String
						strDetector = "NORM";
						// Break
						break;

					case (PxaSaDetectors.Pos):

						// Set String
						strDetector = "POS";
						// Break
						break;

					case (PxaSaDetectors.Qpe):

						// Set String
						strDetector = "QPE";
						// Break
						break;

					case (PxaSaDetectors.Rav):

						// Set String
						strDetector = "RAV";
						// Break
						break;

					case (PxaSaDetectors.Samp):

						// Set String
						strDetector = "SAMP";
						// Break
						break;

					// Unknown detectors are sent as NORM so that a command is still written; the
					// mismatch is logged as an error.
					default:

						// Set String
						strDetector = "NORM";

						// Display Debug Info
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(detector.ToString() + " is not a valid selection case."));

						// Break
						break;

				}

				// Write 
				errReturn = common.WriteDevice(string.Format(":SENSe:DETector:TRACe{0} {1}", strTrace, strDetector));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Detector Type."));

				}
			}

			/// <summary>
			/// Queries the ADC dither state. The reply is upper-cased before matching, so "on" and
			/// "ON" both map to On. A failed read leaves strTemp empty, which is logged as an
			/// invalid case and returns On.
			/// </summary>
			internal OnOff GetADCDither()
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the ADC Dither State..."));

				// Query
				errReturn = common.ReadDevice(":SENSe:ADC:DITHer:STATe?", ref strTemp);

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{
					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the ADC Dither state."));

				}

				// Select Returned Value
				switch (strTemp.ToUpper().ToString())
				{
					case ("0"):
					case ("OFF"):

						// Return Off
						return OnOff.Off;

					case ("1"):
					case ("ON"):

						// Return On
						return OnOff.On;
				}

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strTemp.ToString() + " is not a valid selection case."));

				// Return Default
				return OnOff.On;
			}

			/// <summary>
			/// Sets the ADC dither state. Undefined enum values fall back to ON.
			/// </summary>
			internal void SetADCDither(OnOff value)
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the ADC Dither State..."));

				// Select Value
				switch (value)
				{

					case (OnOff.Off):

						// Set String
						strTemp = "OFF";
						// Break
						break;

					case (OnOff.On):

						// Set String
						strTemp = "ON";
						// Break
						break;

					default:

						// Set String
						strTemp = "ON";

						// Display Debug Info
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(value.ToString() + " is not a valid selection case."));

						// Break
						break;
				}

				// Write 
				errReturn = common.WriteDevice(string.Format(":SENSe:ADC:DITHer:STATe {0}", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the ADC Dither State."));

				}
			}

			/// <summary>
			/// Queries the swept IF gain state, with the same parsing and On default as the dither
			/// query.
			/// </summary>
			internal OnOff GetSweptIFGain()
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the Swept IF Gain State..."));

				// Query
				errReturn = common.ReadDevice(":SENSe:IF:GAIN:SWEPt:STATe?", ref strTemp);

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{
					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the Swept IF Gain State."));

				}

				// Select Returned Value
				switch (strTemp.ToUpper().ToString())
				{
					case ("0"):
					case ("OFF"):

						// Return Off
						return OnOff.Off;

					case ("1"):
					case ("ON"):

						// Return On
						return OnOff.On;
				}

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strTemp.ToString() + " is not a valid selection case."));

				// Return Default
				return OnOff.On;
			}

			/// <summary>
			/// Sets the swept IF gain state. Undefined enum values fall back to ON.
			/// </summary>
			internal void SetSweptIFGain(OnOff value)
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Swept IF Gain State..."));

				// Select Value
				switch (value)
				{

					case (OnOff.Off):

						// Set String
						strTemp = "OFF";
						// Break
						break;

					case (OnOff.On):

						// Set String
						strTemp = "ON";
						// Break
						break;

					default:

						// Set String
						strTemp = "ON";

						// Display Debug Info
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(value.ToString() + " is not a valid selection case."));

						// Break
						break;
				}

				// Write 
				errReturn = common.WriteDevice(string.Format(":SENSe:IF:GAIN:SWEPt:STATe {0}", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Swept IF Gain State."));

				}
			}

			/// <summary>
			/// Queries the swept IF gain auto state, with the same parsing and On default as the
			/// other state queries.
			/// </summary>
			internal OnOff GetSweptIFGainAuto()
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the Swept IF Gain Auto State..."));

				// Query
				errReturn = common.ReadDevice(":SENSe:IF:GAIN:SWEPt:AUTO:STATe?", ref strTemp);

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{
					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the Swept IF Gain Auto State."));

				}

				// Select Returned Value
				switch (strTemp.ToUpper().ToString())
				{
					case ("0"):
					case ("OFF"):

						// Return Off
						return OnOff.Off;

					case ("1"):
					case ("ON"):

						// Return On
						return OnOff.On;
				}

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strTemp.ToString() + " is not a valid selection case."));

				// Return Default
				return OnOff.On;
			}

			/// <summary>
			/// Sets the swept IF gain auto state. Undefined enum values fall back to ON.
			/// </summary>
			internal void SetSweptIFGainAuto(OnOff value)
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Info
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Swept IF Gain Auto State..."));

				// Select Value
				switch (value)
				{

					case (OnOff.Off):

						// Set String
						strTemp = "OFF";
						// Break
						break;

					case (OnOff.On):

						// Set String
						strTemp = "ON";
						// Break
						break;

					default:

						// Set String
						strTemp = "ON";

						// Display Debug Info
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(value.ToString() + " is not a valid selection case."));

						// Break
						break;
				}

				// Write 
				errReturn = common.WriteDevice(string.Format(":SENSe:IF:GAIN:SWEPt:AUTO:STATe {0}", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Info
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Swept IF Gain Auto State."));

				}
			}

			/// <summary>
			/// Maps the mode name returned by the instrument to PxaSaInstMode. The names here must
			/// stay in step with the strings written in SetInstrumentMode so that a set followed by
			/// a get round-trips. Unknown or empty replies, including those after a read error,
			/// return SpectrumAnalyzer.
			/// </summary>
			internal PxaSaInstMode GetInstrumentMode()
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Informartion
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Querying the current Instrument Mode..."));

				// Query
				errReturn = common.ReadDevice(":INSTrument:SELect?", ref strTemp);

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{
					// Display Debug Informartion
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to query the Instrment Mode."));

				}

				// Select Option
				switch (strTemp.ToUpper().ToString())
				{
					// Matching is on the upper-cased reply, so these labels must be upper case.
					case ("ADEMOD"):

						// Return Value
						return (PxaSaInstMode.AnalogDemodulation);

					case ("BASIC"):

						// Return Value
						return (PxaSaInstMode.BasicMode);

					case ("CDMA1XEV"):

						// Return Value
						return (PxaSaInstMode.CdmaWlan1XEv);

					case ("CDMA2K"):

						// Return Value
						return (PxaSaInstMode.Cdma2000);

					case ("EDGEGSM"):

						// Return Value
						return (PxaSaInstMode.EdgeGsm);

					case ("NFIGURE"):

						// Return Value
						return (PxaSaInstMode.NoiseFigure);

					case ("PNOISE"):

						// Return Value
						return (PxaSaInstMode.PhaseNoise);

					case ("RLC"):

						// Return Value
						return (PxaSaInstMode.Rlc);

					case ("SA"):

						// Return Value
						return (PxaSaInstMode.SpectrumAnalyzer);

					case ("TDSCDMA"):

						// Return Value
						return (PxaSaInstMode.TdScdma);

					case ("VSA"):

						// Return Value
						return (PxaSaInstMode.VectorSignalAnalyzer);

					case ("VSA89601"):

						// Return Value
						return (PxaSaInstMode.Vsa89601);

					case ("WCDMA"):

						// Return Value
						return (PxaSaInstMode.Wcdma);

					case ("WIMAXOFDMA"):

						// Return Value
						return (PxaSaInstMode.WimaxOfdma);
				}

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strTemp.ToString() + " is not a valid selection case."));

				// Return Default Value
				return (PxaSaInstMode.SpectrumAnalyzer);
			}

			/// <summary>
			/// Writes ":INSTrument:SELect &lt;name&gt;". Undefined enum values select SA. A write
			/// failure here is logged at High rather than Error verbosity, so it may not show in
			/// error-only logs.
			/// </summary>
			internal void SetInstrumentMode(PxaSaInstMode value)
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Command String Temporary
				string strTemp = "";

				// Display Debug Informartion
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Instrument Mode..."));

				// Select Value
				switch (value)
				{

					case (PxaSaInstMode.AnalogDemodulation):

						// Set String
						strTemp = "ADEMOD";
						// Break
						break;

					case (PxaSaInstMode.BasicMode):

						// Set String
						strTemp = "BASIC";
						// Break
						break;

					case (PxaSaInstMode.CdmaWlan1XEv):

						// Set String
						strTemp = "CDMA1XEV";
						// Break
						break;

					case (PxaSaInstMode.Cdma2000):

						// Set String
						strTemp = "CDMA2K";
						// Break
						break;

					case (PxaSaInstMode.EdgeGsm):

						// Set String
						strTemp = "EDGEGSM";
						// Break
						break;

					case (PxaSaInstMode.NoiseFigure):

						// Set String
						strTemp = "NFIGURE";
						// Break
						break;

					case (PxaSaInstMode.PhaseNoise):

						// Set String
						strTemp = "PNOISE";
						// Break
						break;

					case (PxaSaInstMode.Rlc):

						// Set String
						strTemp = "RLC";
						// Break
						break;

					case (PxaSaInstMode.SpectrumAnalyzer):

						// Set String
						strTemp = "SA";
						// Break
						break;

					case (PxaSaInstMode.TdScdma):

						// Set String
						strTemp = "TDSCDMA";
						// Break
						break;

					case (PxaSaInstMode.VectorSignalAnalyzer):

						// Set String
						strTemp = "VSA";
						// Break
						break;

					case (PxaSaInstMode.Vsa89601):

						// Set String
						strTemp = "VSA89601";
						// Break
						break;

					case (PxaSaInstMode.Wcdma):

						// Set String
						strTemp = "WCDMA";
						// Break
						break;

					case (PxaSaInstMode.WimaxOfdma):

						// Set String
						strTemp = "WIMAXOFDMA";
						// Break
						break;

					default:

						// Set String
						strTemp = "SA";

						// Display Debug Information
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(value.ToString() + " is not a valid seletion case."));

						// Break
						break;
				}

				// Write 
				errReturn = common.WriteDevice(string.Format(":INSTrument:SELect {0}", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("An error occurred while attempting to set the Instrument Mode."));

				}
			}

			/// <summary>
			/// Turns off all markers with a single command; it does not depend on marker numbering.
			/// </summary>
			internal void SetAllMarkersOff()
			{

				// Return Error
				Errors errReturn = Errors.NoError;

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting All Markers to Off..."));

				// Write 
				errReturn = common.WriteDevice(":CALCulate:MARKer:AOFF");

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to turn all Markers off."));

				}
			}

			/// <summary>
			/// Selects the marker function. A function type not listed below leaves the function
			/// string empty, so the command is sent with no argument.
			/// </summary>
			internal void SetMarkerFunction(PxaSaMarkers marker, PxaSaMarkerFunction functionType)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";
				// Numeric marker index used in the MARKer{n} header.
				string strMarker = "";

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Marker Function..."));

				// Convert to marker number
				strMarker = ConvertMarkerEnum(marker).ToString();

				// Select Function Type
				switch (functionType)
				{

					case (PxaSaMarkerFunction.BandDensity):

						// Set String
						strTemp = "BDENsity";
						// Break
						break;

					case (PxaSaMarkerFunction.BandPower):

						// Set String
						strTemp = "BPOWer";
						// Break
						break;

					case (PxaSaMarkerFunction.Noise):

						// Set String
						strTemp = "NOISe";
						// Break
						break;

					case (PxaSaMarkerFunction.Off):

						// Set String
						strTemp = "OFF";
						// Break
						break;

				}

				// Write
				errReturn = common.WriteDevice(string.Format(":CALCulate:MARKer{0}:FUNCtion {1}", strMarker, strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while atttempting to set the Marker Function."));

				}
			}

			/// <summary>
			/// Sends "CALCulate:MARKer{n}:FUNCtion:BAND:LEFT|RIGHT {value}" with no unit suffix, so
			/// the instrument applies its default unit to the value.
			/// </summary>
			internal void SetMarkerFunctionBandEdge(PxaSaMarkers marker, PxaSaBandEdge edge, double value)
			{
				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";
				// Filled after the edge is resolved, because the debug message above only needs
				// the edge text.
				string strMarker = "";

				// Select Edge
				switch (edge)
				{

					case (PxaSaBandEdge.Left):

						// Set String
						strTemp = "LEFT";
						// Break
						break;

					case (PxaSaBandEdge.Right):

						// Set String
						strTemp = "RIGHT";
						// Break
						break;

					// Any edge other than Left or Right falls back to LEFT without logging, unlike
					// the other selectors in this class.
					default:

						// Set String
						strTemp = "LEFT";
						// Break
						break;
				}

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Marker Function Band " + strTemp + " Edge..."));

				// Select Value
				strMarker = ConvertMarkerEnum(marker).ToString();

				// Write SCPI
				errReturn = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, "CALCulate:MARKer{0}:FUNCtion:BAND:{1} {2}", strMarker, strTemp, value));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while atttempting to set the Marker Function Band " + strTemp + " Edge."));

				}
			}

			/// <summary>
			/// Returns the underlying integer of the marker enum, which becomes the suffix in
			/// MARKer{n}. The round trip through the name and Enum.Parse gives the same number as a
			/// direct cast for any named member. A value with no name makes ToString return digits,
			/// which Enum.Parse also accepts.
			/// </summary>
			internal int ConvertMarkerEnum(PxaSaMarkers value)
			{
				// Create temporary variable
				int temp = 0;

				// Convert markers
				temp = (int)Enum.Parse(typeof(PxaSaMarkers), value.ToString(), true);

				// Return value
				return temp;
			}
			/// <summary>
			/// Same conversion for traces; the result is the suffix in TRACe{n}, so enum values
			/// must match the instrument trace numbers.
			/// </summary>
			internal int ConvertTraceEnum(PxaSaTraceNumber value)
			{
				// Create temporary variable
				int temp = 0;

				// Convert Traces
				temp = (int)Enum.Parse(typeof(PxaSaTraceNumber), value.ToString(), true);

				// Return value
				return temp;

			}

			/// <summary>
			/// Same conversion for memory registers; enum values must equal the register numbers
			/// the instrument expects.
			/// </summary>
			internal int ConvertMemoryRegister(PxaSaMemoryRegister value)
			{
				// Create temporary variable
				int temp = 0;

				// Convert Memory Register
				temp = (int)Enum.Parse(typeof(PxaSaMemoryRegister), value.ToString(), true);

				// Return value
				return temp;

			}

			/// <summary>
			/// Moves the marker to the highest peak on its trace.
			/// </summary>
			internal void SetMarkerToPeak(PxaSaMarkers marker)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Mark to Highest Peak..."));

				// Select Value
				strTemp = ConvertMarkerEnum(marker).ToString();

				// Write 
				errReturn = common.WriteDevice(string.Format(":CALCulate:MARKer{0}:MAXimum", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Marker to a Peak value."));

				}

			}

			/// <summary>
			/// Moves the marker to the next highest peak after its current one.
			/// </summary>
			internal void SetMarkerToNextPeak(PxaSaMarkers marker)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Mark to the Next Highest Peak..."));

				// Select Value
				strTemp = ConvertMarkerEnum(marker).ToString();

				// Write 
				errReturn = common.WriteDevice(string.Format(":CALCulate:MARKer{0}:MAXimum:NEXT", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Marker to the next highest Peak."));

				}

			}

			/// <summary>
			/// Writes the marker's CENTer command.
			/// </summary>
			internal void SetMarkerToCenter(PxaSaMarkers marker)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Mark Frequency to Center Frequency..."));

				// Select Value
				strTemp = ConvertMarkerEnum(marker).ToString();

				// Write 
				errReturn = common.WriteDevice(string.Format(":CALCulate:MARKer{0}:CENTer", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Marker to center frequency."));

				}

			}

			internal void SetMarkerToFrequencyMHz(PxaSaMarkers marker, double value)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";
				// Units are sent as a separate token, so the value must be in MHz; for example
				// value 1500 produces ":CALCulate:MARKer1:X 1500 MHZ" when the marker converts to
				// 1.
				string strUnits = "MHZ";

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Marker Frequency..."));

				// Select Value
				strTemp = ConvertMarkerEnum(marker).ToString();

				// Write 
				errReturn = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":CALCulate:MARKer{0}:X {1} {2}", strTemp, value, strUnits));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Marker frequency."));

				}

			}

			/// <summary>
			/// Writes the marker's SET:RLEVel command.
			/// </summary>
			internal void SetMarkerToReferenceLevel(PxaSaMarkers marker)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Marker to the Reference Level..."));

				// Select Value
				strTemp = ConvertMarkerEnum(marker).ToString();

				// Write 
				errReturn = common.WriteDevice(string.Format(":CALCulate:MARKer{0}:SET:RLEVel", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Marker to the Reference Level."));

				}

			}

			/// <summary>
			/// Moves the marker to the lowest point on its trace.
			/// </summary>
			internal void SetMarkerToMinmum(PxaSaMarkers marker)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Mark to minmum value on trace..."));

				// Select Value
				strTemp = ConvertMarkerEnum(marker).ToString();

				// Write 
				errReturn = common.WriteDevice(string.Format(":CALCulate:MARKer{0}:MINimum", strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Marker to the lowest value."));

				}

			}

			/// <summary>
			/// Turns the marker frequency counter on or off. Unlike the other OnOff setters in this
			/// class, an undefined value falls back to OFF.
			/// </summary>
			internal void SetMarkerFrequencyCounter(PxaSaMarkers marker, OnOff state)
			{

				// Return Error
				Errors errReturn = Errors.NoError;
				// Strings Temporary
				string strTemp = "";
				// Numeric marker index used in the MARKer{n} header.
				string strMarker = "";

				// Display Debug Information
				common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Setting the Marker Frequency Counter State..."));

				// Select Value
				strMarker = ConvertMarkerEnum(marker).ToString();

				// Select Value
				switch (state)
				{

					case (OnOff.Off):

						// Set String
						strTemp = "OFF";
						// Break
						break;

					case (OnOff.On):

						// Set String
						strTemp = "ON";
						// Break
						break;

					default:

						// Set String
						strTemp = "OFF";

						// Display Debug Information
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(state.ToString() + " is not a valid selection case."));

						// Break
						break;
				}

				// Write 
				errReturn = common.WriteDevice(string.Format(":CALCulate:MARKer{0}:FCOunt:STATe {1}", strMarker, strTemp));

				// If Error Occurs
				if (errReturn != Errors.NoError)
				{

					// Display Debug Information
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Marker Frequency Counter State."));

				}

			}

		}


		#endregion
    }
}
