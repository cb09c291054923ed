/*
 * Drives a power meter whose channels are addressed by number, by building SCPI command strings
 * and passing them to the shared CommonLibrary_xx write and read calls, which also do all the
 * logging. Initialize must run first, because every other member dereferences the references it
 * stores. The zero and calibrate routines raise the DIO timeout, may prompt the operator through
 * IConnect, clear status with *CLS, arm *ESE, send the command, and judge the result from the
 * SYSTem:ERRor? reply or the query reply. The setters each append the channel number from
 * ConvertChannelEnum and one keyword chosen by a switch. They then write a single command and only
 * log a failed write; they do not return it.
 */
using System ;
using System.Windows.Forms ;
using System.Globalization ;
using System.Text ;
using Agilent.Apa.MfgTools.MfgUtils ;
using Agilent.Etms.Drivers.Interfaces ;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
	/// <summary>
	/// Keeps no state of its own besides the four references stored by Initialize, so one instance
	/// can serve any channel in turn.
	/// </summary>
	public class PwrMtrUniqueLibrary_xx
	{
		/// <summary>
		/// Only its TimeOutmSec is used: long operations save it, raise it, and later write the
		/// saved value back.
		/// </summary>
		internal IDirectIO DIO;
		/// <summary>
		/// Carries every device write and read and all logging; each method checks the returned
		/// Errors value only to decide whether to log.
		/// </summary>
		internal CommonLibrary_xx common;
		/// <summary>
		/// Used only by IsCalibrating, to test one bit of the calibrating condition register.
		/// </summary>
		internal BinaryFunctions_xx binaryLibrary;
		/// <summary>
		/// Shows the operator prompts; TryConnect and TryReconnect return the chosen button through
		/// an out parameter, and that value steers the zero and calibrate loops.
		/// </summary>
		internal IConnect driverConnect;

		/// <summary>
		/// Stores the references without checking them, so a null passed here shows up later as a
		/// NullReferenceException in whichever member uses it first.
		/// </summary>
		public void Initialize ( IDirectIO mDirectIO,
								 CommonLibrary_xx commonLib,
							     BinaryFunctions_xx binaryLib,
								 IConnect driverConnectRef )
		{
			this.DIO = mDirectIO ;
			this.common = commonLib ;
			this.binaryLibrary = binaryLib ;
			this.driverConnect = driverConnectRef ;
		}

		// Calibrates a Power Meter channel and returns a value indicating the result of the calibration attempt.

		public PwrMtrChannelCal CalibratePowerMeter ( PwrMtrChannel channel,
													  DisplayUserPrompt displayUserPrompt )
		{
			Errors retCode = Errors.Success;
			int channelNumber = ConvertChannelEnum ( channel );
			// Saved on entry so the raised bus timeout can be written back once calibration has
			// finished.
			double currentTimeOut = DIO.TimeOutmSec ;
			int delay = 100; // 100 mSec
			double timeOut = 35000; // 35 seconds to not try to do anything on the bus while it's zeroing
			// Starts at OK so that, with prompts hidden, the calibration runs without asking the
			// operator anything.
			DialogResult returnCode = DialogResult.OK ;
			bool PromptOK = false;

			string windowLetter = convertChannelNumberToLetter ( channelNumber ) ;

			// Default settings on the warning and debug logs for a successful functional call.

			PwrMtrChannelCal returnValue = PwrMtrChannelCal.Else; // PwrMtrChannelCal --> 3  
			// The channel number and the AUTO ONCE option are appended only after the operator
			// confirms.
			StringBuilder command = new StringBuilder ( "CALibration" ) ;

			// Raised before the prompt so the blocking reads made while the sensor calibrates do
			// not time out.
			DIO.TimeOutmSec = timeOut;

			if ( displayUserPrompt == DisplayUserPrompt.Show )
				PromptOK = true;

			// The sensor has to sit on the reference output; a Cancel here skips everything inside
			// the if below.
			if ( PromptOK )
				driverConnect.TryConnect ( "PS_" + windowLetter,
						"Connect Power Sensor connected to Channel " + windowLetter + 
						" to the Power Reference Output on the Power Meter ",
						"Calibrate Power Meter",
						MessageBoxButtons.OKCancel,MessageBoxDefaultButton.Button1,
						out returnCode);

			if ( returnCode == DialogResult.OK )
			{
				common.LogInfo ( LogVerbosityEnum.Normal,
					"Calibrating the Power Sensor...",
					5);

				// For a channel whose enum value is 1, the command becomes "CALibration1:AUTO
				// ONCE".
				command.Append ( channelNumber) ;
				command.Append ( ":AUTO ONCE");

				// *CLS empties the meter's error queue, so the -231 check below sees only errors
				// raised during this calibration.
				ClearStatus ( ) ;

				// *ESE 1 enables only the Operation Complete bit of the standard event status
				// register.
				StandardEventEnableRegister = 1 ;

				do // 1 - Send the Auto Zero SCPI Commands and wait for completion
				{
					// Each retry sends the command again, and retCode then holds this write's
					// result, replacing the OperationNotCompleted set by the previous failed pass.
					retCode = common.WriteDevice ( command.ToString( ) );

					// The short pause gives the meter time to raise its calibrating bit before the
					// bit is polled.
					common.waitmSec ( delay ) ;

					// Polls every 100 ms for as long as IsCalibrating reports the channel's bit as
					// set.
					while ( IsCalibrating ( channel ) )
						common.waitmSec ( delay ) ;

					// The read takes the oldest entry from the SCPI error queue. A -231 there
					// marks the calibration as failed, and any other reply, including an empty
					// one, counts as a pass.
					if ( SystemErrorMessage.Contains ( "-231" ) )
					{
						common.LogInfo ( LogVerbosityEnum.Debug,
										 "Calibration Power Sensor indicated a Failed condition." ) ;

						// With prompts, Retry keeps returnCode away from Cancel and repeats the
						// loop, while Cancel ends it. Without prompts the first failure ends the
						// loop.
						if ( PromptOK )
						{
							driverConnect.TryConnect ( "PS_" + windowLetter,
								"Calibrate Failed for Power Sensor connected to Channel " + windowLetter + ", Press the Retry button to try again or press Cancel.",
								"Calibrate Power Meter",
								MessageBoxButtons.RetryCancel,MessageBoxDefaultButton.Button1,
								out returnCode);

							// Records the failure so the debug log after the loop fires if the
							// operator stops retrying.
							retCode = Errors.OperationNotCompleted ;
						}
						else
						{
							returnCode = DialogResult.Cancel ;
						}

						returnValue = PwrMtrChannelCal.Fail ;
					}
					else // 3 - Calibration passed - exit this do/while loop
					{
						common.LogInfo ( LogVerbosityEnum.Normal,
										 "Calibration Power Sensor indicated a Passed condition." ) ;

						returnValue = PwrMtrChannelCal.Pass ;

						// Setting Cancel is how the pass path leaves the do/while; no prompt is
						// shown here.
						returnCode = DialogResult.Cancel ;
					}
				}
				while ( returnCode != DialogResult.Cancel ) ;

				// This prompt overwrites returnCode, but the loop has already ended and the
				// outcome is held in returnValue.
				if ( PromptOK )
					driverConnect.TryReconnect ( "PS_" + windowLetter,
						"Re-Connect Power Sensor connected to Channel " + windowLetter + " to it's original location",
						"Calibrate Power Meter",
						MessageBoxButtons.OK,MessageBoxDefaultButton.Button1,
						out returnCode);

				// retCode holds either the last write's result or OperationNotCompleted after the
				// operator cancelled a retry.
				if ( retCode != Errors.Success )
				{
					common.LogDebugInfo ( LogVerbosityEnum.Debug,
										  common.createLogMessage ( "An error occurred while attempting to Calibrate the device." ) ) ;
				}

				// Writes back the timeout saved on entry, once the calibration and the reconnect
				// prompt are done.
				DIO.TimeOutmSec = currentTimeOut;
			}

			return returnValue ;
		}

		// Zeros a Power Meter channel and returns a value indicating the result of the zero attempt.

		public PwrMtrChannelCal ZeroPowerMeter ( PwrMtrChannel channel,
												 DisplayUserPrompt displayUserPrompt )
		{
			Errors retCode = Errors.Success ;
			int channelNumber = ConvertChannelEnum ( channel );
			double currentTimeOut = DIO.TimeOutmSec;
			// Passed to waitmSec right after the zero command, so this fixed wait comes before the
			// completion query.
			int delay = 50000;
			// The 30000 timeout also limits how long the *OPC? read below may block.
			double timeOut = 30000;
			DialogResult returnCode = DialogResult.OK ;
			bool PromptOK = false;

			string windowLetter = convertChannelNumberToLetter ( channelNumber ) ;

			// Default settings on the warning and debug logs for a successful functional call.

			PwrMtrChannelCal returnValue = PwrMtrChannelCal.Else; // PwrMtrChannelCal --> 3
			StringBuilder command = new StringBuilder ( "CALibration" ) ;

			DIO.TimeOutmSec = timeOut;

			if ( displayUserPrompt == DisplayUserPrompt.Show )
				PromptOK = true;

			// The sensor has to be away from any power source while zeroing; a Cancel here skips
			// the zero.
			if ( PromptOK )
				driverConnect.TryConnect ( "PS_" + windowLetter,
					"Disconnect Power Sensor connected to Channel " + windowLetter + " from any Power Source...",
					"Zero Power Meter",
					MessageBoxButtons.OKCancel,MessageBoxDefaultButton.Button1,
					out returnCode);

			if ( returnCode == DialogResult.OK )
			{
				common.LogInfo ( LogVerbosityEnum.Normal,
					"Zero'ing the Power Sensor...",
					10);

				// Builds "CALibration<n>:ZERO:AUTO ONCE", with the same channel number used in the
				// prompt texts.
				command.Append ( ConvertChannelEnum ( channel ) ) ;
				command.Append ( ":ZERO:AUTO ONCE" ) ;

				ClearStatus ( ) ;

				StandardEventEnableRegister = 1 ;

				// Unlike calibration, the zero command is sent only once, with no retry loop.
				retCode = common.WriteDevice ( command.ToString( ) ) ;

				common.waitmSec ( delay ) ;

				// The meter answers *OPC? only after its pending operations finish, so this call
				// holds the method until then or until the timeout; its boolean result is not
				// used.
				GetOperationComplete();

				common.LogInfo ( LogVerbosityEnum.Normal,
								 "Zeroing Power Meter --> COMPLETE" ) ;

				// A "-231" reply (Unable to Zero) leaves the result at Else; any other reply is a Pass.
				if ( !SystemErrorMessage.Contains ( "-231" ) )
				{
					returnValue = PwrMtrChannelCal.Pass;
				}

				if ( PromptOK )
					driverConnect.TryReconnect ( "PS_" + windowLetter,
						"Re-Connect Power Sensor connected to Channel " + windowLetter + " to it's original location",
						"Zero Power Meter",
						MessageBoxButtons.OK,MessageBoxDefaultButton.Button1,
						out returnCode);

				// retCode reflects only the zero write; the -231 check above changes the returned
				// value but not this log.
				if ( retCode != Errors.Success )
					common.LogInfo ( LogVerbosityEnum.Debug,
									 "An error occurred while attempting to zero the device." ) ;
				else
					common.LogInfo ( LogVerbosityEnum.Normal,
									 "Power Sensor Zero Complete -> SUCCESSFUL" ) ;

				// Writes back the timeout saved on entry once the zero and the reconnect prompt
				// are done.
				DIO.TimeOutmSec = currentTimeOut;
			}

			return returnValue;
		}

		// Zeros, then calibrates an OTMS-enabled power meter and returns a value indicating the result of the attempt.

		public PwrMtrChannelCal ZeroAndCalibrate ( PwrMtrChannel channel,
												   DisplayUserPrompt displayUserPrompt )
		{
			Errors retCode = Errors.Success ;
			int channelNumber = ConvertChannelEnum ( channel );
			// Holds the reply to each query in the loop; the switch reads it after every pass.
			string queryResult = "";
			double currentTimeOut = DIO.TimeOutmSec;
			// A single 50000 timeout covers both the zero and the calibration, because they run
			// inside one blocking query.
			double timeOut = 50000;
			bool PromptOK = false;
			DialogResult returnCode = DialogResult.OK ;

			string windowLetter = convertChannelNumberToLetter ( channelNumber ) ;

			// Default settings on the warning and debug logs for a successful functional call.

			PwrMtrChannelCal returnValue = PwrMtrChannelCal.Else;
			StringBuilder readCommand = new StringBuilder ( "CALibration" ) ;

			DIO.TimeOutmSec = timeOut;
			// Logged before the prompt, so it appears even when the operator cancels.
			common.LogInfo ( LogVerbosityEnum.Normal,
							 "Zeroing and Calibrating the Power Meter...",
							 15 ) ;

			if ( displayUserPrompt == DisplayUserPrompt.Show )
				PromptOK = true;

			if ( PromptOK == true )
				driverConnect.TryConnect ( "PS_" + windowLetter,
						"Connect Power Sensor connected to Channel " + windowLetter + 
						" to the Power Reference Output on the Power Meter ",
						"Calibrate Power Meter",
						MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1,
						out returnCode ) ;

			if ( returnCode == DialogResult.OK )
			{
				// For a channel whose enum value is 1, the query is "CALibration1:ALL?", which
				// zeros and calibrates and then replies with the outcome.
				readCommand.Append ( ConvertChannelEnum ( channel ).ToString( ) ) ;
				readCommand.Append ( ":ALL?" ) ;

				// Clears the error queue once before the loop, so a -231 read after a failure
				// comes from this run or from one of its retries.
				ClearStatus ( ) ;
				do
				{
					// Each pass, including a retry, runs the whole query again, and retCode then
					// holds that read's result.
					retCode = common.ReadDevice ( readCommand.ToString( ),
					                              ref queryResult ) ;

					// Replies are compared after conversion to uppercase. Only exact "+0" (pass)
					// and "+1" (fail) are recognised. Any other reply, such as one with a
					// trailing newline or an empty string after a read error, takes the default
					// branch, which ends the loop and leaves the result at Else.
					switch ( queryResult.ToUpper() )
					{
						case "+0":
							common.LogDebugInfo ( LogVerbosityEnum.Debug,
												 common.createLogMessage ( "Zero and Calibration returned a Passed condition." ) ) ;
							returnValue = PwrMtrChannelCal.Pass;
							// Cancel here only ends the loop.
							returnCode = DialogResult.Cancel;
						break;

						// Add an OK and a Retry button if the display window option is used
				
						case "+1":
							// A failed run sets no Fail result here: returnValue stays Else unless
							// the error queue reports -231, which turns it into Warning.
							common.LogDebugInfo ( LogVerbosityEnum.Debug,
												 common.createLogMessage ( "Zero and Calibration returned a Failed condition." ) ) ;
							// With prompts, Retry repeats the query and Cancel ends the loop;
							// without prompts the loop ends after this failure.
							if ( PromptOK == true )
							{
								driverConnect.TryConnect ( "PS_" + windowLetter,
									"Zero and Calibrate Failed for Power Sensor connected to Channel " + windowLetter + ", Press the Retry button to try again or press Cancel.",
									"Calibrate Power Meter",
									MessageBoxButtons.RetryCancel,MessageBoxDefaultButton.Button1,
									out returnCode);
	
								retCode = Errors.OperationNotCompleted;
							}
							else
							{
								returnCode = DialogResult.Cancel;
							}

							// Try to decode an potential return of -231, "Hardware Missing;Zero and Cal failed to complete" if a power sensor is missing.
		
							if ( SystemErrorMessage.Contains ( "-231" ) )
				            {
					            returnValue = PwrMtrChannelCal.Warning;
				            }

							// Set on both the prompt and no-prompt paths, so the debug log below
							// fires unless a later retry's read replaces this value.
							retCode = Errors.OperationNotCompleted ;

						break;

						default:
							returnCode = DialogResult.Cancel;
						break;
					}
				}
				while ( returnCode != DialogResult.Cancel ) ;

				// The reconnect prompt's button is written into returnCode, but the loop is
				// already over by then.
				if ( PromptOK == true )
					driverConnect.TryReconnect ( "PS_" + windowLetter,
						"Re-Connect Power Sensor connected to Channel " + windowLetter + " to it's original location",
						"Calibrate Power Meter",
						MessageBoxButtons.OK,MessageBoxDefaultButton.Button1,
						out returnCode);

				if ( retCode != Errors.Success )
					common.LogDebugInfo ( LogVerbosityEnum.Debug,
										  common.createLogMessage ( "An error occurred while attempting to zero and Calibrate the device." ) ) ;

				// Writes back the timeout saved on entry after the loop and the reconnect prompt.
				DIO.TimeOutmSec = currentTimeOut;
			}

			// Logged on every path, including when the operator cancelled the first prompt.
			common.LogInfo ( LogVerbosityEnum.Normal,
							 "Zeroing and Calibrating complete" ) ;

			return returnValue;
		}

		// Converts the enumeration value to an integer to be used as part of a SCPI command string.
				
		public int ConvertStateRegisterEnum (PwrMtrStateRegister value)
		{
			int retValue = 0 ;

			// Turns the value into its name and parses it back without regard to case. For any
			// value, defined or not, the result equals casting it to int: an undefined 7 becomes
			// the name "7", which parses back to 7.
			retValue = (int)(PwrMtrStateRegister) System.Enum.Parse
				( typeof ( PwrMtrStateRegister ),
				  value.ToString ( ),
				  true ) ;

			return retValue ;
		}

		/// <summary>
		/// Gives the number used in every channel-indexed command, such as SENSe&lt;n&gt;,
		/// CALibration&lt;n&gt; or DISPlay:WINDow&lt;n&gt;. The name round trip returns the same
		/// integer as a cast.
		/// </summary>
		public int ConvertChannelEnum ( PwrMtrChannel value )
		{
			int retValue = 0 ;

			retValue = (int)(PwrMtrChannel) System.Enum.Parse
				( typeof ( PwrMtrChannel ),
				  value.ToString ( ),
				  true ) ;

			return retValue ;
		}

		/// <summary>
		/// Same name round trip; the result becomes the number after NUMeric in the numeric-field
		/// resolution setter.
		/// </summary>
		public int ConvertNumericDisplayChannelEnum ( PwrMtrNumericDisplay value )
		{
			int retValue = 0 ;

			retValue = (int)(PwrMtrNumericDisplay) System.Enum.Parse
				( typeof ( PwrMtrNumericDisplay ),
				  value.ToString ( ),
				  true ) ;

			return retValue ;
		}


		/// <summary>
		/// Same name round trip; both calibration table setters use the result as the number after
		/// CSET.
		/// </summary>
		public int ConvertCalTableEnum ( PwrMtrCalTableSet value )
		{
			int retValue = 0 ;

			retValue = (int)(PwrMtrCalTableSet) System.Enum.Parse
				( typeof ( PwrMtrCalTableSet ),
				  value.ToString ( ),
				  true ) ;

			return retValue ;
		}

		/// <summary>
		/// Same name round trip, returning the speed enum's integer value.
		/// </summary>
		public int ConvertChannelSpeedEnum ( PwrMtrChannelSpeed value )
		{
			int retValue = 0 ;

			retValue = (int)(PwrMtrChannelSpeed) System.Enum.Parse
				( typeof ( PwrMtrChannelSpeed ),
				  value.ToString ( ),
				  true ) ;

			return retValue ;
		}

		/// <summary>
		/// Same name round trip; SetPowerSensorRange writes its own literal 1 or 0 and does not
		/// call this.
		/// </summary>
		public int ConvertSensorRangeEnum ( PwrMtrSensorRange value )
		{
			int retValue = 0 ;

			retValue = (int)(PwrMtrSensorRange) System.Enum.Parse
				( typeof ( PwrMtrSensorRange ),
				  value.ToString ( ),
				  true ) ;

			return retValue ;
		}

		public string GenerateSensorListCmdSyntax ( PwrMtrSensorList sensorList )
		{
			string sCommand = "" ;

			switch ( sensorList )
			{
				case PwrMtrSensorList.A :
					sCommand = "(@1)" ;
				break ;
				
				case PwrMtrSensorList.B :
					sCommand = "(@2)" ;
				break ;

				case PwrMtrSensorList.AB :
					sCommand = "(@1),(@2)" ;
				break ;

				case PwrMtrSensorList.Ref :
					sCommand = "(@1),(@2)" ;
				break ;

				case PwrMtrSensorList.BA :
					sCommand = "(@2),(@1)" ;
				break ;

				case PwrMtrSensorList.Diff :
					sCommand = "(@2),(@1)" ;
				break ;

				// Any other value falls back to channel 1's list and logs the value's name rather
				// than throwing.
				default :
					sCommand = "(@1)" ;
					common.LogDebugInfo ( LogVerbosityEnum.Debug,
										  common.createLogMessage ( sensorList.ToString( ) + " is not a valid selection type." ) ) ;
				break ;
			}

			return sCommand ;
		}

		/// <summary>
		/// ThreeSignificantDigits maps to 0 and every other value to its enum integer, so the
		/// initial 1 is always overwritten.
		/// </summary>
		public int ConvertDisplayResolution ( PwrMtrDisplayResolution value )
		{
			int retValue = 1 ;

			switch ( value )
			{
				// Both window resolution setters send "3" for this value themselves, so calls from
				// them only reach the default branch.
				case PwrMtrDisplayResolution.ThreeSignificantDigits:
					retValue = 0 ;
				break;

				default:
					retValue = (int)(PwrMtrDisplayResolution) System.Enum.Parse
						( typeof ( PwrMtrDisplayResolution ),
						  value.ToString(),
						  true );
				break;
			}

			return retValue ;
		}

		public string ExtractSensorCalTableName ( PwrMtrCalTables value )
		{
			// Enum.GetName returns the member's name, or null when the value matches no defined
			// member.
			string retValue = System.Enum.GetName ( typeof ( PwrMtrCalTables ),
													value );
			return retValue ;
		}

		public string GenerateMeasureTypeCmdSyntax ( PwrMtrMeasurementType measurement )
		{
			// Starts from the AC power path and appends at most one suffix. A value with no case
			// returns ":SCALar:POWer:AC" unchanged, while RatioRel gives
			// ":SCALar:POWer:AC:RATio:RELative".
			StringBuilder command = new StringBuilder ( ":SCALar:POWer:AC" ) ;

			switch ( measurement )
			{
				case PwrMtrMeasurementType.Diff :
					command.Append ( ":DIFFerence" ) ;
				break ;

				case PwrMtrMeasurementType.DiffRel :
					command.Append ( ":DIFFerence:RELative" ) ;
				break ;

				case PwrMtrMeasurementType.Ratio:
					command.Append ( ":RATio" );
				break;

				case PwrMtrMeasurementType.RatioRel :
					command.Append ( ":RATio:RELative" ) ;
				break ;

				case PwrMtrMeasurementType.Rel :
					command.Append ( ":RELative" ) ;
				break ;
			}

			return command.ToString ( ) ;
		}
	
		/// <summary>
		/// Produces the letter used in the prompt texts and in the "PS_" connection name: 2 gives
		/// "B", and every other number, such as 0, 1 or 3, gives "A".
		/// </summary>
		public string convertChannelNumberToLetter ( int channelValue )
		{
			string windowName = "A";

			switch ( channelValue )
			{
				case 2 :
					windowName = "B";
				break;

				default :
					windowName="A";
				break;
			}

			return windowName;
		}

		// Clears a power meter's status

		public void ClearStatus ( ) 
		{
			Errors retCode = Errors.Success ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Clearing the Status Byte" ) ) ;

			// *CLS clears the status registers and the error queue; the zero and calibrate
			// routines call it first so that older errors cannot trigger their -231 check.
			retCode = common.WriteDevice ( "*CLS" ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to clear the Status Byte" ) ) ;
		}

		// Sets the event register status bitfield on the power meter.

		public int StandardEventEnableRegister
		{
			// Write-only setter that sends "*ESE " followed by the integer, so 1 gives "*ESE 1",
			// and logs a failed write.
			set
			{
				Errors retCode = Errors.Success ;

				common.LogDebugInfo ( LogVerbosityEnum.Detailed,
									  common.createLogMessage ( "Setting the Event Status Enable Register..." ) ) ;

				retCode = common.WriteDevice ( "*ESE " + value ) ;

				if ( retCode != Errors.Success )
					common.LogDebugInfo ( LogVerbosityEnum.Debug,
										  common.createLogMessage ( "An error occurred while attempting to set the Event Status Register." ) ) ;
			}
		}

		// Queries a Power Meter and returns a value indicating if the current datum channel is calibrating.

		public bool IsCalibrating ( PwrMtrChannel channel )
		{
			Errors retCode = Errors.Success ;
			int statusRegister = 0 ;
			int channelNumber = ConvertChannelEnum ( channel ) ;
			bool isReady = false;

			// Reads the calibrating condition register as one integer. The query names no channel,
			// so the channel only chooses which bit is tested.
			retCode = common.ReadDevice ( "STATus:OPERation:CALibrating:SUMMary:CONDition?",
											ref statusRegister);

			// Returns BitState's answer for the channel number, so the result depends on how
			// BitState numbers bits; CalibratePowerMeter keeps polling while this is true.
			isReady = binaryLibrary.BitState ( statusRegister,
											   channelNumber );
			return isReady ;
		}

		// Returns the current SCPI error message stored in the power meter.

		public string SystemErrorMessage
		{
			get
			{
				// Each access sends a fresh SYSTem:ERRor? query, so two reads in a row can return
				// different queue entries. The text starts empty and is returned even when the
				// read reports an error.
				Errors retCode = Errors.Success;
				string retMessage = "";

				common.LogDebugInfo(LogVerbosityEnum.Detailed,
									common.createLogMessage("Querying for System Error Message"));

				retCode = common.ReadDevice("SYSTem:ERRor?",
				                            ref retMessage);

				if (retCode != Errors.Success)
					common.LogDebugInfo (LogVerbosityEnum.Debug,
										 common.createLogMessage ( "An Error occurred while attempting to query the system error message" ) ) ;

				return retMessage;
			}
		}

		// Checks the event status register for the test operations' completion status

		public bool GetOperationComplete( )
		{
			Errors retCode = Errors.Success;
			string retMessage = "";
			bool opComplete = false;

			common.LogDebugInfo(LogVerbosityEnum.Detailed,
								common.createLogMessage("Querying for operation complete"));

			// Per IEEE 488.2, *OPC? is answered only once pending operations have finished, so
			// this read blocks until then or until the current timeout.
			retCode = common.ReadDevice("*OPC?",
			                            ref retMessage);

			if (retCode != Errors.Success)
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage("An error occurred while attempting to query for the operation complete state" ) ) ;
			// Only whether the reply parses as an invariant-culture integer matters: "1", "0" and
			// "+1" all give true, while an empty or non-numeric reply gives false.
			try
			{
				int.Parse(retMessage, System.Globalization.CultureInfo.InvariantCulture);
				opComplete = true;
			}
			catch (Exception )
			{
			}

			return opComplete;
		}

		// Sets the calibration table state for a channel on an OTMS capable power sensor

		public void SetCalibrationTableState ( PwrMtrChannel channel,
											   PwrMtrCalTableSet cset,
											   OnOff state )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new System.Text.StringBuilder ( "SENSe" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Calibration Table State..." ) ) ;

			// With channel value 1, table set value 2 and On, this builds
			// "SENSe1:CORRection:CSET2:STATe ON".
			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":CORRection:CSET" ) ;
			command.Append ( ConvertCalTableEnum ( cset ) ) ;
			command.Append ( ":STATe " ) ;

			// An OnOff value other than Off or On appends nothing, so the command is sent without
			// an argument.
			switch ( state )
			{
				case OnOff.Off :
					command.Append ( "OFF" ) ;
				break ;


				case OnOff.On :
					command.Append ( "ON" ) ;
				break ;
			}

			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Calibration Table State." ) ) ;
		}

		// Sets the calibration table name for a channel on an OTMS capable power sensor

		public void SetCalibrationTableName ( PwrMtrChannel channel,
											  PwrMtrCalTableSet cset,
											  string tableName )
		{
			Errors retCode = Errors.Success ;
			char q = '"';
			StringBuilder command = new System.Text.StringBuilder ( "SENSe" ) ;

			// Apart from the empty case below, the name is sent as given; a null tableName throws
			// a NullReferenceException at the length test before anything is written.
			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Calibration Table Name..." ) ) ;

			// Pass DEFAULT for an empty table name string

			if ( tableName.Length == 0)
			{
				tableName = "DEFAULT";
			}

			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":CORRection:CSET" ) ;
			command.Append ( ConvertCalTableEnum ( cset ) ) ;
			command.Append ( ":SELect " ) ;
			// The name is wrapped in double quotes, so an empty name with channel and set values
			// of 1 sends SENSe1:CORRection:CSET1:SELect "DEFAULT".
			command.Append ( q + tableName + q) ;

			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Calibration Table Name." ) ) ;
		}

		// Queries a Power Meter for the expected power of a channel

		public double ReadExpectedPower ( PwrMtrChannel window )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder ( "READ" ) ;
			string retMessage = "";
			double currentTimeOut = DIO.TimeOutmSec ;

			// Raised to 40000 for the reading; the finally block writes the saved timeout back
			// whether parsing succeeds or throws.
			DIO.TimeOutmSec = 40000;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Querying device for expected Power reading..." ) ) ;

			command.Append ( ConvertChannelEnum ( window ) );
			// For channel value 1 the query is "READ1:SCALar:POWer:AC?".
			command.Append ( ":SCALar:POWer:AC?" );

			retCode = common.ReadDevice ( command.ToString ( ),
											ref retMessage ) ;

			if (retCode != Errors.Success)
				common.LogDebugInfo (LogVerbosityEnum.Debug,
									 common.createLogMessage("An error occurred while attempting to query the device for an expected Power reading."));

			try
			{
				// Parsed with the invariant culture, so a reply of "-1.23E+01" gives -12.3
				// whatever the PC's regional settings. An unparsable reply, including an empty one
				// after a failed read, throws a FormatException to the caller.
				return double.Parse ( retMessage, CultureInfo.InvariantCulture ) ;
			}
			catch ( Exception e)
			{
				throw e ;
			}
			finally
			{
				DIO.TimeOutmSec = currentTimeOut;
			}
		}

		// Sends the RESET command to a Power Meter

		public void Reset ( )
		{
			Errors retCode = Errors.Success;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Sending the Reset command..." ) ) ;

			// *RST puts the meter back to its reset settings; a failed write is only logged.
			retCode = common.WriteDevice ( "*RST" ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to send the Reset command." ) ) ;
		}

		// Sets the channel magnitude display mode

		public void SetMeasurementUnits ( PwrMtrChannel window,
										  PwrMtrDisplayUnits units )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder ( "UNIT" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Display Units..." ) ) ;

			// For channel value 1 and Watts the command is "UNIT1:POWer W"; a unit with no case
			// sends no argument.
			command.Append ( ConvertChannelEnum ( window ) ) ;
			command.Append ( ":POWer " ) ;

			switch ( units )
			{
				case PwrMtrDisplayUnits.dBm:
					command.Append ( "DBM" ) ;
				break ;

				case PwrMtrDisplayUnits.Watts :
					command.Append ( "W" ) ;
				break ;
			}

			retCode = common.WriteDevice ( command.ToString ( ) );

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to set the display units." ) ) ;
		}

		// Sets the channel auto range state

		public void SetAutoRangeState ( PwrMtrChannel channel,
										OnOff state )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder ( "SENSe" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Auto Range State..." ) ) ;

			command.Append ( ConvertChannelEnum ( channel ) ) ;
			// For channel value 1 and On this sends "SENSe1:POWer:AC:RANGE:AUTO ON".
			command.Append ( ":POWer:AC:RANGE:AUTO " ) ;

			switch ( state )
			{
				case OnOff.Off :
					command.Append ( "OFF" ) ;
				break ;

				case OnOff.On :
					command.Append ( "ON" ) ;
				break ;
			}

			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Auto Range State."  ) ) ;
		}

		// Sets the channel upper / lower power range.

		public void SetPowerSensorRange ( PwrMtrChannel channel,
										  PwrMtrSensorRange range )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder ( "SENSe" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Sensor Range..." ) ) ;

			// For channel value 2 and Lower this sends "SENSe2:POWer:AC:RANGe 0".
			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":POWer:AC:RANGe " ) ;

			switch ( range )
			{
				case PwrMtrSensorRange.Upper :
					// On this command the value 1 selects the upper range and 0 selects the lower
					// range.
					command.Append ( "1" ) ;
				break ;

				case PwrMtrSensorRange.Lower :
					command.Append ( "0" ) ;
				break ;
			}

			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Sensor Range." ) ) ;
		}
		
		// Sets the continuous initiate state for the specified measurement channel.

		public void InitiateContinousTriggerState ( PwrMtrChannel channel,
												    OnOff state )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder ( "INITiate" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Initiate Continuous State..." ) ) ;
			// Builds "INITiate<n>:CONTinuous ON" or "OFF" for the channel's number.
			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":CONTinuous " ) ;

			switch ( state )
			{
				case OnOff.Off :
					command.Append ( "OFF" ) ;
				break ;

				case OnOff.On :
					command.Append ( "ON" ) ;
				break ;
			}

			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to set the Initiate Continuous State." ) ) ;
		}

		// Sets the selected channels trigger source

		public void SetTriggerSource ( PwrMtrChannel channel,
									   PwrMtrTriggerSource trigger )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder ( "TRIGger" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Sending the Trigger Source command..." ) ) ;
			
			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":SOURce " ) ;

			// BUS, HOLD and IMMediate are the only sources written; any other value sends
			// "TRIGger<n>:SOURce " with no argument.
			switch ( trigger )
			{
				case PwrMtrTriggerSource.Bus :
					command.Append ( "BUS" ) ;
				break ;

				case PwrMtrTriggerSource.Hold :
					command.Append ( "HOLD" ) ;
				break ;

				case PwrMtrTriggerSource.Immediate :
					command.Append ( "IMMediate" ) ;
				break ;
			}

			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to send the Trigger Source command." ) ) ;
		}

		// Sets the channel auto trigger delay state

		public void SetTriggerDelayState ( PwrMtrChannel channel,
										   OnOff state )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder( "TRIGger" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Trigger Delay State command..." ) ) ;
			// Builds "TRIGger<n>:DELay:AUTO ON" or "OFF" for the channel's number.
			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":DELay:AUTO " ) ;
			switch ( state )
			{
				case OnOff.Off :
					command.Append ( "OFF" ) ;
				break ;

				case OnOff.On :
					command.Append ( "ON" ) ;
				break ;
			}
	
			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to set the Trigger Delay State command." ) ) ;
		}

		// Sets the channel averaging state

		public void SetAveragingState ( PwrMtrChannel channel,
										OnOff state )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder ( "SENSe" ) ;
			
			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Averaging State..." ) ) ;
			command.Append ( ConvertChannelEnum ( channel ) ) ;
			// The switch adds a leading space after the one already ending ":AVERage:STATe ", so
			// channel value 1 with On sends "SENSe1:AVERage:STATe  ON" with two spaces.
			command.Append ( ":AVERage:STATe " ) ;
			switch ( state )
			{
				case OnOff.Off :
					command.Append ( " OFF" ) ;
				break ;

				case OnOff.On :
					command.Append ( " ON" ) ;
				break ;
			}
	
			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Averaging State." ) ) ;
		}

		// Sets the channel auto averaging state

		public void SetAutoAveragingType( PwrMtrChannel channel,
										  PwrMtrAutoAveraging state )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder( "SENSe" ) ;
			
			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Channel Averaging Type..." ) ) ;

			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":AVERage:COUNt:AUTO" ) ;

			// Three states are written; Once appends " ONCE", giving "SENSe1:AVERage:COUNt:AUTO
			// ONCE" for channel value 1.
			switch ( state )
			{
				case PwrMtrAutoAveraging.Off :
					command.Append ( " OFF" ) ;
				break ;

				case PwrMtrAutoAveraging.On :
					command.Append ( " ON" ) ;
				break ;

				case PwrMtrAutoAveraging.Once :
					command.Append ( " ONCE" ) ;
				break ;
			}
	
			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Channel Averaging Type." ) ) ;
		}

		// Sets the channel auto step detection state

		public void SetAutoStepDetection( PwrMtrChannel channel,
										  OnOff state )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder( "SENSe" ) ;
			
			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Channel Auto Step Detection..." ) ) ;

			command.Append ( ConvertChannelEnum ( channel ) ) ;
			// Produces "SENSe<n>:AVERage:SDETect ON" or "OFF" for the channel's number.
			command.Append ( ":AVERage:SDETect" ) ;

			switch ( state )
			{
				case OnOff.Off :
					command.Append ( " OFF" ) ;
				break ;

				case OnOff.On :
					command.Append ( " ON" ) ;
				break ;
			}
	
			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Channel Averaging Type." ) ) ;
		}

		// Sets the channel averaging filter length

		public void SetAveragingFilterLength ( PwrMtrChannel channel,
											   int filterLength)
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder( "SENSe" ) ;
			
			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Channel Averaging Filter Length..." ) ) ;

			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":AVERage:COUNt" ) ;
			// filterLength is appended as given, so 16 on channel value 1 sends
			// "SENSe1:AVERage:COUNt 16".
			command.Append ( " " + filterLength) ;

			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Channel Averaging Filter Length." ) ) ;
		}

		// Sets the sensor frequency for a channel on  power meter

		public void SetSensorFrequencyHz ( PwrMtrChannel channel,
										   PwrMtrSensorFrequencyType type,
										   double frequency )
		{
			Errors retCode = Errors.Success ;
			double currentTimeOut = DIO.TimeOutmSec ;
			StringBuilder command = new StringBuilder( "SENSe" ) ;

			// Raised to 45000 while the frequency write runs, and set back to the saved value
			// after the write.
			DIO.TimeOutmSec = 45000;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Frequency..." ) ) ;

			command.Append ( ConvertChannelEnum ( channel ) ) ;
			command.Append ( ":FREQuency" ) ;

			// Reference adds no keyword and sends the bare FREQuency form; CW with 1e9 on channel
			// value 1 gives "SENSe1:FREQuency:CW 1000000000Hz".
			switch ( type )
			{
				case PwrMtrSensorFrequencyType.CW :
					command.Append(":CW");
				break ;

				case PwrMtrSensorFrequencyType.Fixed :
					command.Append(":FIXed");
				break ;

				case PwrMtrSensorFrequencyType.Reference :
				break ;
			}

			// The invariant culture keeps a dot as the decimal separator, so 50.5 is sent as
			// "50.5Hz" and never as "50,5Hz".
			command.Append ( " " + frequency.ToString(CultureInfo.InvariantCulture)) ;
			command.Append ("Hz");

			retCode = common.WriteDevice ( command.ToString ( ) ) ;

			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to Set the Frequency." ) ) ;

			DIO.TimeOutmSec = currentTimeOut;
		}

		// Selects a channel to control on an OTMS power meter

		internal virtual void SelectDisplayWindow ( PwrMtrChannel window )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder( "DISPlay:WINDow" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Selecting the Display window..." ) ) ;

			// Sends "DISPlay:WINDow<n>:SELect" with no argument; being internal virtual, a derived
			// driver can replace it.
			command.Append(ConvertChannelEnum(window))  ;
			command.Append(":SELect");

			retCode = common.WriteDevice ( command.ToString ( ) ) ;
	
			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage("An error occurred while attempting to select the display window." ) ) ;
		}

		// Sets the power meter display window resolution.

		internal virtual void SetWindowResolution ( PwrMtrChannel window,
													PwrMtrDisplayResolution resolution )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder( "DISPlay:WINDow" ) ;

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Display Resolution..." ) ) ;

			command.Append ( ConvertChannelEnum ( window ) ) ;
			command.Append ( ":RESolution " ) ;

			// ThreeSignificantDigits sends the literal 3, while any other value sends
			// ConvertDisplayResolution's result, which is the enum's integer.
			switch ( resolution )
			{
				case PwrMtrDisplayResolution.ThreeSignificantDigits:
					command.Append ("3");
					break;

				default:
					command.Append ( ConvertDisplayResolution ( resolution ) ) ;
					break;
			}
		
			retCode = common.WriteDevice ( command.ToString ( ) ) ;
		
			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to set the display resolution." ) ) ;
		}

		/// <summary>
		/// Same as SetWindowResolution but targets one numeric field of the window, so window value
		/// 1 and numeric value 2 give "DISPlay:WINDow1:NUMeric2:RESolution " followed by the
		/// resolution.
		/// </summary>
		internal virtual void SetWindowResolution_N1914A ( PwrMtrChannel window,
													PwrMtrNumericDisplay numericDisp,
													PwrMtrDisplayResolution resolution )
		{
			Errors retCode = Errors.Success ;
			StringBuilder command = new StringBuilder( "DISPlay:WINDow" );

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Display Resolution..." ) ) ;

			command.Append ( ConvertChannelEnum ( window ) ) ;
			command.Append ( ":NUMeric" );
			command.Append ( ConvertNumericDisplayChannelEnum ( numericDisp ) );
			command.Append ( ":RESolution " ) ;

			switch ( resolution )
			{
				case PwrMtrDisplayResolution.ThreeSignificantDigits:
					command.Append ( "3" );
					break;

				default:
					command.Append ( ConvertDisplayResolution ( resolution ) ) ;
					break;
			}
		
			retCode = common.WriteDevice ( command.ToString ( ) ) ;
		
			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to set the display resolution." ) ) ;
		}

		// Sets the power meter display window state

		internal virtual void SetWindowState ( PwrMtrChannel window,
											   OnOff state )
		{
			Errors retCode = Errors.Success;
			StringBuilder command = new StringBuilder( "DISPlay:WINDow" );

			common.LogDebugInfo ( LogVerbosityEnum.Detailed,
								  common.createLogMessage ( "Setting the Display Window State..." ) ) ;

			// Builds "DISPlay:WINDow<n>:STATe ON" or "OFF" for the window's channel number.
			command.Append ( ConvertChannelEnum ( window ) ) ;
			command.Append ( ":STATe " ) ;

			switch ( state )
			{
				case OnOff.Off :
					command.Append ( "OFF" ) ;
				break ;

				case OnOff.On :
					command.Append ( "ON" ) ;
				break ;
			}

			retCode = common.WriteDevice ( command.ToString ( ) ) ;
	
			if ( retCode != Errors.Success )
				common.LogDebugInfo ( LogVerbosityEnum.Debug,
									  common.createLogMessage ( "An error occurred while attempting to set the display window state." ) ) ;
		}



	}

}
