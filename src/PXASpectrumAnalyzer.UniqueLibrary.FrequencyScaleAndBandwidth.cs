/*
 * Reads and writes spectrum-analyzer settings as SCPI text commands through the shared common
 * helper: frequency, Y-axis scale, sweep, resolution and video bandwidth, reference level, input
 * coupling, display line and timebase source. Each setter builds one command string and passes it
 * to WriteDevice. Each getter sends a query ending in '?' through ReadDevice and converts the
 * reply text into a double, an int or an enum value. Frequency and bandwidth values are in MHz at
 * this layer: setters append a MHz unit, and getters divide the reply by 1e6. Device errors are
 * only logged through LogDebugInfo and never thrown, so after a failed query the getter still
 * parses whatever reply text it has and falls back to a default value.
 */
namespace Agilent.Etms.Drivers
{
	using System;
	using Agilent.Apa.MfgTools.MfgUtils;
	using Agilent.Etms.Drivers.Interfaces;
	using Agilent.Etms.MeasurementDrivers.Interfaces;
	using System.Globalization;

	public partial class PXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IPXASpectrumAnalyzer
	{
		public partial class PxaSaUniqueLibrary_xx
		{
			/// <summary>
			/// Sets the center frequency first and then the span, both in MHz, as two separate
			/// writes. The span write runs even if the center write failed, because each setter
			/// only logs its error. Example: (1000, 20) sends center 1000 MHz, then span 20 MHz.
			/// </summary>
			internal void ConfigureFrequencySpanMHz(double centerFrequency, double frequencySpan)
			{
				this.SetCenterFrequencyMHz(centerFrequency);
				this.SetFrequencySpanMHz(frequencySpan);
			}
            // Library Functions **************************************************************
            //Frequency **********************************************************************
			internal double GetCenterFrequencyMHz()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying the Center Frequency Setting..."));
                // The returned error code is used only for logging; the method goes on to parse
                // strReadTarget whether or not the read succeeded.
                errorCode = this.common.ReadDevice(":SENSe:FREQuency:CENTer?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query the Center Frequency Setting.")); }
                try { return Convert.ToDouble(strReadTarget, CultureInfo.InvariantCulture) / 1e6; }
                catch { return defaultValue; }
			}

			internal double GetFrequencySpanMHz()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying the Frequency Span Setting..."));
                errorCode = this.common.ReadDevice(":SENSe:FREQuency:SPAN?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query the Frequency Span Setting.")); }
                // Same conversion as the center query: a reply of "2E+07" becomes 20 MHz, and
                // unparsable text falls back to defaultValue.
                try { return Convert.ToDouble(strReadTarget, CultureInfo.InvariantCulture) / 1e6; }
                catch { return defaultValue; }
			}

			internal void SetCenterFrequencyMHz(double value)
			{
				Errors errorCode = Errors.NoError;
				String strUnits = " MHz";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Center Frequency..."));
                // strUnits carries its own leading space and the format puts nothing between {0}
                // and {1}, so 1500 becomes ":SENSe:FREQuency:CENTer 1500 MHz". InvariantCulture
                // keeps 0.5 written as "0.5" and not "0,5" under a comma-decimal culture.
                errorCode = this.common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:FREQuency:CENTer {0}{1}", value, strUnits));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Center Frequency.")); }
			}

			internal void SetFrequencySpanMHz(double value)
			{
				Errors errorCode = Errors.NoError;
				String strUnits = " MHz";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Frequency Span..."));
                // Built the same way as the center command: 20 gives ":SENSe:FREQuency:SPAN 20
                // MHz".
                errorCode = this.common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:FREQuency:SPAN {0}{1}", value, strUnits));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Frequency Span.")); }
			}
			// End Frequency ******************************************************************

			// Y-Axis ************************************************************************
			internal PxaSaYScaleType GetYAxisScaleType()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying for the Y Axis Scale Type..."));
                errorCode = this.common.ReadDevice(":DISPlay:WINDow:TRACe:Y:SCALe:SPACing?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to Query for the Y Axis Scale Type.")); }
				// The reply is uppercased, so "lin" and "LIN" both match. Any other text,
				// including an empty reply after a failed read, is logged and reported as Linear.
				switch (strReadTarget.ToUpper().ToString())
				{ 
					case "LIN":
						return PxaSaYScaleType.Linear;

					case "LOG":
						return PxaSaYScaleType.Log;

					default:
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strReadTarget.ToString() + " is not a valid selection case."));
						return PxaSaYScaleType.Linear;
				}
			}

			internal void SetYAxisScaleType(PxaSaYScaleType scale)
			{
				Errors errorCode = Errors.NoError;
				String strTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Y Axis Display Scale..."));
				// Maps the enum to the instrument keyword. The default branch sends LOG, so an
				// enum value outside the two named cases still produces a complete command,
				// although it is logged as an error. The getter's fallback is Linear, not Log.
				switch (scale)
				{ 
					case PxaSaYScaleType.Linear:
						strTarget = "LIN";
						break;
							
					case PxaSaYScaleType.Log:
						strTarget = "LOG";
						break;

					default:
						strTarget = "LOG";
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(scale.ToString() + " is not a valid selection case."));
						break;
				} 				
                // No culture is passed here because only a fixed keyword is inserted, not a
                // number.
                errorCode = this.common.WriteDevice(string.Format(":DISPlay:WINDow:TRACe:Y:SCALe:SPACing {0}", strTarget));
				if(errorCode!=Errors.NoError){ this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to Set the Y Axis Scale.")); }
			}
			
			internal double GetScalePerDivisiondB()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying for Scale per divisions..."));
                // Unlike the frequency queries, this command has no leading colon. The reply is
                // returned in dB without scaling.
                errorCode = this.common.ReadDevice("DISPlay:WINDow:TRACe:Y:SCALe:PDIVision?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query for the Scale per divisions.")); }
                // A reply of "10" returns 10. Unparsable text returns defaultValue.
                try { return Convert.ToDouble(strReadTarget, CultureInfo.InvariantCulture); }
                catch { return defaultValue; }
			}

			internal void SetScalePerDivisionDB(double value)
			{
				Errors errorCode = Errors.NoError;
				String strUnits = "DB";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Scale per Division..."));
				// A space separates the value from the unit, so 10 becomes
				// "DISPlay:WINDow:TRACe:Y:SCALe:PDIVision 10 DB".
				errorCode = this.common.WriteDevice(string.Format(CultureInfo.InvariantCulture, "DISPlay:WINDow:TRACe:Y:SCALe:PDIVision {0} {1}", value, strUnits));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the scale per division.")); }
			}
			// End Y-Axis ********************************************************************

			//Sweep	**************************************************************************
			internal double GetSweepTimeSec()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying for the current Sweep Time per Sec..."));
                errorCode = this.common.ReadDevice(":SENSe:SWEep:TIME?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error condition occurred while attempting to get the Sweep Time.")); }
                // Sweep time is returned in seconds without scaling: "0.0125" gives 0.0125.
                // Unparsable text gives defaultValue.
                try { return Convert.ToDouble(strReadTarget, CultureInfo.InvariantCulture); }
                catch { return defaultValue; }
			}

			internal void SetSweepTimeSec(double value)
			{
				Errors errorCode = Errors.NoError;
				String strUnits = "s";
				common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, common.createLogMessage("Setting the Sweep Time ..."));
				// A value of 0.5 becomes ":SENSe:SWEep:TIME 0.5 s". InvariantCulture fixes the
				// decimal point.
				errorCode = common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:SWEep:TIME {0} {1}", value, strUnits));
				if (errorCode != Errors.NoError)
				{
					common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage("An error occurred while attempting to set the Sweep Time."));
				}
			}

			internal int GetSweepPoints()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying for the current Sweep Points..."));
                errorCode = this.common.ReadDevice(":SENSe:SWEep:POINts?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error condition occurred while attempting to get the Sweep Points.")); }
                // Convert.ToInt32 needs plain integer text. "1001" gives 1001, but "1001.0" or an
                // empty reply throws, and the catch returns defaultValue2 converted to int.
                try { return Convert.ToInt32(strReadTarget); }
                catch { return Convert.ToInt32(defaultValue2); }
			}

			internal void SetSweepPoints(int value)
			{
				Errors errorCode = Errors.NoError;
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the number of Sweep Points ..."));
                // Example: 1001 becomes ":SENSe:SWEep:POINts 1001".
                errorCode = this.common.WriteDevice(string.Format(":SENSe:SWEep:POINts {0}", value));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the number of Sweep Points.")); }
			}
			// End Sweep *********************************************************************

			// Bandwidth *********************************************************************
			internal double GetResolutionBandwidthMHz()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying for the current Resolution Bandwidth..."));
                errorCode = this.common.ReadDevice(":SENSe:BANDwidth:RESolution?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query for the current Resolution Bandwidth.")); }
                // Scaled to MHz like the frequency queries: "3E+06" gives 3. Unparsable text gives
                // defaultValue.
                try { return Convert.ToDouble(strReadTarget, CultureInfo.InvariantCulture) / 1e6; }
                catch { return defaultValue; }
			}

			internal void SetResolutionBandwidthMHz(double value)
			{
				Errors errorCode = Errors.NoError;
				String strUnits = "MHZ";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Resolution Bandwidth..."));
                // The unit is written "MHZ" after a space, so 0.1 becomes
                // ":SENSe:BANDwidth:RESolution 0.1 MHZ".
                errorCode = this.common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:BANDwidth:RESolution {0} {1}", value, strUnits));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Resolution Bandwidth.")); }
			}

            internal OnOff GetResolutionBandwidthAuto()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying the Resolution Bandwidth Auto State..."));
                errorCode = this.common.ReadDevice(":SENSe:BANDwidth:RESolution:AUTO?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query the Resolution Bandwidth Auto State.")); }
				// The match is exact, with no uppercasing or trimming. Only "0" and "1" are
				// recognized; any other text, such as "ON", an empty string or a reply with
				// surrounding whitespace, is logged and reported as On.
				switch (strReadTarget)
				{ 
					case "0":
						return OnOff.Off;

					case "1":
						return OnOff.On;

					default:
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strReadTarget.ToString() + " is not a valid selection case."));
						return OnOff.On;
				}
			}

			internal void SetResolutionBandwidthAuto(OnOff value)
			{
				Errors errorCode = Errors.NoError;
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Resolution Bandwidth Auto State..."));
                // string.Format writes an enum by its member name, so OnOff.On sends
                // ":SENSe:BANDwidth:RESolution:AUTO On".
                errorCode = this.common.WriteDevice(string.Format(":SENSe:BANDwidth:RESolution:AUTO {0}", value));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Resolution Bandwidth Auto State.")); }
			}
			// End Bandwidth *****************************************************************		

			// Reference Level ***************************************************************
			internal double GetReferenceLeveldBm()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying for the current Reference Level value..."));
                errorCode = this.common.ReadDevice(":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("An error occurred while attempting to query the current Reference Level.")); }
                // The reference level is returned in dBm without scaling: "-10" gives -10.
                // Unparsable text gives defaultValue.
                try { return Convert.ToDouble(strReadTarget, CultureInfo.InvariantCulture); }
                catch { return defaultValue; }
			}

			internal void SetReferenceLeveldBm(double value)
			{
				Errors errorCode = Errors.NoError;
				String strUnits = "dBm";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Reference Level..."));
                // A value of -10 becomes ":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel -10 dBm".
                errorCode = this.common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel {0} {1}", value, strUnits));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Reference Level.")); }
			}

			// Video Bandwidth ***************************************************************
			internal OnOff GetVideoBandwidthAuto()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying the Video Bandwidth Auto State..."));
                errorCode = this.common.ReadDevice(":SENSe:BANDwidth:VIDeo:AUTO?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query the Video Bandwidth Auto State.")); }
				// This uses the same exact-match rule as the resolution bandwidth auto query: only
				// "0" and "1" are recognized, and anything else is logged and reported as On.
				switch (strReadTarget)
				{ 
					case "0":
						return OnOff.Off;

					case "1":
						return OnOff.On;

					default:
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strReadTarget.ToString() + " is not a valid selection case."));
						return OnOff.On;
				}
			}

			internal double GetVideoBandwidthMHz()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying for the current Video Bandwidth value..."));
                errorCode = this.common.ReadDevice(":SENSe:BANDwidth:VIDeo?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("An error occurred while attempting to query the current Video Bandwidth.")); }
				// Scaled to MHz: "3E+05" gives 0.3. On parse failure this getter returns the
				// literal -99, not defaultValue as most getters here do, so callers must check for
				// -99.
				try { return Convert.ToDouble(strReadTarget, CultureInfo.InvariantCulture) / 1e6; }
				catch { return -99;}
			}

			internal void SetVideoBandwidthAuto(OnOff value)
			{
				Errors errorCode = Errors.NoError;
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Video Bandwidth Auto State..."));
                // As with the resolution bandwidth auto setter, the enum member name is sent as
                // written, for example "On" or "Off".
                errorCode = this.common.WriteDevice(string.Format(":SENSe:BANDwidth:VIDeo:AUTO {0}", value));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Video Bandwidth Auto State.")); }
			}

			internal void SetVideoBandwidthMHz(double value)
			{
				Errors errorCode = Errors.NoError;
				String strUnits = "MHz";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Video Bandwidth..."));
                // A value of 0.3 becomes ":SENSe:BANDwidth:VIDeo 0.3 MHz". This unit has no
                // leading space, so the space comes from the format string.
                errorCode = this.common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:BANDwidth:VIDeo {0} {1}", value, strUnits));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Video Bandwidth.")); }
			}

			internal double GetVideoBandwidthRatio()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying the Video Bandwidth Ratio..."));
                errorCode = this.common.ReadDevice(":SENSe:BANDwidth:VIDeo:RATio?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query the Video Bandwidth Ratio.")); }
				// The ratio is returned without scaling. Unparsable text returns the literal -99,
				// the same fallback as the video bandwidth query.
				try { return Convert.ToDouble(strReadTarget, CultureInfo.InvariantCulture); }
				catch { return -99; }
			}

			internal void SetVideoBandwidthRatio(double value)
			{
				Errors errorCode = Errors.NoError;
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Video Bandwidth Ratio..."));
                // The ratio is sent with no unit.
                errorCode = this.common.WriteDevice(string.Format(CultureInfo.InvariantCulture, ":SENSe:BANDwidth:VIDeo:RATio {0}", value));
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Video Bandwidth Ratio.")); }
			}
			// End Video Bandwidth ***********************************************************

			// Input **************************************************************************
			internal PxaSaInputCoupling GetInputCoupling()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying the Input Coupling setting..."));
                errorCode = this.common.ReadDevice(":INPut:COUPling?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query the Input Coupling setting.")); }
				// The reply is uppercased before matching. Any text other than AC or DC is logged
				// and reported as AC.
				switch (strReadTarget.ToUpper().ToString())
				{ 
					case "AC":
						return PxaSaInputCoupling.AC;

					case "DC":
						return PxaSaInputCoupling.DC;

					default:
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strReadTarget.ToString() + " is not a valid selection case."));
						return PxaSaInputCoupling.AC;
				}
			}

			internal void SetInputCoupling(PxaSaInputCoupling value)
			{
				Errors errorCode = Errors.NoError;
				String strTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Input Coupling..."));
				// The default branch sends AC, which matches the getter's fallback, and it logs
				// the enum value it did not recognize.
				switch (value)
				{ 
					case PxaSaInputCoupling.AC:
						strTarget = "AC";
						break;
							
					case PxaSaInputCoupling.DC:
						strTarget = "DC";
						break;

					default:
						strTarget = "AC";
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				} 				
                errorCode = this.common.WriteDevice(string.Format(":INPut:COUPling {0}", strTarget));
				if(errorCode!=Errors.NoError){ this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Input Coupling.")); }
			}
			// End Input **********************************************************************

			// Display ************************************************************************
			internal OnOff GetDisplayLineState()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying the Display Line State..."));
                errorCode = this.common.ReadDevice(":DISPlay:WINDow:TRACe:Y:DLINe:STATe?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error has occurred while attempting to query the Display Line State.")); }
				// Both the numeric and the word forms of the state are accepted, in any case.
				// Unrecognized text returns Off without logging, unlike the other getters here.
				switch (strReadTarget.ToUpper().ToString())
				{
					case "0":
					case "OFF":
						return OnOff.Off;

					case "1":
					case "ON":
						return OnOff.On;

					default:
						return OnOff.Off;
				}
			}

			internal void SetDisplayLineState(OnOff value)
			{
				Errors errorCode = Errors.NoError;
				String strTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Display Line State..."));
				// The word form is sent, not 0 or 1. An enum value outside Off and On is logged
				// and sent as OFF.
				switch (value)
				{
					case OnOff.Off:
						strTarget = "OFF";
						break;

					case OnOff.On:
						strTarget = "ON";
						break;

					default:
						strTarget = "OFF";
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				}
                // Example: OnOff.On becomes ":DISPlay:WINDow:TRACe:Y:DLINe:STATe ON".
                errorCode = this.common.WriteDevice(string.Format(":DISPlay:WINDow:TRACe:Y:DLINe:STATe {0}", strTarget));
				if(errorCode!=Errors.NoError){ this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Display Line State.")); }
			}
			// End Display ********************************************************************

			// Timebase ***********************************************************************
			internal PxaSaIntExt GetTimebaseSource()
			{
				Errors errorCode = Errors.NoError;
				String strReadTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Querying for the Timebase Source..."));
                errorCode = this.common.ReadDevice(":SENSe:ROSCillator:SOURce:TYPE?", ref strReadTarget);
				if (errorCode != Errors.NoError) { this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to query for the Timebase Source.")); }
				// Three sources are recognized after uppercasing. Any other reply is logged and
				// reported as Sens.
				switch (strReadTarget.ToUpper().ToString())
				{ 
					case "INT":
						return PxaSaIntExt.Int;

					case "EXT":
						return PxaSaIntExt.Ext;

					case "SENS":
						return PxaSaIntExt.Sens;

					default:
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(strReadTarget.ToString() + " is not a valid selection case."));
						return PxaSaIntExt.Sens;
				}
			}

			internal void SetTimebaseSource(PxaSaIntExt value)
			{
				Errors errorCode = Errors.NoError;
				String strTarget = "";
				this.common.LogDebugInfo(LogVerbosityEnum.DebugVerbose, this.common.createLogMessage("Setting the Timebase Source..."));
				// The default branch sends SENS, which matches the getter's fallback, so an enum
				// value outside the three named cases still produces a complete command.
				switch (value)
				{ 
					case PxaSaIntExt.Ext:
						strTarget = "EXT";
						break;
							
					case PxaSaIntExt.Int:
						strTarget = "INT";
						break;

					case PxaSaIntExt.Sens:
						strTarget = "SENS";
						break;

					default:
						strTarget = "SENS";
						common.LogDebugInfo(LogVerbosityEnum.Error, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				} 				
                // Example: PxaSaIntExt.Ext becomes ":SENSe:ROSCillator:SOURce:TYPE EXT".
                errorCode = this.common.WriteDevice(string.Format(":SENSe:ROSCillator:SOURce:TYPE {0}", strTarget));
				if(errorCode!=Errors.NoError){ this.common.LogDebugInfo(LogVerbosityEnum.Error, this.common.createLogMessage("An error occurred while attempting to set the Timebase Source.")); }
			}
			// End Timebase *******************************************************************
		}
	}
}
