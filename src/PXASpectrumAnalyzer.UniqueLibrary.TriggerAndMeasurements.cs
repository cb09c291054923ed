/*
 * Builds SCPI command strings for a PXA spectrum analyzer and sends them through the shared
 * `common` object's WriteDevice and ReadDevice calls. The areas covered are the center-frequency
 * step, swept trigger setup, measurement configuration, raw measurement reads, system and
 * application queries, and analog demodulation bandwidth and display settings. Setters turn enum
 * arguments into SCPI long-form keywords through small converter methods, then format those
 * keywords into the command path. Every method logs a message before it talks to the instrument
 * and logs again on a non-success code. No error is thrown or returned to the caller, so a failed
 * write looks the same as a good one from outside. Query methods hand back the instrument's reply
 * unparsed, leaving interpretation to the caller.
 */
namespace Agilent.Etms.Drivers
{
	using System;
	using Agilent.Etms.Drivers.Interfaces;
	using Agilent.Etms.MeasurementDrivers.Interfaces;
	using Agilent.Apa.MfgTools.MfgUtils;
	using System.Globalization;

	/// <summary>
	/// InstrumentDriver for "PXA Spectrum Analyzer" instruments
	/// </summary>
	public partial class PXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IPXASpectrumAnalyzer
	{
		public partial class PxaSaUniqueLibrary_xx
		{
			#region Sets

			    #region Center Freq

			        /// <summary>
			        /// The value is always sent in MHz, so a caller passing 2.5 produces
			        /// ":SENSe:FREQuency:CENTer:STEP:INCRement 2.5 MHz". No range check is made
			        /// here, so any double reaches the instrument as given.
			        /// </summary>
			        internal void SetCenterFreqStepSize( double value )
			        {
			        	Errors error = Errors.ETMS_SUCCESS;
			        	string units = "MHz";            	
			        	
			        	this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting the Center Frequency Step Size..." ) );
			        	// InvariantCulture keeps the decimal point as '.' so 2.5 is not written as
			        	// "2,5" on a machine with a comma-decimal culture, which the instrument
			        	// would not parse as intended.
			        	error = this.common.WriteDevice( String.Format( CultureInfo.InvariantCulture, ":SENSe:FREQuency:CENTer:STEP:INCRement {0} {1}", value, units ) );
			        	// A failed write is only logged at LOG_LOW; the method returns normally
			        	// either way, so callers cannot detect the failure.
			        	if( error != Errors.ETMS_SUCCESS )
			        	{
			        		this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to set the Center Frequency Step Size." ) );
			        	}
			        }
			    #endregion Center Freq

				#region Trigger

					#region Swept

						/// <summary>
						/// Reads the swept trigger source and maps the reply to the enum. The reply
						/// is upper-cased and matched in its short or its long form.
						/// </summary>
						internal PxaSaSweptTriggerSource GetSweptTriggerSource()
						{
							Errors error = Errors.ETMS_SUCCESS;
							string retVal = "";
							
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Getting the Swept Trigger Source..." ) );
							// The reply is written into retVal through the ref argument and then
							// matched below; the read result only decides whether a failure is
							// logged.
							error = this.common.ReadDevice( "TRIG:SOUR?", ref retVal );
							if( error != Errors.ETMS_SUCCESS )
							{
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to get the Swept Trigger Source." ) );
							}
							//EXTernal1|EXTernal2|FRAMe|IMMediate|LAN|LINE|RFBurst|VIDeo
							switch( retVal.ToString().ToUpper() )
							{
								case "EXT1":
								case "EXTERNAL1":
									return PxaSaSweptTriggerSource.EXT1;
								
								case "EXT2":
								case "EXTERNAL2":
									return PxaSaSweptTriggerSource.EXT2;
								
								case "FRAM":
								case "FRAME":
									return PxaSaSweptTriggerSource.FRAMe;
								
								case "IMM":
								case "IMMEDIATE":
									return PxaSaSweptTriggerSource.IMMEDIATE;
								
								case "RFB":
								case "RFBURST":
									return PxaSaSweptTriggerSource.RFBURST;
								
								case "VID":
								case "VIDEO":
									return PxaSaSweptTriggerSource.VIDEO;
								
								case "LAN":
									return PxaSaSweptTriggerSource.LAN;
								
								case "LINE":
									return PxaSaSweptTriggerSource.LINE;
								
								// Any reply not listed, such as an empty string, falls here and
								// reads as IMMEDIATE, so the return value alone cannot separate a
								// true immediate source from an unmatched reply.
								default:
									return PxaSaSweptTriggerSource.IMMEDIATE;
							}
						}

						/// <summary>
						/// The enum goes through ConvertSweptTriggerSourceEnum, so RFBURST becomes
						/// the command "TRIG:SOUR RFBurst". The command holds only keywords, so no
						/// culture is passed to String.Format.
						/// </summary>
						internal void SetSweptTriggerSource( PxaSaSweptTriggerSource triggerSource )
						{
							Errors error = Errors.ETMS_SUCCESS;
							string Src = ConvertSweptTriggerSourceEnum( triggerSource );
							
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting the Swept Trigger Source..." ) );
							error = this.common.WriteDevice( String.Format( "TRIG:SOUR {0}", Src ) );
							if( error != Errors.ETMS_SUCCESS )
							{
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to set the Swept Trigger Source." ) );
							}
						}

						/// <summary>
						/// Maps each swept trigger source to its SCPI long form, whose capital
						/// letters mark the short form the instrument may echo back. For example,
						/// "RFBurst" may come back as "RFB", which GetSweptTriggerSource matches.
						/// The initial " " is always replaced because the switch has a default, and
						/// any unlisted value is sent as "IMMediate".
						/// </summary>
						internal string ConvertSweptTriggerSourceEnum( PxaSaSweptTriggerSource source )
						{
							string retVal = " ";
							
							//EXTernal1|EXTernal2|FRAMe|IMMediate|LAN|LINE|RFBurst|VIDeo
							switch( source )
							{
								case PxaSaSweptTriggerSource.EXT1:
									retVal = "EXTernal1";
									break;
								case PxaSaSweptTriggerSource.EXT2:
									retVal = "EXTernal2";
									break;
								case PxaSaSweptTriggerSource.FRAMe:
									retVal = "FRAMe";
									break;
								case PxaSaSweptTriggerSource.IMMEDIATE:
									retVal = "IMMediate";
									break;
								case PxaSaSweptTriggerSource.LAN:
									retVal = "LAN";
									break;
								case PxaSaSweptTriggerSource.LINE:
									retVal = "LINE";
									break;
								case PxaSaSweptTriggerSource.RFBURST:
									retVal = "RFBurst";
									break;
								case PxaSaSweptTriggerSource.VIDEO:
									retVal = "VIDeo";
									break;
								default:
									retVal = "IMMediate";
									break;
							}
							return retVal;
						}

						/// <summary>
						/// Produces the source keyword that becomes a path segment in the
						/// ":TRIGger:SEQuence:{source}:..." commands built by the delay-state,
						/// delay and slope setters. Its list is the swept source list without
						/// IMMediate, and an unlisted value yields "LINE" rather than "IMMediate".
						/// </summary>
						internal string ConvertSweptTriggerPolarySourceEnum( PxaSaSweptTriggerPolaritySource source )
						{
							string retVal = " ";
							
							//EXTernal1|EXTernal2|FRAMe|LAN|LINE|RFBurst|VIDeo
							switch( source )
							{
								case PxaSaSweptTriggerPolaritySource.EXT1:
									retVal = "EXTernal1";
									break;
								case PxaSaSweptTriggerPolaritySource.EXT2:
									retVal = "EXTernal2";
									break;
								case PxaSaSweptTriggerPolaritySource.FRAMe:
									retVal = "FRAMe";
									break;
								case PxaSaSweptTriggerPolaritySource.LAN:
									retVal = "LAN";
									break;
								case PxaSaSweptTriggerPolaritySource.LINE:
									retVal = "LINE";
									break;
								case PxaSaSweptTriggerPolaritySource.RFBURST:
									retVal = "RFBurst";
									break;
								case PxaSaSweptTriggerPolaritySource.VIDEO:
									retVal = "VIDeo";
									break;
								default:
									retVal = "LINE";
									break;
							}
							return retVal;
						}

						/// <summary>
						/// Overload for sources whose trigger level is given in volts. EXT2 maps to
						/// "EXTernal2", and EXT1 or any other value maps to "EXTernal1".
						/// </summary>
						internal string ConvertSweptTriggerLevelSourceEnum( PxaSaSweptTriggerLevelSourceVolts source )
						{
							string retVal = "";
							
							//EXTernal1|EXTernal2
							switch( source )
							{
								case PxaSaSweptTriggerLevelSourceVolts.EXT1:
									retVal = "EXTernal1";
									break;
								case PxaSaSweptTriggerLevelSourceVolts.EXT2:
									retVal = "EXTernal2";
									break;
								default:
									retVal = "EXTernal1";
									break;
							}
							return retVal;
						}

						/// <summary>
						/// Overload for sources whose level is given in dBm. Both the VIDEO case
						/// and the default return "VIDeo", so every input yields that keyword.
						/// </summary>
						internal string ConvertSweptTriggerLevelSourceEnum( PxaSaSweptTriggerLevelSourcedBm source )
						{
							string retVal = "";
							
							//VIDeo
							switch( source )
							{
								case PxaSaSweptTriggerLevelSourcedBm.VIDEO:
									retVal = "VIDeo";
									break;
								default:
									retVal = "VIDeo";
									break;
							}
							return retVal;
						}

						/// <summary>
						/// The source keyword names the command path and the OnOff value becomes
						/// the trailing word, with any value other than ON sent as OFF. For
						/// example, EXT2 with ON sends ":TRIGger:SEQuence:EXTernal2:DELay:STATE
						/// ON".
						/// </summary>
						internal void SetSweptTriggerDelayState( PxaSaSweptTriggerPolaritySource source , OnOff state )
						{
							Errors error = Errors.ETMS_SUCCESS;
							string Vstate = "";
							
							string Polarity = ConvertSweptTriggerPolarySourceEnum( source );
							
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting the Swept Trigger " + Polarity + " Delay State..." ) );
							switch( state )
							{
								case OnOff.OFF:
									Vstate = "OFF";
									break;
								case OnOff.ON:
									Vstate = "ON";
									break;
								default:
									Vstate = "OFF";
									break;
							}
							error = this.common.WriteDevice( String.Format( ":TRIGger:SEQuence:{0}:DELay:STATE {1}", Polarity, Vstate ) );
							if( error != Errors.ETMS_SUCCESS )
							{
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to set the swept trigger " + Polarity + " delay state." ) );
							}
						}

						/// <summary>
						/// The delay is always sent in milliseconds, so LINE with 0.5 sends
						/// ":TRIGger:SEQuence:LINE:DELay 0.5 ms". This call does not change the
						/// delay state; SetSweptTriggerDelayState is a separate command.
						/// </summary>
						internal void SetSweptTriggerDelaymSec( PxaSaSweptTriggerPolaritySource source , double value )
						{
							Errors error = Errors.ETMS_SUCCESS;
							string Polarity = ConvertSweptTriggerPolarySourceEnum( source );
							string units = "ms";
							
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting the Swept Trigger " + Polarity + " Delay..." ) );
							error = this.common.WriteDevice( String.Format( CultureInfo.InvariantCulture, ":TRIGger:SEQuence:{0}:DELay {1} {2}", Polarity, value, units ) );
							if( error != Errors.ETMS_SUCCESS )
							{
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to set the swept trigger " + Polarity + " Delay." ) );
							}
						}

						/// <summary>
						/// The slope keyword is NEGative only for NEGATIVE; POSITIVE and any other
						/// value send POSitive. For example, VIDEO with NEGATIVE sends
						/// ":TRIGger:SEQuence:VIDeo:SLOPe NEGative".
						/// </summary>
						internal void SetSweptTriggerPolarity( PxaSaSweptTriggerPolaritySource source , PxaSaTriggerPolarity polarity )
						{
							Errors error = Errors.ETMS_SUCCESS;
							string Slope = "";
							
							string Polarity = ConvertSweptTriggerPolarySourceEnum( source );
							
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting the Swept Trigger " + Polarity + " Slope Polarity..." ) );
							switch( polarity )
							{
								case PxaSaTriggerPolarity.NEGATIVE:
									Slope = "NEGative";
									break;
								case PxaSaTriggerPolarity.POSITIVE:
									Slope = "POSitive";
									break;
								default:
									Slope = "POSitive";
									break;
							}
							error = this.common.WriteDevice( String.Format( ":TRIGger:SEQuence:{0}:SLOPe {1}", Polarity, Slope ) );
							if( error != Errors.ETMS_SUCCESS )
							{
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to set the Swept Trigger " + Polarity + " Slope Polarity." ) );
							}
						}

						/// <summary>
						/// The level is sent with a fixed "V" unit on an external source path, so
						/// EXT1 with 1.2 sends ":TRIGger:SEQuence:EXTernal1:LEVel 1.2 V". No range
						/// check is done.
						/// </summary>
						internal void SetSweptTriggerLevelVolts( PxaSaSweptTriggerLevelSourceVolts source , double value )
						{
							Errors error = Errors.ETMS_SUCCESS;
							string units = "V";
							string srcName = ConvertSweptTriggerLevelSourceEnum( source );
							
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting the Swept Trigger" + srcName + " Level..." ) );
							error = this.common.WriteDevice( String.Format( CultureInfo.InvariantCulture, ":TRIGger:SEQuence:{0}:LEVel {1} {2}", srcName, value, units ) );
							if( error != Errors.ETMS_SUCCESS )
							{
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to set the Swept Trigger " + srcName + " Level." ) );
							}
						}

						/// <summary>
						/// The converter returns "VIDeo" for every input, so -25 sends
						/// ":TRIGger:SEQuence:VIDeo:LEVel -25 dBm" whatever source value is passed.
						/// </summary>
						internal void SetSweptTriggerLeveldBm( PxaSaSweptTriggerLevelSourcedBm source , double value )
						{
							Errors error = Errors.ETMS_SUCCESS;
							string units = "dBm";
							string srcName = ConvertSweptTriggerLevelSourceEnum( source );
							
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting the Swept Trigger" + srcName + " Level..." ) );
							error = this.common.WriteDevice( String.Format( CultureInfo.InvariantCulture, ":TRIGger:SEQuence:{0}:LEVel {1} {2}", srcName, value, units ) );
							if( error != Errors.ETMS_SUCCESS )
							{
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to set the Swept Trigger " + srcName + " Level." ) );
							}
						}
						/// <summary>
						/// Sends the bare ":ABORt" command with no arguments and no follow-up
						/// query; a write failure is only logged.
						/// </summary>
						internal void AbortSweep()
						{
							Errors error = Errors.ETMS_SUCCESS;
							
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Sending the Abort Measurement command..." ) );
							error = this.common.WriteDevice( ":ABORt" );
							if( error != Errors.ETMS_SUCCESS )
							{
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to send the Abort Measurement command." ) );
							}
						}


					#endregion Swept

				#endregion Trigger

			#endregion Sets

			#region Configures

				#region Measurement Type

					/// <summary>
					/// ACP, CHANNEL_POWER and ANALYZER map to the keywords ACP, CHPower and
					/// SANalyzer. Any other enum value leaves the name empty, so the text written
					/// is ":CONFigure:" with nothing after it.
					/// </summary>
					internal void ConfigureMeasurementType( PxaSaMeasurementType measType )
					{
						Errors error = Errors.ETMS_SUCCESS;
						string measTypeName = "";
						
						this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting Spectrum Analyzer Measurement Type..." ) );
						switch( measType )
						{
							case PxaSaMeasurementType.ACP:
								measTypeName = "ACP";
								break;
							case PxaSaMeasurementType.CHANNEL_POWER:
								measTypeName = "CHPower";
								break;
							case PxaSaMeasurementType.ANALYZER:
								measTypeName = "SANalyzer";
								break;
						} // End switch
						
						error = this.common.WriteDevice( String.Format( ":CONFigure:{0}", measTypeName ) );
						if( error != Errors.ETMS_SUCCESS )
						{
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_LOW, this.common.createLogMessage( "An error occurred while attempting to set the Spectrum Analyzer Measurement Type..." ) );
						}
					}

				#endregion Measurement Type

			#endregion Configures
			
			#region Reads

				#region ACP
					/// <summary>
					/// Sends a READ query and passes the raw reply back through the ref string
					/// without splitting or converting it. The field layout listed below describes
					/// how a caller would index the comma-separated values.
					/// </summary>
					internal void ReadACP( ref string acp )
					{
						Errors error = Errors.ETMS_SUCCESS;
						//		0		1		2		3		4		5		6		7		8		9		10		11		12
						// ACP1 dB,	ACP1dBm	ACP2dB	ACP2dBm	ACP3dB	ACP3dBm	ACP4dB	ACP4dBm	ACP5dB	ACP5dBm	ACP6dB	ACP6dBm
						//  Lower2  Lower2 Lower Lower  Lower1 Lower1 Carrier Carrier Upper1 Upper1 Upper  Upper2 Upper2
						
						this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying for ACP..." ) );
						error = this.common.ReadDevice( ":READ:ACP?", ref acp );
						if( error != Errors.ETMS_SUCCESS )
						{
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query for ACP." ) );
						}
					}
				#endregion ACP

				#region Channel Power
					/// <summary>
					/// Returns the channel power reply unparsed through the ref argument; on
					/// failure the method only logs, so the caller gets whatever ReadDevice left in
					/// the string.
					/// </summary>
					internal void ReadChannelPower( ref string chpower )
					{
						Errors error = Errors.ETMS_SUCCESS;
						
						this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying for Channel Power..." ) );
						error = this.common.ReadDevice( ":READ:CHPower:CHPower?", ref chpower );
						if( error != Errors.ETMS_SUCCESS )
						{
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query for Channel Power." ) );
						}
					}
				#endregion Channei Power

				#region PSD
							/// <summary>
							/// Same pattern as ReadChannelPower, but it queries the density result
							/// of the channel power measurement.
							/// </summary>
							internal void ReadChannelPowerSpectralDensity( ref string psd )
							{
								Errors error = Errors.ETMS_SUCCESS;
								
								this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying Channel Power Spectral Density..." ) );
								error = this.common.ReadDevice( ":READ:CHPower:DENSity?", ref psd );
								if( error != Errors.ETMS_SUCCESS )
								{
									this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query for Channel Power Spectral Density." ) );
								}
							}
				#endregion PSD


				/// <summary>
				/// Issues two separate READ queries, channel power first and then spectral density.
				/// A failure in the first is only logged, so the second query still runs.
				/// </summary>
				internal void ReadChannelPowerAndSpectralDensity( ref string chpower, ref string psd )
				{
					this.ReadChannelPower( ref chpower );
					this.ReadChannelPowerSpectralDensity( ref psd );
				}


				/// <summary>
				/// The mode keyword and trace number are joined with no separator. For a mode
				/// string "AM" and trace 1, the query is "READ:AM1?".
				/// </summary>
				internal void ReadAnalogDemodTrace( PxaSaAnalogDemodMode modType , PxaSaTraceNumber trace , ref string traceData )
				{
					Errors error = Errors.ETMS_SUCCESS;
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying the curent application options..." ) );
					string typeStr = this.SelectAnalogModulationType( modType );
					int traceNum = this.ConvertTraceEnum( trace );
					// The mode keyword and the integer trace number are joined directly into the
					// query, and the reply is passed back unparsed in traceData.
					error = this.common.ReadDevice( String.Format( "READ:{0}{1}?", typeStr, traceNum ), ref traceData );
					if( error != Errors.ETMS_SUCCESS ) this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query for the current application options." ) );
				}
			#endregion Reads
			
			#region Queries

				#region QueryCurrentApplicationOption

					/// <summary>
					/// Returns the reply string as received; a failed read is only logged, so an
					/// error can't be seen in the return value.
					/// </summary>
					internal string QueryCurrentApplicationOption()
					{
						Errors error = Errors.ETMS_SUCCESS;
						string response = "";
						
						this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying the curent application options..." ) );
						error = this.common.ReadDevice( ":SYStem:APPLication:CURRent:OPTion?", ref response );
						if( error != Errors.ETMS_SUCCESS )
						{
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query for the current application options." ) );
						}
						
						return response;
					}
				#endregion QueryCurrentApplicationOption

			#endregion Queries

			#region Misc

				#region QueryCurrentApplicationRevision

					/// <summary>
					/// Same pattern as QueryCurrentApplicationOption, for the revision of the
					/// current application.
					/// </summary>
					internal string QueryCurrentApplicationRevision()
					{
						Errors error = Errors.ETMS_SUCCESS;
						string response = "";
						
						this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying the current application revision..." ) );
						error = this.common.ReadDevice( ":SYStem:APPLication:CURRent:REVision?", ref response );
						if( error != Errors.ETMS_SUCCESS )
						{
							this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query for the current application revision." ) );
						}
						
						return response;
					}
				#endregion QueryCurrentApplicationRevision

				/// <summary>
				/// Returns the catalog of installed application names as one unparsed string.
				/// </summary>
				internal string QueryInstallAppsByModelNumber()
				{
					Errors error = Errors.ETMS_SUCCESS;
					string response = "";
					
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying for Installed Applications..." ) );
					error = this.common.ReadDevice( ":SYSTem:APPLication:CATalog:NAME?", ref response );
					if( error != Errors.ETMS_SUCCESS )
					{
						this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query for installed applications." ) );
					}
					
					return response;
				}

				/// <summary>
				/// Returns the instrument mode catalog reply as one string; any splitting into
				/// individual modes is left to the caller.
				/// </summary>
				internal string QueryInstrumentModeCatalog()
				{
					Errors error = Errors.ETMS_SUCCESS;
					string retVal = "";
					
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying the Instrument Modes..." ) );
					error = this.common.ReadDevice( ":INSTrument:CATalog?", ref retVal );
					if( error != Errors.ETMS_SUCCESS )
					{
						this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query for the instrument modes." ) );
					}
					
					return retVal;
				}

				/// <summary>
				/// Get the number of installed applications.
				/// </summary>
				/// <returns>The number of Installed Apps</returns>
				internal int QueryInstalledAppCount()
				{
					Errors error = Errors.ETMS_SUCCESS;
					int noResponse=0;
					
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Querying the number of Installed Apps..." ) );
					// Uses the int overload of ReadDevice, which fills noResponse directly from
					// the count reply; the variable starts at 0 before the call.
					error = this.common.ReadDevice( ":SYSTem:APPLication:CATalog:NAME:COUNt?", ref noResponse );
					if( error != Errors.ETMS_SUCCESS )
					{
						this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to query the number of installed apps." ) );
					}
					
					return noResponse;
				}


				/// <summary>
				/// Clamps the requested channel bandwidth to a range whose upper limit depends on
				/// the instrument firmware revision, then writes it for the chosen demod mode. The
				/// instrument is queried with *IDN? on every call, before the clamp is applied.
				/// </summary>
				internal void SetAnalogDemodChannelBWHz( PxaSaAnalogDemodMode modType , double frequency )
				{
					Errors error = Errors.ETMS_SUCCESS;
					string typeStr = "";
					string deviceIDN = "";
					// For early versions of the PXA (< A.14) the maximum channel BW was 80MHz
					// For newer versions of the PXA (>= A.14) the maximum channel BW was 140MHz
					double ver = 0.0;
					double threshold = 390.0;
					double maxChannelBW = 8e+7; // 80 megahertz

					error = this.common.ReadDevice( "*IDN?", ref deviceIDN );
					// The fourth comma-separated field of the *IDN? reply is split on '.', and its
					// second piece is taken as the revision number. For example, a field of
					// "A.14.01" gives verParts[1] = "14", so ver is 14.0.
					string[] idnParts = deviceIDN.Split( ',' );
					// get the version info
					deviceIDN = idnParts[3];
					string[] verParts = deviceIDN.Split( '.' );
					ver = Convert.ToDouble( verParts[1], CultureInfo.InvariantCulture);
					// Revision 14 and later raise the channel bandwidth cap from 8e7 Hz to 1.4e8
					// Hz (140 MHz). Earlier revisions keep the 8e7 default set above.
					if(ver>=14.0)maxChannelBW = 1.4e+8;

					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting Demod Channel Bandwidth..." ) );
					// Requests below 390 Hz are raised to 390, and requests above the cap are
					// lowered to it. For example, 100 becomes 390; 2e8 becomes 1.4e8 on revision
					// 14; 1e8 becomes 8e7 on revision 13.
					if( frequency < threshold )
					{
						frequency = threshold;
					} else if( frequency > maxChannelBW )
					{
						frequency = maxChannelBW;
					}
					typeStr = this.SelectAnalogModulationType( modType );
					// The clamped value goes out in Hz with no unit suffix and with invariant
					// formatting, so 8e7 is written as "80000000".
					error = this.common.WriteDevice( String.Format( CultureInfo.InvariantCulture, ":SENSe:{0}:BANDwidth:CHANnel {1}", typeStr, frequency ) );
					if( error != Errors.ETMS_SUCCESS ) this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to set the Demod Channel Bandwidth." ) );
				}

				/// <summary>
				/// Clamps the resolution bandwidth to the range 1 Hz through 8e6 Hz, with no
				/// revision check. For example, 0.5 becomes 1 and 1e7 becomes 8e6, while 3e4 passes
				/// unchanged; the result is then written under the demod mode's SENSe path.
				/// </summary>
				internal void SetAnalogDemodResBWHz( PxaSaAnalogDemodMode modType , double frequency )
				{
					Errors error = Errors.ETMS_SUCCESS;
					string typeStr = "";
					double minDemodResBW = 1.0;
					double maxDemodResBW = 8e+6;

					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting Demod Channel Bandwidth..." ) );
					if( frequency < minDemodResBW )
					{
						frequency = minDemodResBW;
					} else if( frequency > maxDemodResBW )
					{
						frequency = maxDemodResBW;
					}
					typeStr = this.SelectAnalogModulationType( modType );
					error = this.common.WriteDevice( String.Format( CultureInfo.InvariantCulture, ":SENSe:{0}:BANDwidth:RESolution {1}", typeStr, frequency ) );
					if( error != Errors.ETMS_SUCCESS ) this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to set the Demod Channel Bandwidth." ) );
				}

				/// <summary>
				/// Each enum is turned into a command fragment by its own helper. The window
				/// helper's string is placed straight after "WINDow" with no separator, so window
				/// "2" produces "WINDow2" in the path.
				/// </summary>
				internal void SeAnalogDemodtYAxisReferencePosition( PxaSaAnalogDemodMode modType , PxaSaWindow windowType , PxaSaReferencePosition refPosition )
				{
					Errors error = Errors.ETMS_SUCCESS;
		
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting Y Axis Reference Position..." ) );
					string typeStr = this.SelectAnalogModulationType( modType );
					string window = this.SelectWindowType( windowType );
					string refPos = this.SelectReferencePosition( refPosition );
					error = this.common.WriteDevice( String.Format( ":DISPlay:{0}:WINDow{1}:TRACe:Y:SCALE:RPOSition {2}", typeStr, window, refPos ) );
					if( error != Errors.ETMS_SUCCESS ) this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to set the Y Axis Reference Position." ) );
				}

				/// <summary>
				/// The level is written without clamping or units and formatted with
				/// InvariantCulture, so -10.5 stays "-10.5".
				/// </summary>
				internal void SetAnalogDemodYAxisReferenceLeveldBm( PxaSaAnalogDemodMode modType , PxaSaWindow windowType , double level )
				{
					Errors error = Errors.ETMS_SUCCESS;
		
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting Y Axis Reference Level" ) );
					string typeStr = this.SelectAnalogModulationType( modType );
					string window = this.SelectWindowType( windowType );
					error = this.common.WriteDevice( String.Format( CultureInfo.InvariantCulture, ":DISPlay:{0}:WINDow{1}:TRACe:Y:SCALe:RLEVel {2}", typeStr, window, level ) );
					if( error != Errors.ETMS_SUCCESS ) this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to set the Y Axis Reference Level." ) );
				}

				/// <summary>
				/// Works like SetAnalogDemodYAxisReferenceLeveldBm but sets the scale per division;
				/// the value is not range-checked here.
				/// </summary>
				internal void SetAnalogDemodScalePerDivision( PxaSaAnalogDemodMode modType , PxaSaWindow windowType , double scale )
				{
					Errors error = Errors.ETMS_SUCCESS;
		
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting Scale/Div" ) );
					string typeStr = this.SelectAnalogModulationType( modType );
					string window = this.SelectWindowType( windowType );
					error = this.common.WriteDevice( String.Format( CultureInfo.InvariantCulture, ":DISPlay:{0}:WINDow{1}:TRACe:Y:SCALe:PDIVision {2}", typeStr, window, scale ) );
					if( error != Errors.ETMS_SUCCESS ) this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to set the Scale/Div." ) );
				}

				/// <summary>
				/// The units enum is placed into the command by String.Format, which writes the
				/// name of the enum member as the unit keyword.
				/// </summary>
				internal void SetAnalogDemodDisplayUnits( PxaSaAnalogDemodMode modType , PxaSaDistortionUnits units )
				{
					Errors error = Errors.ETMS_SUCCESS;
		
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting Demod display units" ) );
					string typeStr = this.SelectAnalogModulationType( modType );
					error = this.common.WriteDevice( String.Format( ":DISPlay:{0}:VIEW:DISTortion:UNIT {1}", typeStr, units ) );
					if( error != Errors.ETMS_SUCCESS ) this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to set Demod display units." ) );
				}

				/// <summary>
				/// The OnOff value is converted by SelectOnOrOff and becomes the trailing word of
				/// the metrics-window state command for the chosen demod mode.
				/// </summary>
				internal void DisplayAnalogModulationRateMetrics( PxaSaAnalogDemodMode modType , OnOff state )
				{
					Errors error = Errors.ETMS_SUCCESS;
		
					this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "Setting Modulation Rate Metrics Window display state" ) );
					string typeStr = this.SelectAnalogModulationType( modType );
					string stateVal = this.SelectOnOrOff( state );
					error = this.common.WriteDevice( String.Format( ":DISPlay:{0}:VIEW:METRics:MRATe:STATe {1}", typeStr, stateVal ) );
					if( error != Errors.ETMS_SUCCESS ) this.common.LogDebugInfo( LogVerbosityEnum.LOG_MID, this.common.createLogMessage( "An error occurred while attempting to set Modulation Rate Metrics Window display state." ) );
				}

			#endregion Misc
		}
	}
}
