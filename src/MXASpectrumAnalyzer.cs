/*
 * Drives a swept spectrum analyzer over a text command channel using SCPI-style commands. The
 * outer class takes an IDirectIO from its caller and uses the channel, common library and binary
 * library held by its base class. Its constructor builds one shared command library plus sixteen
 * subsystem objects, all holding the same channel, library and common-library references, and
 * public properties hand those objects out under their abstract types. Most subsystem members
 * forward to the shared library, which formats a command, writes or queries it through the common
 * library, and maps the reply to an enum or a number. Most read and write failures are only
 * logged, and getters fall back to fixed values such as -9.9E+99, -99 or a default enum member
 * when a reply is missing or not recognized; frequencies and bandwidths cross the interface in
 * MHz, are sent with a MHz unit, and numeric replies are divided by 1e6.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Windows.Forms;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
	#region MxA SA Driver
	public class MXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IMXASpectrumAnalyzer
	{
		/// <summary>
		/// Shared command library that the subsystems below forward to. It holds the same I/O
		/// channel and common library, and does most of the command formatting and reply parsing,
		/// so a change to a command string there affects every property that forwards to it.
		/// </summary>
		internal MxaSaUniqueLibrary_xx MxaSaUniqueLibrary;
		/// <summary>
		/// One object per area of the instrument. Each is created and initialized in the
		/// constructor and returned by the matching public property, typed as its abstract base.
		/// </summary>
		internal MxaSaSystem_xx MxaSaSystem;
		internal MxaSaStatus_xx MxaSaStatus;
		internal MxaSaCalibration_xx MxaSaCalibration;
		internal MxaSaMeasurementAcquisition_xx MxaSaMeasurementAcquisition;
		internal MxaSaAmplitude_xx MxaSaAmplitude;
		internal MxaSaVideo_xx MxaSaVideo;
		internal MxaSaScale_xx MxaSaScale;
		internal MxaSaMarker_xx MxaSaMarker;
		internal MxaSaTrace_xx MxaSaTrace;
		internal MxaSaFrequency_xx MxaSaFrequency;
		internal MxaSaAttenuation_xx MxaSaAttenuation;
		internal MxaSaSweep_xx MxaSaSweep;
		internal MxaSaTriggering_xx MxaSaTriggering;
		internal MxaSaMemory_xx MxaSaMemory;
		internal MxaSaAveraging_xx MxaSaAveraging;
		internal MxaSaDemodulation_xx MxaSaDemodulation;

		/// <summary>
		/// Passes the timeout straight through to the I/O channel, so it applies to every subsystem
		/// at once because they all share that channel. The setter does nothing when DirectIO is
		/// null; the getter reads the channel's value directly.
		/// </summary>
		public double DeviceTimeOutmSec
		{
			set
			{
				if(DirectIO!=null)
					DirectIO.TimeOutmSec = value;
			}
			get
			{
				return DirectIO.TimeOutmSec;
			}
		}

		/// <summary>
		/// Each subsystem property returns the object built in the constructor. None of them
		/// creates an object or sends a command, so repeated reads return the same instance and its
		/// state.
		/// </summary>
		public MxaSaSystem MxaSystem
		{
			get
			{
				return MxaSaSystem;
			}
		}

		public MxaStatus Status
		{
			get{
					return MxaSaStatus;
			}
		}
	
		public MxaSaCalibration Calibration
		{
			get
			{
				return MxaSaCalibration;
			}
		}

		public MxaSaMeasurementAcquisition MeasurementAcquisition
		{
			get
			{
				return MxaSaMeasurementAcquisition;
			}
		}

		public MxaSaAmplitude Amplitude
		{
			get
			{
				return MxaSaAmplitude;
			}
		}

		public MxaSaVideo Video
		{
			get
			{
				return MxaSaVideo;
			}
		}

		public MxaSaScale Scale
		{
			get
			{
				return MxaSaScale;
			}
		}

		public MxaSaMarker Marker
		{
			get
			{
				return MxaSaMarker;
			}
		}

		public MxaSaTrace Trace
		{
			get
			{
				return MxaSaTrace;
			}
		}

		public MxaSaFrequency Frequency
		{
			get
			{
				return MxaSaFrequency;
			}
		}

		public MxaSaAttenuation Attenuation
		{
			get
			{
				return MxaSaAttenuation;
			}
		}

		public MxaSaSweep Sweep
		{
			get
			{
				return MxaSaSweep;
			}
		}

		public MxaSaTriggering Triggering
		{
			get
			{
				return MxaSaTriggering;
			}
		}

		public MxaSaMemory Memory
		{
			get
			{
				return MxaSaMemory;
			}
		}

		public MxaSaAveraging Averaging
		{
			get
			{
				return MxaSaAveraging;
			}
		}

		public MxaSaDemodulation Demodulation
		{
			get
			{
				return MxaSaDemodulation;
			}
		}

		/// <summary>
		/// Returns the same IDirectIO that the subsystems write through. Raw commands sent through
		/// it share the instrument's state and command stream with the driver's own calls, so a raw
		/// change of format or sweep points is seen by later driver calls.
		/// </summary>
		public IDirectIO DirectIOCommands
		{
			get
			{
				return DirectIO;
			}
		}

		/// <summary>
		/// Reads and writes the common library's DriverDebug flag. All the subsystems hold that
		/// same library instance, so the flag affects the logging of all of them together.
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

		/// <summary>
		/// Builds the shared library from the base class's channel, common library and binary
		/// library, then builds each subsystem and initializes it against that one library, channel
		/// and common library.
		/// </summary>
		public MXASpectrumAnalyzer(IDirectIO IDirectIORef) : base(IDirectIORef)
		{
			
			// Sends an identity query to the instrument during construction. If the read fails or
			// the reply has no comma, GetModelNumber returns "unknown" instead of throwing, so
			// construction continues without a working identity reply.
			string modelNumberInUPCase = GetModelNumber(DirectIO);
			modelNumberInUPCase.ToUpper();

			// The shared library must exist and be initialized before any subsystem. Each
			// subsystem's Initialize only stores the reference it is given, so passing the field
			// before it is assigned would leave the subsystem holding null.
			MxaSaUniqueLibrary = new MxaSaUniqueLibrary_xx();
			MxaSaUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib);

			// The subsystems do not depend on each other, so their order here does not matter.
			// Each receives the same three references.
			MxaSaSystem = new MxaSaSystem_xx();
			MxaSaSystem.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaStatus = new MxaSaStatus_xx();
			MxaSaStatus.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaCalibration = new MxaSaCalibration_xx();
			MxaSaCalibration.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);
			
			MxaSaMeasurementAcquisition = new MxaSaMeasurementAcquisition_xx();
			MxaSaMeasurementAcquisition.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);
			
			MxaSaAmplitude = new MxaSaAmplitude_xx();
			MxaSaAmplitude.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaVideo = new MxaSaVideo_xx();
			MxaSaVideo.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaScale = new MxaSaScale_xx();
			MxaSaScale.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaMarker = new MxaSaMarker_xx();
			MxaSaMarker.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaTrace = new MxaSaTrace_xx();
			MxaSaTrace.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaFrequency = new MxaSaFrequency_xx();
			MxaSaFrequency.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaAttenuation = new MxaSaAttenuation_xx();
			MxaSaAttenuation.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaSweep = new MxaSaSweep_xx();
			MxaSaSweep.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaTriggering = new MxaSaTriggering_xx();
			MxaSaTriggering.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaMemory = new MxaSaMemory_xx();
			MxaSaMemory.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaAveraging = new MxaSaAveraging_xx();
			MxaSaAveraging.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);

			MxaSaDemodulation = new MxaSaDemodulation_xx();
			MxaSaDemodulation.Initialize(MxaSaUniqueLibrary, DirectIO, mCommonLib);
			
		}

		/// <summary>
		/// Returns the second comma-separated field of the identity reply. For example, the reply
		/// "A,B,C,D" yields "B".
		/// </summary>
		private string GetModelNumber(IDirectIO DirectIO)
		{
			string retValue = "unknown";
			char[] delimiter = new char[] {','};
			string tempValue = "";
			try
			{
				// Any exception leaves retValue at "unknown". This includes an exception thrown by
				// the read itself and one thrown by indexing a reply without a comma: Split then
				// returns a single element, so index 1 is out of range.
				DirectIO.ReadDevice("*IDN?", ref tempValue);
				retValue = tempValue.Split(delimiter)[1];
			}
			catch(Exception)
			{
			}
			return retValue;
		}
		
		#region MxA SA Attenuation Class
		/// <summary>
		/// Attenuation subsystem. Every member forwards to the shared library, which sends the
		/// commands and parses the replies.
		/// </summary>
		public class MxaSaAttenuation_xx : MxaSaAttenuation
		{
			#region Defaults
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// Mechanical attenuation in whole dB. The getter parses the reply as a double and
			/// rounds it to an int, returning -99 if the reply cannot be parsed. The setter sends
			/// the integer without a unit.
			/// </summary>
			public override int AttenuationdB
			{
				get
				{
					return unique.GetAttenuationdB();
				}
				set
				{
					unique.SetAttenuationdB(value);
				}
			}
			/// <summary>
			/// Auto-attenuation state. The reply is compared after upper-casing, and any reply
			/// other than 1, ON, 0 or OFF reads back as ON.
			/// </summary>
			public override OnOff AttenuationAutoState
			{
				get
				{
					return unique.GetAttenuationAutoState();
				}
				set
				{
					unique.SetAttenuationAutoState(value);
				}
			}
			/// <summary>
			/// Electronic attenuation in whole dB. The getter parses the reply as plain integer
			/// text, so a reply containing a decimal point reads back as -99. The setter appends a
			/// dB unit.
			/// </summary>
			public override int ElectronicAttenuationdB
			{
				get
				{
					return unique.GetElectronicAttenuationdB();
				}
				set
				{
					unique.SetElectronicAttenuationdB(value);
				}
			}
			/// <summary>
			/// Electronic attenuator on or off. The setter sends the enum member's name. The getter
			/// accepts only "1" and "0", and logs any other reply and reports it as OFF.
			/// </summary>
			public override OnOff ElectronicAttenuator
			{
				get
				{
					return unique.GetElectronicAttenuatorState();
				}
				set
				{
					unique.SetElectronicAttenuatorState(value);
				}
			}
			#endregion

		}//MxaSaAttenuation class
		#endregion

		#region MxA SA Calibration Class
		/// <summary>
		/// Calibration subsystem. Alignment calls go through the shared library, while the
		/// calibrator feed property builds its own commands here.
		/// </summary>
		public class MxaSaCalibration_xx : MxaSaCalibration
		{
			#region Default
			internal int totalBits = 15;
			#endregion
			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods

			/// <summary>
			/// Runs the query that aligns all subsystems and returns its reply as an integer. A
			/// reply that is not integer text gives 1.
			/// </summary>
			public override int AlignAllSubSystems()
			{
				return unique.InvokeAlignAllSubSystems();
			}

			/// <summary>
			/// Maps the exact-case replies ON, OFF and ALERT to the enum. Any other reply,
			/// including an empty string, is reported as ON. The setter sends the enum member's
			/// name, so ALERT becomes ":CALibration:AUTO ALERT".
			/// </summary>
			public override MxaSaAlignment AutomaticAlignment
			{
				get
				{
					switch (unique.GetAutoAlignmentMethod())
					{
						case "ON":
							return MxaSaAlignment.ON;

						case "OFF":
							return MxaSaAlignment.OFF;

						case "ALERT":
							return MxaSaAlignment.ALERT;

						default:
							return MxaSaAlignment.ON;
					}
				}
				set {unique.SetAutoAlignmentMethod(value);}
			}

			/// <summary>
			/// Reads the feed source, upper-cases the reply, and maps REF50, REF4800, COMB and OFF.
			/// Anything else becomes Off.
			/// </summary>
			public override MxaSaRFCalibrator EnableCalibrator
			{
				get
				{
					//This property controls which type of reference signal is used for alignments.
					Errors status					= Errors.NO_ERROR;
					string readData					= "";
			
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the Calibrator type..."));
					status = common.ReadDevice(":SENSe:FEED?", ref readData);
					// A failed read is only logged. The switch below still runs on whatever
					// readData holds, and an empty string maps to Off.
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the Calibrator type."));
					}

					switch (readData.ToUpper().ToString())
					{
						case "REF50":
							return MxaSaRFCalibrator.REF50;

						case "REF4800":
							return MxaSaRFCalibrator.REF4800;

						case "COMB":
							return MxaSaRFCalibrator.Comb;

						case "OFF":
							return MxaSaRFCalibrator.Off;

						default:
							return MxaSaRFCalibrator.Off;
					}
				}

				// Sends the enum member's name after ":SENSe:FEED ", so Comb becomes ":SENSe:FEED
				// Comb". A failed write is logged, not thrown.
				set
				{
					Errors status = Errors.NO_ERROR;

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Calibrator type..."));
					status = common.WriteDevice(":SENSe:FEED " + value);
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Calibrator."));
					}
				}
			}

			#endregion
		}//MxaSaCalibration class
		#endregion

		#region MxA SA Frequency Class
		/// <summary>
		/// Frequency subsystem. Values on this interface are in MHz: the shared library appends a
		/// MHz unit when setting and divides numeric replies by 1e6 when reading.
		/// </summary>
		public class MxaSaFrequency_xx : MxaSaFrequency
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods

			/// <summary>
			/// Sends the start frequency and then the stop frequency as two separate writes. If the
			/// first write fails, the second is still sent.
			/// </summary>
			public override void ConfigureFrequencyRangeMHz(double startFrequency, double stopFrequency)
			{
				unique.ConfigureFrequencyRangeMHz(startFrequency, stopFrequency);
			}

			/// <summary>
			/// Sends the center frequency first and then the span, as two separate writes with
			/// independent error logging.
			/// </summary>
			public override void ConfigureFrequencySpanMHz(double centerFrequency, double frequencySpan)
			{
				unique.ConfigureFrequencySpanMHz(centerFrequency, frequencySpan);
			}
			
			/// <summary>
			/// The getter divides the reply by 1e6, so a reply of "1.5E+09" reads back as 1500.0.
			/// An unparsable reply returns -9.9E+99.
			/// </summary>
			public override double CenterFrequencyMHz
			{
				get
				{
					return unique.GetCenterFrequencyMHz();
				}
				set
				{
					unique.SetCenterFrequencyMHz(value);
				}
			}

			/// <summary>
			/// Step size in MHz. The getter reads a double and divides it by 1e6, so 5e6 becomes
			/// 5.0. The setter goes through SetCenterFreqStepSize, which sends the value with a MHz
			/// unit.
			/// </summary>
			public override double CenterFreqStepSizeMHz
			{
				get
				{
					return unique.GetCenterFreqStepSizeMHz();
				}
				set
				{
					unique.SetCenterFreqStepSize(value);
				}
			}

			public override double StartFrequencyMHz
			{
				get
				{
					return unique.GetStartFrequencyMHz();
				}
				set
				{
					unique.SetStartFrequencyMHz(value);
				}
			}

			public override double StopFrequencyMHz
			{
				get
				{
					return unique.GetStopFrequencyMHz();
				}
				set
				{
					unique.SetStopFrequencyMHz(value);
				}
			}

			public override double FrequencySpanMHz
			{
				get
				{
					return unique.GetFrequencySpanMHz();
				}
				set
				{
					unique.SetFrequencySpanMHz(value);
				}
			}
			#endregion
		}//MxaSaFrequency class
		#endregion

		#region MxA SA Marker Class
		/// <summary>
		/// Marker subsystem. Every member forwards to the shared library, which turns the marker
		/// enum into its underlying integer to build :CALCulate:MARKer&lt;n&gt; commands.
		/// </summary>
		public class MxaSaMarker_xx : MxaSaMarker
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;
			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods

			/// <summary>
			/// Tracking applies to the marker tracking state as a whole, not to a single marker.
			/// Replies other than 0, 1, ON or OFF read back as OFF.
			/// </summary>
			public override OnOff MarkerTracking
			{
				get
				{
					return unique.GetMarkerTracking();
				}
				set
				{
					unique.SetMarkerTracking(value);
				}
			}	
	
			/// <summary>
			/// Sends one command that turns off all markers at once.
			/// </summary>
			public override void SetAllMarkersOff()
			{
				unique.SetAllMarkersOff();
			}

			/// <summary>
			/// Goes through SetMarkerFrequencyCounter, which sends
			/// :CALCulate:MARKer&lt;n&gt;:FCOunt:STATe with ON or OFF. An unrecognized state is
			/// logged and sent as OFF.
			/// </summary>
			public override void SetMarkerCount(MxaSaMarkers marker, OnOff state)
			{
				unique.SetMarkerFrequencyCounter(marker, state);
			}

			/// <summary>
			/// An unrecognized function value leaves the function text empty, so the command is
			/// sent with no argument.
			/// </summary>
			public override void SetMarkerFunction(MxaSaMarkers marker, MxaSaMarkerFunction function)
			{
				unique.SetMarkerFunction(marker, function);
			}

			/// <summary>
			/// The edge value is sent without a unit, and an unrecognized edge falls back to LEFT.
			/// </summary>
			public override void SetMarkerFunctionBandEdge(MxaSaMarkers marker, MxaSaBandEdge edge, double value)
			{
				unique.SetMarkerFunctionBandEdge(marker, edge, value);
			}

			/// <summary>
			/// Unrecognized modes are logged and sent as OFF.
			/// </summary>
			public override void SetMarkerMode(MxaSaMarkers marker, MxaSaMarkerMode mode)
			{
				unique.SetMarkerMode(marker, mode);
			}

			public override void SetMarkerToCenter(MxaSaMarkers marker)
			{
				unique.SetMarkerToCenter(marker);
			}

			public override void SetMarkerToFrequencyMHz(MxaSaMarkers marker, double value)
			{
				unique.SetMarkerToFrequencyMHz(marker, value);
			}
	
			public override void SetMarkerToReferenceLevel(MxaSaMarkers marker)
			{
				unique.SetMarkerToReferenceLevel(marker);
			}
	
			/// <summary>
			/// Goes through SetMarkerToMinmum, which moves the marker to the trace minimum with
			/// :MINimum.
			/// </summary>
			public override void SetMarkerToMinimum(MxaSaMarkers marker)
			{
				unique.SetMarkerToMinmum(marker);
			}

			/// <summary>
			/// Sends :MAXimum:NEXT, which moves the marker to the next highest peak.
			/// </summary>
			public override void SetMarkerToNextPeak(MxaSaMarkers marker)
			{
				unique.SetMarkerToNextPeak(marker);
			}
	
			public override void SetMarkerToPeak(MxaSaMarkers marker)
			{
				unique.SetMarkerToPeak(marker);
			}

			/// <summary>
			/// The excursion state and the threshold state below are both global marker settings.
			/// Replies other than 0, 1, ON or OFF read back as OFF.
			/// </summary>
			public override OnOff MarkerPeakExcursionState
			{
				get
				{
					return unique.GetMarkerPeakExcursionState();
				}
				set
				{
					unique.SetMarkerPeakExcursionState(value);
				}
			}

			/// <summary>
			/// The getter reads a double directly through the common library and returns it
			/// unchanged, starting from 0. The setter sends the value with a dB unit.
			/// </summary>
			public override double MarkerPeakExcursiondB
			{
				get
				{
					return unique.GetMarkerPeakExcursiondB();
				}
				set
				{
					unique.SetMarkerPeakExcursiondB(value);
				}
			}

			public override OnOff MarkerThresholdState
			{
				get
				{
					return unique.GetMarkerPeakThresholdState();
				}
				set
				{
					unique.SetMarkerPeakThresholdState(value);
				}
			}

			/// <summary>
			/// The getter returns the double that the read fills in, starting from 0. The setter
			/// sends the value with a dBm unit.
			/// </summary>
			public override double MarkerThresholddBm
			{
				get
				{
					return unique.GetMarkerThresholddBm();
				}
				set
				{
					unique.SetMarkerThresholddBm(value);
				}
			}
			#endregion
		}//MxaSaMarker class
		#endregion

		#region MxA SA Measurement Acquistion Class
		/// <summary>
		/// Measurement acquisition subsystem. Trace reads and marker readouts build their commands
		/// here, while the ACP and channel power reads forward to the shared library.
		/// </summary>
		public class MxaSaMeasurementAcquisition_xx : MxaSaMeasurementAcquisition
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx uniqueLibrary;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				uniqueLibrary = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// Returns a trace as the instrument's ASCII text. It first sets the sweep point count,
			/// then switches the trace format to ASCII, then queries :TRACe:DATA? TRACE&lt;n&gt;.
			/// The first two writes change instrument settings that remain after the call returns.
			/// </summary>
			public override string ReadTraceString(MxaSaTraceNumber trace, int sweepPoints)
			{
			
				Errors status					= Errors.NO_ERROR;
				string readData					= "";
				int tempMin						= 1;
				int tempMax						= 40001;
			
				System.Text.StringBuilder localStringBuilder = new System.Text.StringBuilder(":TRACe:DATA? TRACE");
			
				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for Trace Data..."));
				//If the sweepPoints specified is outside the range 1 to 40,001 take the specified input and
				//convert it to a value that will make sense
				if(sweepPoints<tempMin)
				{
					sweepPoints = tempMin;
				}

				if(sweepPoints>tempMax)
				{
					sweepPoints = tempMax;
				}

				// The clamped count is written as the sweep point setting. For example,
				// sweepPoints 0 is sent as 1, and 50000 is sent as 40001.
				status = common.WriteDevice(String.Format(":SENSe:SWEep:POINts {0}", sweepPoints));
				// The status of these two writes is overwritten by the query below, so only a
				// failed query is logged.
				status = common.WriteDevice(":FORmat:TRACe:DATA ASCii");

				// Appends the trace enum's underlying integer. For example, a member whose value
				// is 1 gives ":TRACe:DATA? TRACE1".
				localStringBuilder.Append(uniqueLibrary.ConvertTraceEnum(trace));

				status = common.ReadDevice(localStringBuilder.ToString(), ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while querying for Trace Data."));
				}

				return readData;
			}

			/// <summary>
			/// Follows the same order as ReadTraceString, but selects the REAL,32 format and reads
			/// into an array whose length is the clamped point count. The common library's
			/// double-array read fills that array.
			/// </summary>
			public override double[] ReadTraceDouble(MxaSaTraceNumber trace, int sweepPoints)
			{
				Errors status						= Errors.NO_ERROR;
				int tempMin							= 1;
				int tempMax							= 40001;
				
				System.Text.StringBuilder localStringBuilder = new System.Text.StringBuilder(":TRACe:DATA? TRACE");

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for Trace Data..."));
				//If the sweepPoints specified is outside the range 1 to 40,001 take the specified input and
				//convert it to a value that will make sense
				if(sweepPoints<tempMin)
				{
					sweepPoints = tempMin;
				}

				if(sweepPoints>tempMax)
				{
					sweepPoints = tempMax;
				}
				//Now setup the ReadData array to the size of the sweepPoints
				double[] arryRead = new double[sweepPoints];

				// For example, sweepPoints 1001 allocates 1001 doubles and sends
				// ":SENSe:SWEep:POINts 1001" before switching to 32-bit real format.
				status = common.WriteDevice(String.Format(":SENSe:SWEep:POINts {0}", sweepPoints));
				status = common.WriteDevice(":FORmat:TRACe:DATA REAL,32");

				localStringBuilder.Append(uniqueLibrary.ConvertTraceEnum(trace));

				status = common.ReadDevice(localStringBuilder.ToString(), ref arryRead);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while querying for Trace Data."));
				}

				return arryRead;
			}

			/// <summary>
			/// Queries the marker's measure-at-marker function and returns the raw reply. readData
			/// starts as a four-field default string, which is what the caller gets if the read
			/// does not overwrite it.
			/// </summary>
			public override string MeasureAtMarker(MxaSaMarkers marker)
			{
				Errors status				= Errors.NO_ERROR;
				string readData				= "-999.0,-999.0,-999.0,0";

				System.Text.StringBuilder localStringBuilder = new System.Text.StringBuilder(":CALCulate:MARKer");


				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Performing a Measure At Marker..."));
				localStringBuilder.Append(uniqueLibrary.ConvertMarkerEnum(marker));
				localStringBuilder.Append(":FUNCtion:MAMarker?");
				status = common.ReadDevice(localStringBuilder.ToString(), ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to Perform a Measure At Marker."));
				}

				return readData;
			}

			/// <summary>
			/// Issues two separate queries, amplitude with :Y? first and frequency with :X? second,
			/// and writes the results into the caller's strings in that order.
			/// </summary>
			public override void ReadMarkerPeakQuery(MxaSaMarkers marker, ref string amplitude, ref string frequency)
			{
				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Marker Peak Amplitude and Frequency..."));
				amplitude	= ReadMarkerPeakAmplitude(marker);
				frequency	= ReadMarkerPeakFrequency(marker);
			}
	
			/// <summary>
			/// Returns the marker's Y reading as text. For a marker whose value is 2, the query is
			/// ":CALCulate:MARKer2:Y?". The initial "-9.9E+99" is returned if the read leaves
			/// readData unchanged.
			/// </summary>
			public override string ReadMarkerPeakAmplitude(MxaSaMarkers marker)
			{
				Errors status					= Errors.NO_ERROR;
				string readData					= "-9.9E+99";

				System.Text.StringBuilder localStringBuilder = new System.Text.StringBuilder(":CALCulate:MARKer");
			

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Marker Peak Amplitude..."));

				localStringBuilder.Append(uniqueLibrary.ConvertMarkerEnum(marker));
				localStringBuilder.Append(":Y?");

				status = common.ReadDevice(localStringBuilder.ToString(), ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Marker Peak Amplitude."));
				}

				return readData;
			}

			/// <summary>
			/// Returns the marker's X reading as text through ":CALCulate:MARKer&lt;n&gt;:X?". The
			/// same "-9.9E+99" default applies if the read leaves readData unchanged.
			/// </summary>
			public override string ReadMarkerPeakFrequency(MxaSaMarkers marker)
			{
				Errors status						= Errors.NO_ERROR;
				string readData						= "-9.9E+99";

				System.Text.StringBuilder localStringBuilder = new System.Text.StringBuilder(":CALCulate:MARKer");

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Marker Peak Frequency..."));

				localStringBuilder.Append(uniqueLibrary.ConvertMarkerEnum(marker));
				localStringBuilder.Append(":X?");

				status = common.ReadDevice(localStringBuilder.ToString(), ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Marker Peak Frequency."));
				}

				return readData;
			}

			/// <summary>
			/// The ACP and channel power reads forward to the shared library, which issues :READ
			/// queries and puts the raw reply into the caller's string.
			/// </summary>
			public override void ReadACP(ref string acp)
			{
				uniqueLibrary.ReadACP(ref acp);
			}

			public override void ReadChannelPower(ref string chpower)
			{
				uniqueLibrary.ReadChannelPower(ref chpower);
			}

			public override void ReadChannelPowerSpectralDensity(ref string psd)
			{
				uniqueLibrary.ReadChannelPowerSpectralDensity(ref psd);
			}

			public override void ReadChannelPowerAndSpectralDensity(ref string chpower, ref string psd)
			{
				uniqueLibrary.ReadChannelPowerAndSpectralDensity(ref chpower, ref psd);
			}
			#endregion
		}//MxaSaMeasurementAcquistion class
		#endregion

		#region MxA SA Amplitude Class
		/// <summary>
		/// Amplitude subsystem. Every member forwards to the shared library.
		/// </summary>
		public class MxaSaAmplitude_xx : MxaSaAmplitude
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// Reference level in dBm. The getter returns -9.9E+99 when the reply cannot be parsed,
			/// and the setter sends the value with a dBm unit.
			/// </summary>
			public override double ReferenceLeveldBm
			{
				get
				{
					return unique.GetReferenceLeveldBm();
				}
				set
				{
					unique.SetReferenceLeveldBm(value);
				}
			}

			public override OnOff ADCDither
			{
				//This method gets/sets the state of the ADC dither
				get 
				{
					return unique.GetADCDither();
				}
				set
				{
					unique.SetADCDither(value);
				}
			}

			/// <summary>
			/// The getter reports any upper-cased reply other than AC or DC as AC and logs it. The
			/// setter sends an unrecognized enum value as AC.
			/// </summary>
			public override MxaSaInputCoupling InputCoupling
			{
				get
				{
					return unique.GetInputCoupling();
				}
				set
				{
					unique.SetInputCoupling(value);
				}
			}
			#endregion
		}//MxaSaAmplitude class
		#endregion

		#region MxA SA Video Class
		/// <summary>
		/// Bandwidth subsystem covering video and resolution bandwidth. Bandwidths are in MHz on
		/// this interface, and numeric replies are divided by 1e6.
		/// </summary>
		public class MxaSaVideo_xx : MxaSaVideo
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;
			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// An unparsable reply reads back as -99.0 here, not -9.9E+99. The setter sends the
			/// value with a MHz unit.
			/// </summary>
			public override double VideoBandwidthMHz
			{
				get
				{
					return unique.GetVideoBandwidthMHz();
				}
				set
				{
					unique.SetVideoBandwidthMHz(value);
				}
			}

			/// <summary>
			/// The getter accepts only the exact replies "0" and "1". Any other reply is logged and
			/// reported as ON.
			/// </summary>
			public override OnOff VideoBandwidthAuto
			{
				get
				{
					return unique.GetVideoBandwidthAuto();
				}
				set
				{
					unique.SetVideoBandwidthAuto(value);
				}
			}

			/// <summary>
			/// The ratio is sent without a unit, and an unparsable reply reads back as -99.0.
			/// </summary>
			public override double VideoBandwidthRatio
			{
				get
				{
					return unique.GetVideoBandwidthRatio();
				}
				set
				{
					unique.SetVideoBandwidthRatio(value);
				}
			}

			/// <summary>
			/// The getter accepts only the exact replies "0" and "1". Any other reply is logged and
			/// reported as ON. The setter sends the enum member's name.
			/// </summary>
			public override OnOff ResolutionBandwidthAuto
			{
				get
				{
					return unique.GetResolutionBandwidthAuto();
				}
				set
				{
					unique.SetResolutionBandwidthAuto(value);
				}
			}

			/// <summary>
			/// For example, a reply of "3E+06" reads back as 3.0. The setter sends the value with a
			/// MHZ unit.
			/// </summary>
			public override double ResolutionBandwidthMHz
			{
				get
				{
					return unique.GetResolutionBandwidthMHz();
				}
				set
				{
					unique.SetResolutionBandwidthMHz(value);
				}
			}
			#endregion
		}//MxaSaVideo class
		#endregion

		#region MxA SA Scale Class
		/// <summary>
		/// Display scale subsystem. Every member forwards to the shared library.
		/// </summary>
		public class MxaSaScale_xx : MxaSaScale
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// The getter returns the reply parsed as a double, or -9.9E+99 if parsing fails. The
			/// setter appends a DB unit.
			/// </summary>
			public override double ScalePerDivisiondB
			{
				get
				{
					return unique.GetScalePerDivisiondB();
				}
				set
				{
					unique.SetScalePerDivisionDB(value);
				}
			}

			/// <summary>
			/// The getter reports an unrecognized reply as LINEAR, while the setter sends an
			/// unrecognized enum value as LOG. Both cases are logged.
			/// </summary>
			public override MxaSaYScaleType YAxisScaleType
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
		}//MxaSaScale class
		#endregion

		#region MxA SA Status Class
		/// <summary>
		/// Status subsystem. ClearStatus forwards to the shared library, which sends *CLS.
		/// </summary>
		public class MxaSaStatus_xx : MxaStatus
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			public override void ClearStatus()
			{
				unique.SendClearStatusCommand();
			}
			#endregion
		}//MxaSaStatus class
		#endregion

		#region MxA SA Sweep Class
		/// <summary>
		/// Sweep subsystem. The continuous-sweep, restart and gate members build their commands
		/// here, while point count, sweep time, IF gain and abort forward to the shared library.
		/// </summary>
		public class MxaSaSweep_xx : MxaSaSweep
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// The getter accepts only the exact replies "1" and "0", and reports anything else as
			/// ON. The setter sends OFF as "0" and ON as "1".
			/// </summary>
			public override OnOff InitiateContinuousSweep
			{
				get
				{
					Errors status		= Errors.NO_ERROR;
					string readData		= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Continuous Sweep state..."));

					status = common.ReadDevice(":INITiate:CONTinuous?", ref readData);
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to Query for the Continuous Sweep State."));
					}
					switch (readData)
					{
						case "1": 
							return OnOff.ON;
			
						case "0":
							return OnOff.OFF;
			
						default:
							return OnOff.ON;
					}
				}
				set
				{
					Errors status	= Errors.NO_ERROR;
					string setData	= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Continuous Sweep State..."));

					switch (value)
					{
						case OnOff.OFF: setData = "0"; break;
			
						case OnOff.ON: setData = "1"; break;
			
						default: setData = "0"; break;
					}

					status = common.WriteDevice(String.Format(":INITiate:CONTinuous {0}", setData));
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Continuous Sweep state."));
					}
				}
			}

			/// <summary>
			/// Sends :INITiate:RESTart. A failed write is logged, not thrown.
			/// </summary>
			public override void RestartSweep()
			{
				Errors status	= Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Initiating a Sweep restart..."));
				status = common.WriteDevice(":INITiate:RESTart");
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to initiate a sweep restart."));
				}
			}

			public override void AbortSweep()
			{
				unique.AbortSweep();
			}

			/// <summary>
			/// The point count is read and written as plain integer text, and an unparsable reply
			/// reads back as -99. Unlike the trace reads, the setter passes the value through
			/// without clamping it.
			/// </summary>
			public override int SweepPoints
			{
				get{return unique.GetSweepPoints();}
				set{unique.SetSweepPoints(value);}
			}

			public override OnOff SweepTimeCoupled
			{
				get{return unique.GetSweepTimeCoupled();}
				set{unique.SetSweepTimeCoupled(value);}
			}

			/// <summary>
			/// The getter parses the reply with the invariant culture, and returns -9.9E+99 if
			/// parsing fails.
			/// </summary>
			public override double SweepTimeSec
			{
				get{return unique.GetSweepTimeSec();}
				set{unique.SetSweepTimeSec(value);}
			}

			/// <summary>
			/// The swept IF gain state and its auto state compare replies after upper-casing. Any
			/// other reply is logged and reported as ON.
			/// </summary>
			public override OnOff SweptIFGain
			{
				get{return unique.GetSweptIFGain();}
				set{unique.SetSweptIFGain(value);}
			}

			public override OnOff SweptIFGainAuto
			{
				get{return unique.GetSweptIFGainAuto();}
				set{unique.SetSweptIFGainAuto(value);}
			}

			
			/// <summary>
			/// The getter compares the reply without upper-casing and accepts "0", "OFF", "1" and
			/// "ON". Anything else is logged and reported as OFF.
			/// </summary>
			public override OnOff SweepGate
			{
				get
				{
					Errors status	= Errors.NO_ERROR;
					string readData	= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Sweep EGate State..."));
					status = common.ReadDevice(":SENSe:SWEep:EGATe:STATe?", ref readData);
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Sweep EGate State."));
					}
					switch(readData)
					{
						case "0":
						case "OFF":
							return OnOff.OFF;

						case "1":
						case "ON":
							return OnOff.ON;
			
						default:
							common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
							return OnOff.OFF;
					}
				}
				// The setter sends ON or OFF, and an unrecognized enum value is sent as OFF.
				set
				{
					Errors status		= Errors.NO_ERROR;
					string onOffValue	= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Sweep EGate State..."));
					switch(value)
					{
						case OnOff.OFF: onOffValue = "OFF"; break;
						case OnOff.ON: onOffValue = "ON"; break;
						default: onOffValue = "OFF"; break;
					}
					status = common.WriteDevice(String.Format(":SENSe:SWEep:EGATe:STATe {0}", onOffValue));
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Sweep EGate State."));
					}
				}
			}

			/// <summary>
			/// Gate delay in seconds. The getter parses the reply with the invariant culture, so
			/// "1.5E-03" reads back as 0.0015. The setter sends the value with an s unit, for
			/// example ":SENSe:SWEep:EGATe:DELay 0.0015 s".
			/// </summary>
			public override double SweepGateDelaySec
			{
				get
				{
					Errors status = Errors.NO_ERROR;
					string readValue = "";
					Double returnValue = -9.9E+99;

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Sweep EGate Delay setting..."));
					status = common.ReadDevice(":SENSe:SWEep:EGATe:DELay?", ref readValue);
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Sweep EGate Delay setting."));
					}

					try
					{
						returnValue = Convert.ToDouble(readValue, CultureInfo.InvariantCulture);
					}
					catch
					{
					}
					
					return returnValue; 
				}
				set
				{
					Errors status		= Errors.NO_ERROR;
					string units		= "s";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Sweep EGate Delay..."));
					status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:SWEep:EGATe:DELay {0} {1}", value, units));
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Sweep EGate Delay."));
					}
				}
			}

			/// <summary>
			/// Gate length in seconds. It follows the same pattern as the delay: invariant-culture
			/// parsing, a -9.9E+99 fallback, and an s unit on the setter.
			/// </summary>
			public override double SweepGateLengthSec
			{
				get
				{
					Errors status		= Errors.NO_ERROR;
					string readValue	= "";
					Double returnValue = -9.9E+99;

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Sweep EGate Length value..."));
					status = common.ReadDevice(":SENSe:SWEep:EGATe:LENGth?", ref readValue);
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Sweep EGate Length value."));
					}

					try
					{
						returnValue = Convert.ToDouble(readValue, CultureInfo.InvariantCulture);
					}
					catch
					{
					}
					
					return returnValue;
				}
				set
				{
					Errors status		= Errors.NO_ERROR;
					string units		= "s";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Sweep EGate Length..."));
					status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:SWEep:EGATe:LENGth {0} {1}", value, units));
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Sweep EGate Length setting."));
					}
				}
			}
			/// <summary>
			/// The getter upper-cases the reply and matches EXT1, EXT2, LINE, FRAME, RFBURST and
			/// TV. Any other reply is logged and reported as External1.
			/// </summary>
			public override MxaSaGateSource SweepGateSource
			{
				get
				{
					Errors status		= Errors.NO_ERROR;
					string readData		= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Sweep EGate Source setting..."));
					status = common.ReadDevice(":SENSe:SWEep:EGATe:SOURce?", ref readData);
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Sweep EGate Source setting."));
					}
					switch(readData.ToUpper().ToString())
					{
						case "EXT1":
							return MxaSaGateSource.External1;

						case "EXT2":
							return MxaSaGateSource.External2;
			
						case "LINE":
							return MxaSaGateSource.Line;

						case "FRAME":
							return MxaSaGateSource.Frame;

						case "RFBURST":
							return MxaSaGateSource.RFBurst;

						case "TV":
							return MxaSaGateSource.TVTrigger;

						default:
							common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
							return MxaSaGateSource.External1;
					}
				}
				set
				{
					Errors status			= Errors.NO_ERROR;
					string gateSourceValue	= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Sweep EGate Source..."));

					// The setter sends the long forms EXTERNAL1 and EXTERNAL2, and FRAMe and
					// RFBurst in mixed case. An unrecognized enum value is logged and sent as
					// EXTERNAL1.
					switch(value)
					{
						case MxaSaGateSource.External1: gateSourceValue = "EXTERNAL1"; break;
						case MxaSaGateSource.External2: gateSourceValue = "EXTERNAL2"; break;
						case MxaSaGateSource.Frame: gateSourceValue = "FRAMe"; break;
						case MxaSaGateSource.Line: gateSourceValue = "LINE"; break;
						case MxaSaGateSource.RFBurst: gateSourceValue = "RFBurst"; break;
						case MxaSaGateSource.TVTrigger: gateSourceValue = "TV"; break;
						default:
							common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(value.ToString() + " is not a valid selection case."));
							gateSourceValue = "EXTERNAL1";
							break;
					}
					status = common.WriteDevice(String.Format(":SENSe:SWEep:EGATe:SOURce {0}", gateSourceValue));
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Sweep EGate Source."));
					}
				}
			}

			public override OnOff SweepGateView
			{
				get
				{
					Errors status		= Errors.NO_ERROR;
					string readData		= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Sweep EGate View State..."));
					status = common.ReadDevice(":SENSe:SWEep:EGATe:VIEW?", ref readData);
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Sweep EGate View State."));
					}
					// Any reply other than 0/1 or ON/OFF is logged and reported as OFF.
					switch(readData.ToUpper().ToString())
					{
						case "0":
						case "OFF":
							return OnOff.OFF;

						case "1":
						case "ON":
							return OnOff.ON;

						default:
							common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
							return OnOff.OFF;
					}
				}
				// The setter sends ON or OFF, and an unrecognized enum value is sent as OFF.
				set
				{
					Errors status = Errors.NO_ERROR;
					string setValue = "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Sweep EGate View..."));
					switch(value)
					{
						case OnOff.OFF: setValue = "OFF"; break;
						case OnOff.ON: setValue = "ON"; break;
						default: setValue = "OFF"; break;
					}
					status = common.WriteDevice(String.Format(":SENSe:SWEep:EGATe:VIEW {0}", setValue));
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Sweep EGate View State."));
					}
				}
			}

			/// <summary>
			/// The getter upper-cases the reply and accepts LO, VID or VIDEO, and FFT. Any other
			/// reply is logged and reported as LocalOscillator.
			/// </summary>
			public override MxaSaGateMethod SweepGateMethod
			{
				get
				{
					Errors status = Errors.NO_ERROR;
					string readData = "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Sweep EGate Method..."));
					status = common.ReadDevice(":SENSe:SWEep:EGATe:METHod?", ref readData);
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Sweep EGate Method."));
					}
					switch(readData.ToUpper().ToString())
					{
						case "LO":
							return MxaSaGateMethod.LocalOscillator;
		
						case "VID":
						case "VIDEO":
							return MxaSaGateMethod.Video;

						case "FFT":
							return MxaSaGateMethod.FFT;

						default:
							common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
							return MxaSaGateMethod.LocalOscillator;
					}
				}
				// The setter sends LO, VIDeo or FFT, and an unrecognized enum value is sent as LO.
				set
				{
					Errors status			= Errors.NO_ERROR;
					string sendValue		= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Sweep EGate Method..."));
					switch(value)
					{
						case MxaSaGateMethod.LocalOscillator: sendValue = "LO"; break;
						case MxaSaGateMethod.Video: sendValue = "VIDeo"; break;
						case MxaSaGateMethod.FFT: sendValue = "FFT"; break;
						default: sendValue = "LO"; break;
					}
					status = common.WriteDevice(String.Format(":SENSe:SWEep:EGATe:METHod {0}", sendValue));
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Sweep EGate Method."));
					}
				}
			}
			#endregion
		}//MxaSaSweep class
		#endregion

		#region MxA SA System Class
		/// <summary>
		/// System subsystem. Identity, error verbosity and clearing the error queue are handled
		/// here, while the other members forward to the shared library.
		/// </summary>
		public class MxaSaSystem_xx : MxaSaSystem
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// Returns the raw *IDN? reply. The read status is not checked here, so a failed read
			/// returns whatever readData holds.
			/// </summary>
			public override string Identify
			{
				get
				{
					Errors status		= Errors.NO_ERROR;
					string readData		= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Query Identity"));
					status = common.ReadDevice("*IDN?", ref readData);

					return readData;
				}
			}

			/// <summary>
			/// Forwards to the shared library's *OPC? query, which returns true only for the exact
			/// reply "1".
			/// </summary>
			public override bool OperationComplete
			{
				get
				{
					return unique.GetOperationComplete();
				}
			}
			
			/// <summary>
			/// Sends :SYSTem:PRESet, which resets the instrument's settings, including any state
			/// set earlier through this driver.
			/// </summary>
			public override void Preset()
			{
				unique.PresetDevice();
			}	

			/// <summary>
			/// The getter accepts only the exact replies "1" and "0", and reports anything else as
			/// OFF. The setter sends the enum member's name and logs a failed write at MED2.
			/// </summary>
			public override OnOff SystemErrorVerbose
			{
				get
				{
					Errors status		= Errors.NO_ERROR;
					string readData		= "";

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying System Error Verbose State..."));
					status = common.ReadDevice(":SYSTem:ERRor:VERBose?", ref readData);
					switch(readData)
					{
						case "1":
							return OnOff.ON;

						case "0":
							return OnOff.OFF;
						
						default:
							return OnOff.OFF;
					}
				}
				set
				{
					Errors status		= Errors.NO_ERROR;

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the System Error Verbose State..."));
					status = common.WriteDevice(String.Format("SYSTem:ERRor:VERBose {0}", value));
					if (status != Errors.NO_ERROR)
					{
						common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("An error occurred while attempting to set the System Error Verbose State."));
					}
				}
			}	

			/// <summary>
			/// Drains the instrument's error queue by reading SystemErrorMessage until the reply
			/// contains "+0" or the count reaches 100. Each read takes the next entry from the
			/// queue.
			/// </summary>
			public override void ClearSystemErrorQueue()
			{
				System.Text.StringBuilder lastError		= new System.Text.StringBuilder();
				int count								= 0;
				int max									= 0;
			
				lastError.Append("");

				count = 0;
				max = 100;

				try
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Clearing System Error Queue"));
					// The first read happens before the loop and is not counted, so count is the
					// number of further reads.
					lastError.Append(SystemErrorMessage);
					// For example, with three queued errors followed by a "+0" reply, the reads
					// return error 1, then error 2 (count 1), error 3 (count 2) and "+0" (count
					// 3), so "3 System Errors cleared" is logged. An empty queue logs 0.
					while( (!lastError.ToString().Contains("+0")) && (count < max))
					{
						if (count < max)
						{
							count++;
							// The builder is emptied before each read, so the "+0" test sees only
							// the latest reply.
							lastError.Remove(0,lastError.Length);
							lastError.Append(SystemErrorMessage);
						}
					}

					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(count.ToString() + " System Errors cleared"));
				}
				catch (Exception e)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("Exception Caught: " + e.Message.ToString()));
					throw(e);
				}
			}	

			/// <summary>
			/// Each read consumes the next entry from the instrument's error queue, so reading this
			/// property is not free of side effects.
			/// </summary>
			public override string SystemErrorMessage
			{
				get
				{
					return unique.GetSystemErrorMessage();
				}
			}	

			/// <summary>
			/// Display line state. An unrecognized reply reads back as OFF without being logged.
			/// </summary>
			public override OnOff DisplayLineState
			{
				get
				{
					return unique.GetDisplayLineState();
				}
				set
				{
					unique.SetDisplayLineState(value);
				}
			}

			/// <summary>
			/// The getter reports an unrecognized mode as SA, and the setter sends an unrecognized
			/// enum value as SA.
			/// </summary>
			public override MxaSaInstMode InstrumentMode
			{
                                get { return unique.GetInstrumentMode(); }
                                set { unique.SetInstrumentMode(value); }
			}

			/// <summary>
			/// Timebase source. An unrecognized reply or enum value falls back to Sense.
			/// </summary>
			public override MxaSaIntExt TimebaseSource
			{
				get {return unique.GetTimebaseSource();}
				set {unique.SetTimebaseSource(value);}
			}

			/// <summary>
			/// An enum value outside ACP, CHPower and SA leaves the measurement name empty, so the
			/// command is sent as ":CONFigure:".
			/// </summary>
			public override void ConfigureMeasurementType(MxaSaMeasurementType measType)
			{
				unique.ConfigureMeasurementType(measType);
			}
			#endregion
		}//MxaSaSystem class
		#endregion

		#region MxA SA Trace Class
		/// <summary>
		/// Trace subsystem. Display state and trace type are built here, while the detector
		/// forwards to the shared library.
		/// </summary>
		public class MxaSaTrace_xx : MxaSaTrace
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// Builds ":TRACE&lt;n&gt;:DISPlay:STATe ON|OFF". For example, TRACE3 with ON gives
			/// ":TRACE3:DISPlay:STATe ON".
			/// </summary>
			public override void SetDisplayTrace(MxaSaTraceNumber trace, OnOff state)
			{
				Errors status			= Errors.NO_ERROR;
				int localTrace			= 0;
				string localState		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Trace Display State..."));

				// An enum value outside TRACE1 to TRACE6 leaves localTrace at 0, so the command is
				// sent for ":TRACE0".
				switch(trace)
				{
					case MxaSaTraceNumber.TRACE1: localTrace = 1; break;
					case MxaSaTraceNumber.TRACE2: localTrace = 2; break;
					case MxaSaTraceNumber.TRACE3: localTrace = 3; break;
					case MxaSaTraceNumber.TRACE4: localTrace = 4; break;
					case MxaSaTraceNumber.TRACE5: localTrace = 5; break;
					case MxaSaTraceNumber.TRACE6: localTrace = 6; break;
				}
				// A state other than ON or OFF leaves localState empty, so the command is sent
				// with no argument.
				switch(state)
				{
					case OnOff.OFF: localState = "OFF"; break;
					case OnOff.ON: localState = "ON"; break;
				}
				status = common.WriteDevice(":TRACE" + localTrace + ":DISPlay:STATe " + localState);	
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to Set the Trace Display State."));	
				}		
			}

			/// <summary>
			/// Builds ":TRACE&lt;n&gt;:TYPE &lt;type&gt;". For example, TRACE2 with MAXHOLD gives
			/// ":TRACE2:TYPE MAXHold".
			/// </summary>
			public override void SetTraceType(MxaSaTraceNumber trace, MxaSaTraceType type)
			{
				Errors status			= Errors.NO_ERROR;
				int localTrace			= 0;
				string localTraceType	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Trace Type..."));

				switch(trace)
				{
					case MxaSaTraceNumber.TRACE1: localTrace = 1; break;
					case MxaSaTraceNumber.TRACE2: localTrace = 2; break;
					case MxaSaTraceNumber.TRACE3: localTrace = 3; break;
					case MxaSaTraceNumber.TRACE4: localTrace = 4; break;
					case MxaSaTraceNumber.TRACE5: localTrace = 5; break;
					case MxaSaTraceNumber.TRACE6: localTrace = 6; break;
				}
				// An unrecognized trace type is sent as WRITe.
				switch(type)
				{
					case MxaSaTraceType.AVERAGE: localTraceType = "AVERage"; break;
					case MxaSaTraceType.MAXHOLD: localTraceType = "MAXHold"; break;
					case MxaSaTraceType.MINHOLD: localTraceType = "MINHold"; break;
					case MxaSaTraceType.WRITE: localTraceType = "WRITe"; break;
					default: localTraceType = "WRITe"; break;
				}
				status = common.WriteDevice(":TRACE" + localTrace + ":TYPE " + localTraceType);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to Set the Trace Type."));
				}
			}

			/// <summary>
			/// Unlike the two methods above, the trace number here comes from the enum's underlying
			/// integer, not from an explicit switch.
			/// </summary>
			public override void SetDetector(MxaSaTraceNumber trace, MxaSaDetectors detector)
			{
				unique.SetDectectorType(trace, detector);
			}
			#endregion
		}//MxaSaTrace class
		#endregion

		#region MxA SA Triggering Class
		/// <summary>
		/// Triggering subsystem. Every member forwards to the shared library, which turns the
		/// source enums into command text.
		/// </summary>
		public class MxaSaTriggering_xx : MxaSaTriggering
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// The getter accepts short and long reply forms and reports an unknown reply as
			/// Immediate. The setter converts the enum through ConvertSweptTriggerSourceEnum.
			/// </summary>
			public override MxaSaSweptTriggerSource SweptTriggerSource
			{
				get {return unique.GetSweptTriggerSource();}
				set {unique.SetSweptTriggerSource(value);}
			}

			/// <summary>
			/// The dBm level is sent for the video source whatever source value is passed, because
			/// the dBm source conversion returns "VIDeo" in both of its branches.
			/// </summary>
			public override void SetSweptTriggerLeveldBm(MxaSaSweptTriggerLevelSourcedBm source, double value)
			{
				unique.SetSweptTriggerLeveldBm(source, value);
			}

			/// <summary>
			/// The volts level is sent for External1 or External2, and an unrecognized source is
			/// sent as External1.
			/// </summary>
			public override void SetSweptTriggerLevelVolts(MxaSaSweptTriggerLevelSourceVolts source, double value)
			{
				unique.SetSweptTriggerLevelVolts(source, value);
			}

			public override void SetSweptTriggerPolarity(MxaSaSweptTriggerSource source, MxaSaTriggerPolarity polarity)
			{
				unique.SetSweptTriggerPolarity(source, polarity);
			}

			/// <summary>
			/// The delay is sent with an ms unit. For example, 2.5 for External1 gives
			/// ":TRIGger:SEQuence:EXTernal1:DELay 2.5 ms".
			/// </summary>
			public override void SetSweptTriggerDelaymSec(MxaSaSweptTriggerSource source, double value)
			{
				unique.SetSweptTriggerDelaymSec(source, value);
			}

			public override void SetSweptTriggerDelayState(MxaSaSweptTriggerSource triggerSource, OnOff value)
			{
				unique.SetSweptTriggerDelayState(triggerSource, value);
			}
			#endregion
		}//MxaSaTriggering class
		#endregion

		#region MxA SA Memory Class
		/// <summary>
		/// Memory subsystem. Register numbers come from the register enum's underlying integer and
		/// are sent with *RCL or *SAV.
		/// </summary>
		public class MxaSaMemory_xx : MxaSaMemory
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;

			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			public override void RecallRegister(MxaSaMemoryRegister register)
			{
				unique.RecallRegister(register);
			}

			public override void StoreRegister(MxaSaMemoryRegister register)
			{
				unique.StoreRegister(register);
			}
			#endregion
		}//MxaSaMemory class
		#endregion

		#region MxA SA Averaging Class
		/// <summary>
		/// Averaging subsystem. Every member forwards to the shared library.
		/// </summary>
		public class MxaSaAveraging_xx : MxaSaAveraging
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;
			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			/// <summary>
			/// The getter maps RMS, LOG and SCALAR, and reports anything else as LOGARITHMIC. The
			/// setter sends LOG for an unrecognized enum value.
			/// </summary>
			public override MxaSaAveragingType AveragingType
			{
				get 
				{
					return unique.GetAveragingType();
				}
				set 
				{
					unique.SetAveragingType(value);
				}
			}


			/// <summary>
			/// Averaging-type auto state. Replies other than 1, ON, 0 or OFF read back as ON.
			/// </summary>
			public override OnOff AveragingAutoState
			{
				get 
				{
					return unique.GetAveragingAutoState();
				}
				set
				{
					unique.SetAveragingAutoState(value);
				}
			}
		
			/// <summary>
			/// The setter clamps the count to the range 1 to 10000 before sending it. For example,
			/// 0 is sent as 1, and 20000 is sent as 10000.
			/// </summary>
			public override int AveragingCount
			{
				get 
				{
					return unique.GetAveragingCount();				
				}
				set 
				{
					unique.SetAveragingCount(value);
				}
			}
			#endregion
		}//MxaSaAveraging class
		#endregion

		#region MxA SA Demodulation Class
		/// <summary>
		/// Demodulation subsystem. The property forwards to the shared library, which uses AM, FM,
		/// PM and OFF, with OFF as the fallback in both directions.
		/// </summary>
		public class MxaSaDemodulation_xx : MxaSaDemodulation
		{
			#region Default
			internal int totalBits = 15;
			#endregion

			#region Declarations
			CommonLibrary_xx common;
			MxaSaUniqueLibrary_xx unique;
			internal IDirectIO DIO;
			#endregion

			#region Initialize
			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(MxaSaUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				DIO = IO;
				common = commonLib;
				unique = uniqueLibraryRef;
			}
			#endregion

			#region Interface & Class Methods
			public override MxaSaDemod AnalogDemodulation
			{
				get
				{
					return unique.GetAnalogDemodulationType();
				}
				set
				{
					unique.SetAnalogDemodulationType(value);
				}
			}
			#endregion
		}//MxaSaDemodulation class
		#endregion

		#region MxA SA Unique Library
		/*******************************************************************************************
		* MxA SA UNIQUE LIBRARY
		*
		* Functions shared by the MxA SA subsystem classes.
		******************************************************************************************/
		public class MxaSaUniqueLibrary_xx
		{
			/// <summary>
			/// Stored by Initialize alongside the channel and common library.
			/// </summary>
			BinaryFunctions_xx binaryLibrary;
			CommonLibrary_xx common;

			internal IDirectIO DIO;

			internal int totalBits = 15;
			/// <summary>
			/// Returned by most double getters when a reply cannot be parsed as a number.
			/// </summary>
			internal double defaultValue = -9.9E+99;
			/// <summary>
			/// Converted to the int -99 and returned by the integer getters when a reply cannot be
			/// parsed.
			/// </summary>
			internal double defaultValue2 = -99;


			//This function sets up internal references to other objects/libraries that this class will use
			public void Initialize(IDirectIO IO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
			{
				DIO = IO;
				common = commonLib;
				binaryLibrary = binaryLib;
			}

			#region My Methods

			/// <summary>
			/// Sends *CLS. A failed write is logged, not thrown.
			/// </summary>
			internal void SendClearStatusCommand()
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Clearing the Status Event Register"));
				status = common.WriteDevice("*CLS");
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to clear the Status Event Register"));
				}
			}

			/// <summary>
			/// Sends :SYSTem:PRESet, which resets the instrument's settings.
			/// </summary>
			internal void PresetDevice()
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Presetting to Default Values"));
				status = common.WriteDevice(":SYSTem:PRESet");
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An Error occurred while attempting to preset the device"));
				}
			}

			/// <summary>
			/// Sends *OPC? and returns true only when the reply is exactly "1". A reply with extra
			/// characters, such as "+1" or "1 " with a trailing space, returns false.
			/// </summary>
			internal bool GetOperationComplete()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";
				bool returnValue	= false;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for operation complete"));
				status = common.ReadDevice("*OPC?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the operation complete state"));
				}
				
				// The string comparison runs first, so Convert.ToInt32 only sees "1" and cannot
				// throw here.
				if (readData.Equals("1"))
				{
					if (Convert.ToInt32(readData)==1)
						returnValue = true;
				}

				return returnValue;
			}

			/// <summary>
			/// Returns the raw next entry of the error queue. ClearSystemErrorQueue relies on the
			/// reply containing "+0" when the queue is empty.
			/// </summary>
			internal string GetSystemErrorMessage()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for System Error Message"));
				status = common.ReadDevice("SYSTEM:ERROR:NEXT?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An Error occurred while attempting to query the system error message"));
				}

				return readData;
			}

			/// <summary>
			/// Returns the raw reply. The calibration subsystem maps it to the alignment enum.
			/// </summary>
			internal string GetAutoAlignmentMethod()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the Automatic Alignment Method..."));
				status = common.ReadDevice(":CALibration:AUTO?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the Automatic Alignment Method."));
				}

				return readData;
			}

			/// <summary>
			/// Sends the enum member's name. For example, OFF gives ":CALibration:AUTO OFF".
			/// </summary>
			internal void SetAutoAlignmentMethod(MxaSaAlignment value)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Automatic Alignment Method..."));
				status = common.WriteDevice(String.Format(":CALibration:AUTO {0}", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Automatic Alignment Method."));
				}
			}

			/// <summary>
			/// Runs :CALibration:ALL? and returns the reply as an integer, with 1 when the reply is
			/// not integer text.
			/// </summary>
			internal int InvokeAlignAllSubSystems()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";
				int returnValue		= 0;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Performing an Alignment Process on all Subsystems..."));
				status = common.ReadDevice(":CALibration:ALL?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to run an Alignment Process on all subsystems."));
				}

				try
				{
					// Convert.ToInt32 accepts only integer text in the current culture. For
					// example, "0" gives 0 and "+1" gives 1, while "0.0" throws and the catch
					// returns 1.
					returnValue = Convert.ToInt32(readData);
				}
				catch
				{
					returnValue = 1;
				}

				return returnValue;
			}				

			/// <summary>
			/// Sends the enum member's name after the state command. The name is also put into both
			/// log messages.
			/// </summary>
			internal void SetElectronicAttenuatorState(OnOff value)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Electronic Attenuator " + value));
				status = common.WriteDevice(String.Format(":SENSe:POWer:RF:EATTenuation:STATe {0}", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to turn the Electronic Attenuation " +  value));
				}
			}

			/// <summary>
			/// Accepts only the exact replies "1" and "0". Anything else is logged and reported as
			/// OFF, and a failed read is logged at MED2.
			/// </summary>
			internal OnOff GetElectronicAttenuatorState()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Electronic Attenuator State..."));
				status = common.ReadDevice(":SENSe:POWer:RF:EATTenuation:STATe?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("An error occurred while attempting to query for the Electronic Attenuator State."));
				}
				switch(readData)
				{
					case "1":
						return OnOff.ON;

					case "0":
						return OnOff.OFF;
			
					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return OnOff.OFF;
				}
			}

			/// <summary>
			/// Parses the reply as a double first, so exponent forms work: "1.000000000E+01" gives
			/// 10.
			/// </summary>
			internal int GetAttenuationdB()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the current Attenuation setting..."));
				status = common.ReadDevice(":SENSe:POWer:RF:ATTenuation?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the current Attenuation setting."));
				}

				try
				{
					// Convert.ToInt32 rounds halves to the nearest even number, so 10.5 gives 10
					// and 11.5 gives 12. A reply that cannot be parsed gives -99.
					return Convert.ToInt32(Convert.ToDouble(readData, CultureInfo.InvariantCulture));
				}
				catch
				{
					return Convert.ToInt32(defaultValue2);
				}
			}

			/// <summary>
			/// readData starts as "ON". The comparison is on the upper-cased reply, and any unknown
			/// reply is reported as ON.
			/// </summary>
			internal OnOff GetAttenuationAutoState()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "ON";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Attenuation Auto State..."));
				status = common.ReadDevice(":SENSe:POWer:RF:ATTenuation:AUTO?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Attenuation Auto State."));
				}

				switch (readData.ToString().ToUpper())
				{
					case "1":
					case "ON":
						return OnOff.ON;

					case "0":
					case "OFF":
						return OnOff.OFF;

					default:
						return OnOff.ON;
				}
			}

			/// <summary>
			/// setValue starts as "ON", so an enum value that matches neither case is sent as ON.
			/// </summary>
			internal void SetAttenuationAutoState(OnOff value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue = "ON";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Attenuation Auto State..."));
				switch (value)
				{
					case OnOff.ON: setValue = "ON"; break;
					case OnOff.OFF: setValue = "OFF"; break;
				}
				status = common.WriteDevice(String.Format(":SENSe:POWer:RF:ATTenuation:AUTO {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Attenuator Auto State."));
				}
			}

			/// <summary>
			/// Parses the reply as integer text only, without the invariant culture. A decimal or
			/// exponent reply reads back as -99.
			/// </summary>
			internal int GetElectronicAttenuationdB()
			{
				Errors status = Errors.NO_ERROR;
				string readValue	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the current Electronic Attenuation setting..."));
				status = common.ReadDevice(":SENSe:POWer:RF:EATTenuation?", ref readValue);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the electronic attenuator setting."));
				}

				try
				{
					return Convert.ToInt32(readValue);
				}
				catch
				{
					return Convert.ToInt32(defaultValue2);
				}
			}

			/// <summary>
			/// The integer is sent without a unit. For example, 10 gives
			/// ":SENSe:POWer:RF:ATTenuation 10".
			/// </summary>
			internal void SetAttenuationdB(int value)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the device Attenuation..."));
				status = common.WriteDevice(String.Format(":SENSe:POWer:RF:ATTenuation {0}", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the device Attenuation."));
				}
			}

			/// <summary>
			/// The value is sent with a dB unit. For example, 6 gives ":SENSe:POWer:RF:EATTenuation
			/// 6 dB".
			/// </summary>
			internal void SetElectronicAttenuationdB(int value)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Electronic Attenuation..."));
				status = common.WriteDevice(String.Format(":SENSe:POWer:RF:EATTenuation {0} dB", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the electronic attenuation."));
				}
			}

			/// <summary>
			/// Returns the start frequency in MHz. A reply of "1.5E+09" gives 1500.0, and an
			/// unparsable reply gives -9.9E+99.
			/// </summary>
			internal double GetStartFrequencyMHz()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the Start Frequency setting..."));
				status = common.ReadDevice(":SENSe:FREQuency:STARt?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the Start Frequency."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture) / 1e6;
				}
				catch
				{
					return defaultValue;
				}
			}

			/// <summary>
			/// Returns the stop frequency in MHz, using the same parsing and fallback as the start
			/// frequency.
			/// </summary>
			internal double GetStopFrequencyMHz()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the Stop Frequency setting..."));
				status = common.ReadDevice(":SENSe:FREQuency:STOP?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the Stop Frequency."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture) / 1e6;
				}
				catch
				{
					return defaultValue;
				}
			}	
	
			internal void SetStartFrequencyMHz(double value)
			{
				Errors status = Errors.NO_ERROR;
				string units  = " MHz";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Start Frequency..."));
				// The value is formatted with the invariant culture and " MHz" is appended. Example:
				// 100.5 becomes "SENSe:FREQuency:STARt 100.5 MHz".
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, "SENSe:FREQuency:STARt {0}{1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Start Frequency."));
				}
			}
	
			/// <summary>
			/// Formats the value with the invariant culture and appends " MHz". For example, 2400
			/// gives "SENSe:FREQuency:STOP 2400 MHz".
			/// </summary>
			internal void SetStopFrequencyMHz(double value)
			{
				Errors status = Errors.NO_ERROR;
				string units  = " MHz";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Stop Frequency..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, "SENSe:FREQuency:STOP {0}{1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Stop Frequency."));
				}
			}

			/// <summary>
			/// Start is written before stop as two separate commands. A failed start write is
			/// logged, and the stop write is still attempted.
			/// </summary>
			internal void ConfigureFrequencyRangeMHz(double startFrequency, double stopFrequency)
			{
				SetStartFrequencyMHz(startFrequency);
				SetStopFrequencyMHz(stopFrequency);
			}

			/// <summary>
			/// Center is written before span as two separate commands, with separate error logging.
			/// </summary>
			internal void ConfigureFrequencySpanMHz(double centerFrequency, double frequencySpan)
			{
				SetCenterFrequencyMHz(centerFrequency);
				SetFrequencySpanMHz(frequencySpan);
			}

			/// <summary>
			/// Returns the center frequency in MHz. For example, "9.5E+08" gives 950.0, and an
			/// unparsable reply gives -9.9E+99.
			/// </summary>
			internal double GetCenterFrequencyMHz()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Center Frequency Setting..."));
				status = common.ReadDevice(":SENSe:FREQuency:CENTer?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Center Frequency Setting."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture) / 1e6;
				}
				catch
				{
					return defaultValue;
				}
			}

			/// <summary>
			/// Returns the span in MHz, using the same parsing and fallback as the center
			/// frequency.
			/// </summary>
			internal double GetFrequencySpanMHz()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Frequency Span Setting..."));
				status = common.ReadDevice(":SENSe:FREQuency:SPAN?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Frequency Span Setting."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture) / 1e6;
				}
				catch
				{
					return defaultValue;
				}
			}

			/// <summary>
			/// For example, 950 gives ":SENSe:FREQuency:CENTer 950 MHz". The invariant culture
			/// keeps the decimal point as ".".
			/// </summary>
			internal void SetCenterFrequencyMHz(double value)
			{
				Errors status = Errors.NO_ERROR;
				string units  = " MHz";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Center Frequency..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:FREQuency:CENTer {0}{1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Center Frequency."));
				}
			}

			/// <summary>
			/// For example, 20.5 gives ":SENSe:FREQuency:SPAN 20.5 MHz".
			/// </summary>
			internal void SetFrequencySpanMHz(double value)
			{
				Errors status = Errors.NO_ERROR;
				string units  = " MHz";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Frequency Span..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:FREQuency:SPAN {0}{1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Frequency Span."));
				}
			}

			/// <summary>
			/// Compares the upper-cased reply with LIN and LOG. Anything else is logged and
			/// reported as LINEAR.
			/// </summary>
			internal MxaSaYScaleType GetYAxisScaleType()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the Y Axis Scale Type..."));
				status = common.ReadDevice(":DISPlay:WINDow:TRACe:Y:SCALe:SPACing?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to Query for the Y Axis Scale Type."));
				}
				switch (readData.ToUpper().ToString())
				{
					case "LIN":
						return MxaSaYScaleType.LINEAR;

					case "LOG":
						return MxaSaYScaleType.LOGARITHMIC;

					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return MxaSaYScaleType.LINEAR;
				}
			}

			/// <summary>
			/// An unrecognized enum value is logged and sent as LOG, which differs from the
			/// getter's LINEAR fallback.
			/// </summary>
			internal void SetYAxisScaleType(MxaSaYScaleType scale)
			{
				Errors status		= Errors.NO_ERROR;
				string setData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Y Axis Display Scale..."));
				switch (scale)
				{
					case MxaSaYScaleType.LINEAR:
						setData = "LIN";
						break;

					case MxaSaYScaleType.LOGARITHMIC:
						setData = "LOG";
						break;

					default:
						setData = "LOG";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(scale.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":DISPlay:WINDow:TRACe:Y:SCALe:SPACing {0}", setData));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to Set the Y Axis Scale."));
				}
			}

			/// <summary>
			/// Returns the scale per division parsed with the invariant culture, or -9.9E+99 when
			/// parsing fails.
			/// </summary>
			internal double GetScalePerDivisiondB()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for Scale per divisions..."));
				status = common.ReadDevice("DISPlay:WINDow:TRACe:Y:SCALe:PDIVision?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the Scale per divisions."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture);
				}
				catch
				{
					return defaultValue;
				}
			}

			/// <summary>
			/// For example, 10 gives "DISPlay:WINDow:TRACe:Y:SCALe:PDIVision 10 DB".
			/// </summary>
			internal void SetScalePerDivisionDB(double value)
			{
				Errors status  = Errors.NO_ERROR;
				string units   = "DB";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Scale per Division..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, "DISPlay:WINDow:TRACe:Y:SCALe:PDIVision {0} {1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the scale per division."));
				}
			}

			/// <summary>
			/// Returns the sweep time reply parsed with the invariant culture, without rescaling,
			/// or -9.9E+99 when parsing fails.
			/// </summary>
			internal double GetSweepTimeSec()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the current Sweep Time per Sec..."));
				status = common.ReadDevice(":SENSe:SWEep:TIME?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error condition occurred while attempting to get the Sweep Time."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture);
				}
				catch
				{
					return defaultValue;
				}
			}

			internal void SetSweepTimeSec(double value)
			{
				Errors status = Errors.NO_ERROR;
				string units  = "ms";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Sweep Time ..."));
				status =common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:SWEep:TIME {0} {1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Sweep Time."));
				}
			}
	
			/// <summary>
			/// Parses integer text only, so "1001" gives 1001. An unparsable reply gives -99.
			/// </summary>
			internal int GetSweepPoints()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the current Sweep Points..."));
				status = common.ReadDevice(":SENSe:SWEep:POINts?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error condition occurred while attempting to get the Sweep Points."));
				}
				
				try
				{
					return Convert.ToInt32(readData);
				}
				catch
				{
					return Convert.ToInt32(defaultValue2);
				}
			}

			/// <summary>
			/// Sends the value as given. The trace read methods clamp their own counts before they
			/// write this setting.
			/// </summary>
			internal void SetSweepPoints(int value)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the number of Sweep Points ..."));
				status = common.WriteDevice(String.Format(":SENSe:SWEep:POINts {0}", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the number of Sweep Points."));
				}
			}

			/// <summary>
			/// Returns the resolution bandwidth in MHz. For example, "1E+06" gives 1.0, and an
			/// unparsable reply gives -9.9E+99.
			/// </summary>
			internal double GetResolutionBandwidthMHz()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the current Resolution Bandwidth..."));
				status = common.ReadDevice(":SENSe:BANDwidth:RESolution?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the current Resolution Bandwidth."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture) / 1e6;
				}
				catch
				{
					return defaultValue;
				}
			}

			/// <summary>
			/// For example, 0.1 gives ":SENSe:BANDwidth:RESolution 0.1 MHZ".
			/// </summary>
			internal void SetResolutionBandwidthMHz(double value)
			{
				Errors status	= Errors.NO_ERROR;
				string units	= "MHZ";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Resolution Bandwidth..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:BANDwidth:RESolution {0} {1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Resolution Bandwidth."));
				}
			}

			/// <summary>
			/// Accepts only the exact replies "0" and "1". Anything else is logged and reported as
			/// ON.
			/// </summary>
			internal OnOff GetResolutionBandwidthAuto()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Resolution Bandwidth Auto State..."));
				status = common.ReadDevice(":SENSe:BANDwidth:RESolution:AUTO?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Resolution Bandwidth Auto State."));
				}

				switch (readData)
				{
					case "0":
						return OnOff.OFF;

					case "1":
						return OnOff.ON;

					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return OnOff.ON;
				}
			}

			/// <summary>
			/// Sends the enum member's name. For example, ON gives
			/// ":SENSe:BANDwidth:RESolution:AUTO ON".
			/// </summary>
			internal void SetResolutionBandwidthAuto(OnOff value)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Resolution Bandwidth Auto State..."));
				status = common.WriteDevice(String.Format(":SENSe:BANDwidth:RESolution:AUTO {0}", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Resolution Bandwidth Auto State."));
				}
			}

			/// <summary>
			/// Returns the reference level parsed with the invariant culture, or -9.9E+99 when
			/// parsing fails. A failed read is logged at MED2.
			/// </summary>
			internal double GetReferenceLeveldBm()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the current Reference Level value..."));
				status = common.ReadDevice(":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("An error occurred while attempting to query the current Reference Level."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture);
				}
				catch
				{
					return defaultValue;
				}
			}

			/// <summary>
			/// For example, -10 gives ":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel -10 dBm".
			/// </summary>
			internal void SetReferenceLeveldBm(double value)
			{
				Errors status	= Errors.NO_ERROR;
				string units	= "dBm";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Reference Level..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":DISPlay:WINDow:TRACe:Y:SCALe:RLEVel {0} {1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Reference Level."));
				}
			}

			/// <summary>
			/// Accepts only the exact replies "0" and "1". Anything else is logged and reported as
			/// ON.
			/// </summary>
			internal OnOff GetVideoBandwidthAuto()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Video Bandwidth Auto State..."));
				status = common.ReadDevice(":SENSe:BANDwidth:VIDeo:AUTO?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Video Bandwidth Auto State."));
				}
				switch (readData)
				{
					case "0":
						return OnOff.OFF;

					case "1":
						return OnOff.ON;

					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return OnOff.ON;
				}
			}

			/// <summary>
			/// Returns the video bandwidth in MHz. The fallback here is the literal -99.0 rather
			/// than defaultValue.
			/// </summary>
			internal double GetVideoBandwidthMHz()
			{
				Errors status = Errors.NO_ERROR;
				string readData = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the current Video Bandwidth value..."));
				status = common.ReadDevice(":SENSe:BANDwidth:VIDeo?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("An error occurred while attempting to query the current Video Bandwidth."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture) / 1e6;
				}
				catch
				{
					return -99.0;
				}
			}

			/// <summary>
			/// Sends the enum member's name after the auto command.
			/// </summary>
			internal void SetVideoBandwidthAuto(OnOff value)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Video Bandwidth Auto State..."));
				status = common.WriteDevice(String.Format(":SENSe:BANDwidth:VIDeo:AUTO {0}", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Video Bandwidth Auto State."));
				}
			}

			/// <summary>
			/// For example, 0.3 gives ":SENSe:BANDwidth:VIDeo 0.3 MHz".
			/// </summary>
			internal void SetVideoBandwidthMHz(double value)
			{
				Errors status	= Errors.NO_ERROR;
				string units	= "MHz";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Video Bandwidth..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:BANDwidth:VIDeo {0} {1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Video Bandwidth."));
				}
			}

			/// <summary>
			/// Returns the ratio unscaled, with -99.0 when the reply cannot be parsed.
			/// </summary>
			internal double GetVideoBandwidthRatio()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Video Bandwidth Ratio..."));
				status = common.ReadDevice(":SENSe:BANDwidth:VIDeo:RATio?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Video Bandwidth Ratio."));
				}

				try
				{
					return Convert.ToDouble(readData, CultureInfo.InvariantCulture);
				}
				catch
				{
					return -99.0;
				}
			}

			/// <summary>
			/// The ratio is sent without a unit, formatted with the invariant culture.
			/// </summary>
			internal void SetVideoBandwidthRatio(double value)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Video Bandwidth Ratio..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:BANDwidth:VIDeo:RATio {0}", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Video Bandwidth Ratio."));
				}
			}

			/// <summary>
			/// Compares the upper-cased reply with AC and DC. Anything else is logged and reported
			/// as AC.
			/// </summary>
			internal MxaSaInputCoupling GetInputCoupling()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Input Coupling setting..."));
				status = common.ReadDevice(":INPut:COUPling?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Input Coupling setting."));
				}
				switch(readData.ToUpper().ToString())
				{
					case "AC":
						return MxaSaInputCoupling.AC;

					case "DC":
						return MxaSaInputCoupling.DC;

					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return MxaSaInputCoupling.AC;
				}
			}

			/// <summary>
			/// Sends AC or DC. An unrecognized enum value is logged and sent as AC.
			/// </summary>
			internal void SetInputCoupling(MxaSaInputCoupling value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Input Coupling..."));
				switch (value)
				{
					case MxaSaInputCoupling.AC: setValue = "AC"; break;
					case MxaSaInputCoupling.DC: setValue = "DC"; break;
					default: 
						setValue = "AC";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":INPut:COUPling {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Input Coupling."));
				}
			}

			/// <summary>
			/// Queries the display line state. The mapping below treats a failed or empty read like
			/// any other unknown reply.
			/// </summary>
			internal OnOff GetDisplayLineState()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Display Line State..."));
				status = common.ReadDevice(":DISPlay:WINDow:TRACe:Y:DLINe:STATe?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error has occurred while attempting to query the Display Line State."));
				}
				// Any reply other than 0/1 or ON/OFF is reported as OFF, without logging.
				switch (readData.ToUpper().ToString())
				{
					case "0":
					case "OFF":
						return OnOff.OFF;

					case "1":
					case "ON":
						return OnOff.ON;
				
					default:
						return OnOff.OFF;
				}
			}

			/// <summary>
			/// Sends ON or OFF. An unrecognized enum value is logged and sent as OFF.
			/// </summary>
			internal void SetDisplayLineState(OnOff value)
			{
				Errors status = Errors.NO_ERROR;
				string setValue = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Display Line State..."));
				switch (value)
				{
					case OnOff.OFF: setValue = "OFF"; break;
					case OnOff.ON: setValue = "ON"; break;
					default: 
						setValue = "OFF";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":DISPlay:WINDow:TRACe:Y:DLINe:STATe {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Display Line State."));
				}
			}

			/// <summary>
			/// Compares the upper-cased reply with INT, EXT and SENS. Anything else is logged and
			/// reported as Sense.
			/// </summary>
			internal MxaSaIntExt GetTimebaseSource()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the Timebase Source..."));
				status = common.ReadDevice(":SENSe:ROSCillator:SOURce:TYPE?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the Timebase Source."));
				}
				switch(readData.ToUpper().ToString())
				{
					case "INT":
						return MxaSaIntExt.Internal;

					case "EXT":
						return MxaSaIntExt.External;
			
					case "SENS":
						return MxaSaIntExt.Sense;

					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return MxaSaIntExt.Sense;
				}
			}

			/// <summary>
			/// Sends EXT, INT or SENS. An unrecognized enum value is logged and sent as SENS.
			/// </summary>
			internal void SetTimebaseSource(MxaSaIntExt value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Timebase Source..."));
				switch (value)
				{
					case MxaSaIntExt.External: setValue = "EXT"; break;
					case MxaSaIntExt.Internal: setValue = "INT"; break;
					case MxaSaIntExt.Sense: setValue = "SENS"; break;
					default: 
						setValue = "SENS";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":SENSe:ROSCillator:SOURce:TYPE {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Timebase Source."));
				}
			}

			/// <summary>
			/// Accepts only the exact replies "0" and "1". Anything else is logged and reported as
			/// ON.
			/// </summary>
			internal OnOff GetSweepTimeCoupled()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Sweep Time Coupled State..."));
				status = common.ReadDevice(":SENSe:SWEep:TIME:AUTO?",ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while atempting to query the Sweep Time Coupled State."));
				}
				switch(readData)
				{
					case "0":
						return OnOff.OFF;

					case "1":
						return OnOff.ON;

					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return OnOff.ON;
				}
			}

			/// <summary>
			/// Sends ON or OFF. An unrecognized enum value is sent as ON and logged at MED2.
			/// </summary>
			internal void SetSweepTimeCoupled(OnOff value)
			{
				Errors status = Errors.NO_ERROR;
				string setValue = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Sweep Time Coupled State..."));
				switch (value)
				{
					case OnOff.OFF: setValue = "OFF"; break;
					case OnOff.ON: setValue = "ON"; break;
					default: 
						setValue = "ON";
						common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(value.ToString() + " is not a valid selection Case."));
						break;
				}
				status = common.WriteDevice(String.Format(":SENSe:SWEep:TIME:AUTO {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Sweep Time Coupled State."));
				}
			}

			/// <summary>
			/// Builds ":SENSe:DETector:TRACe&lt;n&gt; &lt;detector&gt;" from the trace enum's
			/// underlying integer and a short detector name.
			/// </summary>
			internal void SetDectectorType(MxaSaTraceNumber trace, MxaSaDetectors detector)
			{
				Errors status		= Errors.NO_ERROR;
				string tempTrace	= "";
				string tempDetector	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Detector Type..."));
				tempTrace = ConvertTraceEnum(trace).ToString();
				// For example, a trace valued 1 with POSITIVEPEAK gives ":SENSe:DETector:TRACe1
				// POS". An unrecognized detector is logged and sent as NORM.
				switch (detector)
				{
					case MxaSaDetectors.AVERAGE:
						tempDetector = "AVER";
						break;

					case MxaSaDetectors.ENHANCEDAVERAGE:
						tempDetector = "EAV";
						break;

					case MxaSaDetectors.NEGATIVEPEAK:
						tempDetector = "NEG";
						break;

					case MxaSaDetectors.NORMAL:
						tempDetector = "NORM";
						break;

					case MxaSaDetectors.POSITIVEPEAK:
						tempDetector = "POS";
						break;

					case MxaSaDetectors.QUASIPEAK:
						tempDetector = "QPE";
						break;

					case MxaSaDetectors.RMSAVERAGE:
						tempDetector = "RAV";
						break;

					case MxaSaDetectors.SAMPLE:
						tempDetector = "SAMP";
						break;

					default:
						tempDetector = "NORM";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(detector.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":SENSe:DETector:TRACe{0} {1}", tempTrace, tempDetector));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Detector Type."));
				}
			}

			/// <summary>
			/// Compares the upper-cased reply with 0, OFF, 1 and ON. Anything else is logged and
			/// reported as ON.
			/// </summary>
			internal OnOff GetADCDither()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the ADC Dither State..."));
				status = common.ReadDevice(":SENSe:ADC:DITHer:STATe?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the ADC Dither state."));
				}
				switch(readData.ToUpper().ToString())
				{
					case "0":
					case "OFF":
						return OnOff.OFF;

					case "1":
					case "ON":
						return OnOff.ON;
			
					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return OnOff.ON;
				}
			}

			/// <summary>
			/// Sends ON or OFF. An unrecognized enum value is logged and sent as ON.
			/// </summary>
			internal void SetADCDither(OnOff value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the ADC Dither State..."));
				switch (value)
				{
					case OnOff.OFF: setValue = "OFF"; break;
					case OnOff.ON: setValue = "ON"; break;
					default: 
						setValue = "ON";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":SENSe:ADC:DITHer:STATe {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the ADC Dither State."));
				}
			}

			/// <summary>
			/// Compares the upper-cased reply. Anything other than 0, OFF, 1 or ON is logged and
			/// reported as ON.
			/// </summary>
			internal OnOff GetSweptIFGain()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Swept IF Gain State..."));
				status = common.ReadDevice(":SENSe:IF:GAIN:SWEPt:STATe?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Swept IF Gain State."));
				}
				switch(readData.ToUpper().ToString())
				{
					case "0":
					case "OFF":
						return OnOff.OFF;

					case "1":
					case "ON":
						return OnOff.ON;
			
					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return OnOff.ON;
				}
			}

			/// <summary>
			/// Sends ON or OFF. An unrecognized enum value is logged and sent as ON.
			/// </summary>
			internal void SetSweptIFGain(OnOff value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Swept IF Gain State..."));
				switch (value)
				{
					case OnOff.OFF: setValue = "OFF"; break;
					case OnOff.ON: setValue = "ON"; break;
					default: 
						setValue = "ON";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":SENSe:IF:GAIN:SWEPt:STATe {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Swept IF Gain State."));
				}
			}

			/// <summary>
			/// Compares the upper-cased reply. Anything other than 0, OFF, 1 or ON is logged and
			/// reported as ON.
			/// </summary>
			internal OnOff GetSweptIFGainAuto()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Swept IF Gain Auto State..."));
				status = common.ReadDevice(":SENSe:IF:GAIN:SWEPt:AUTO:STATe?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Swept IF Gain Auto State."));
				}
				switch(readData.ToUpper().ToString())
				{
					case "0":
					case "OFF":
						return OnOff.OFF;

					case "1":
					case "ON":
						return OnOff.ON;
			
					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return OnOff.ON;
				}
			}

			/// <summary>
			/// Sends ON or OFF. An unrecognized enum value is logged and sent as ON.
			/// </summary>
			internal void SetSweptIFGainAuto(OnOff value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Swept IF Gain Auto State..."));
				switch (value)
				{
					case OnOff.OFF: setValue = "OFF"; break;
					case OnOff.ON: setValue = "ON"; break;
					default: 
						setValue = "ON";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":SENSe:IF:GAIN:SWEPt:AUTO:STATe {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Swept IF Gain Auto State."));
				}
			}

			/// <summary>
			/// Reads the selected instrument mode and maps the upper-cased reply to the enum.
			/// </summary>
			internal MxaSaInstMode GetInstrumentMode()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the current Instrument Mode..."));
				status = common.ReadDevice(":INSTrument:SELect?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Instrment Mode."));
				}
				// Fourteen mode names are recognized, and each is compared in full. Anything else
				// is logged and reported as SA.
				switch(readData.ToUpper().ToString())
				{
					case "ADEMOD":
						return MxaSaInstMode.ADEMOD;

					case "BASIC":
						return MxaSaInstMode.BASIC;

					case "CDMA1XEV":
						return MxaSaInstMode.CDMA1XEV;

					case "CDMA2K":
						return MxaSaInstMode.CDMA2K;

					case "EDGEGSM":
						return MxaSaInstMode.EDGEGSM;

					case "NFIGURE":
						return MxaSaInstMode.NFIGURE;

					case "PNOISE":
						return MxaSaInstMode.PNOISE;

					case "RLC":
						return MxaSaInstMode.RLC;

					case "SA":
						return MxaSaInstMode.SA;

					case "TDSCDMA":
						return MxaSaInstMode.TDSCDMA;

					case "VSA":
						return MxaSaInstMode.VSA;

					case "VSA89601":
						return MxaSaInstMode.VSA89601;

					case "WCDMA":
						return MxaSaInstMode.WCDMA;

					case "WIMAXOFDMA":
						return MxaSaInstMode.WIMAXOFDMA;

					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return MxaSaInstMode.SA;
				}
			}

			/// <summary>
			/// Each recognized enum member is sent under the same name the getter matches. An
			/// unrecognized value is logged and sent as SA, and a failed write is logged at MED2.
			/// </summary>
			internal void SetInstrumentMode(MxaSaInstMode value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Instrument Mode..."));
				switch(value)
				{
					case MxaSaInstMode.ADEMOD: setValue = "ADEMOD"; break;
					case MxaSaInstMode.BASIC: setValue = "BASIC"; break;
					case MxaSaInstMode.CDMA1XEV: setValue = "CDMA1XEV"; break;
					case MxaSaInstMode.CDMA2K: setValue = "CDMA2K"; break;
					case MxaSaInstMode.EDGEGSM: setValue = "EDGEGSM"; break;
					case MxaSaInstMode.NFIGURE: setValue = "NFIGURE"; break;
					case MxaSaInstMode.PNOISE: setValue = "PNOISE"; break;
					case MxaSaInstMode.RLC: setValue = "RLC"; break;
					case MxaSaInstMode.SA: setValue = "SA"; break;
					case MxaSaInstMode.TDSCDMA: setValue = "TDSCDMA"; break;
					case MxaSaInstMode.VSA: setValue = "VSA"; break;
					case MxaSaInstMode.VSA89601: setValue = "VSA89601"; break;
					case MxaSaInstMode.WCDMA: setValue = "WCDMA"; break;
					case MxaSaInstMode.WIMAXOFDMA: setValue = "WIMAXOFDMA"; break;
					default: 
						setValue = "SA";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(value.ToString() + " is not a valid seletion case."));
						break;
				}
				status = common.WriteDevice(String.Format(":INSTrument:SELect {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("An error occurred while attempting to set the Instrument Mode."));
				}
			}

			/// <summary>
			/// Compares the upper-cased reply with AM, FM, PM and OFF. Anything else is logged and
			/// reported as OFF.
			/// </summary>
			internal MxaSaDemod GetAnalogDemodulationType()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Analog Demodulation setting..."));
				status = common.ReadDevice(":SENSe:DEMod?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Analog Demodulation State."));
				}
				switch (readData.ToUpper().ToString())
				{
					case "AM":
						return MxaSaDemod.AM;

					case "FM":
						return MxaSaDemod.FM;

					case "PM":
						return MxaSaDemod.PM;

					case "OFF":
						return MxaSaDemod.OFF;
		
					default:
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(readData.ToString() + " is not a valid selection case."));
						return MxaSaDemod.OFF;
				}
			}

			/// <summary>
			/// Sends AM, FM, PM or OFF. An unrecognized enum value is sent as OFF and logged at
			/// MED2.
			/// </summary>
			internal void SetAnalogDemodulationType(MxaSaDemod value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Analaog Demodulation State..."));
				switch(value)
				{
					case MxaSaDemod.AM: setValue = "AM"; break;
					case MxaSaDemod.FM: setValue = "FM"; break;
					case MxaSaDemod.PM: setValue = "PM"; break;
					case MxaSaDemod.OFF: setValue = "OFF"; break;
					default:
						setValue = "OFF";
						common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(value.ToString() + " is not a valid selection case."));
						break;
				}
				status = common.WriteDevice(String.Format(":SENSe:DEMod {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attemping to set the Analog Demodulation State."));
				}
			}

			/// <summary>
			/// Sends :CALCulate:MARKer:AOFF, which turns all markers off in one command.
			/// </summary>
			internal void SetAllMarkersOff()
			{
			
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting All Markers to Off..."));
				status = common.WriteDevice(":CALCulate:MARKer:AOFF");
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to turn all Markers off."));
				}
			}

			/// <summary>
			/// Builds ":CALCulate:MARKer&lt;n&gt;:FUNCtion &lt;name&gt;". For example, a marker
			/// valued 1 with NOISE gives ":CALCulate:MARKer1:FUNCtion NOISe".
			/// </summary>
			internal void SetMarkerFunction(MxaSaMarkers marker, MxaSaMarkerFunction functionType)
			{
				Errors status			= Errors.NO_ERROR;
				string tempFunction		= "";
				string tempMarker		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker Function..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();

				// A function value outside the four cases leaves tempFunction empty, so the
				// command is sent with no argument.
				switch(functionType)
				{
					case MxaSaMarkerFunction.BDENSITY:
						tempFunction = "BDENsity";
						break;

					case MxaSaMarkerFunction.BPOWER:
						tempFunction = "BPOWer";
						break;

					case MxaSaMarkerFunction.NOISE:
						tempFunction = "NOISe";
						break;

					case MxaSaMarkerFunction.OFF:
						tempFunction = "OFF";
						break;
				}

				status = common.WriteDevice(String.Format(":CALCulate:MARKer{0}:FUNCtion {1}", tempMarker, tempFunction));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while atttempting to set the Marker Function."));
				}
			}

			/// <summary>
			/// Builds "CALCulate:MARKer&lt;n&gt;:FUNCtion:BAND:LEFT|RIGHT &lt;value&gt;". For
			/// example, a marker valued 1 with RIGHT and 2.5 gives
			/// "CALCulate:MARKer1:FUNCtion:BAND:RIGHT 2.5".
			/// </summary>
			internal void SetMarkerFunctionBandEdge(MxaSaMarkers marker, MxaSaBandEdge edge, double value)
			{
				Errors status			= Errors.NO_ERROR;
				string tempFunction		= "";
				string tempMarker		= "";

				// An unrecognized edge falls back to LEFT. The edge name also goes into both log
				// messages.
				switch(edge)
				{
					case MxaSaBandEdge.LEFT:
						tempFunction = "LEFT";
						break;

					case MxaSaBandEdge.RIGHT:
						tempFunction = "RIGHT";
						break;

					default:
						tempFunction = "LEFT";
						break;
				}
				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker Function Band " + tempFunction + " Edge..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();
				// The band-edge value is sent without a unit.
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, "CALCulate:MARKer{0}:FUNCtion:BAND:{1} {2}", tempMarker, tempFunction, value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while atttempting to set the Marker Function Band " + tempFunction + " Edge."));
				}
			}

			/// <summary>
			/// Parses the member's own name back into the enum, case-insensitively, so the result
			/// equals the member's underlying integer. A member declared as 3 yields 3, and the
			/// commands read ":CALCulate:MARKer3...". The command text therefore depends on how the
			/// enum numbers its members.
			/// </summary>
			internal int ConvertMarkerEnum(MxaSaMarkers value)
			{
				int retValue = 0;
				retValue = (int)(MxaSaMarkers)Enum.Parse(typeof(MxaSaMarkers), value.ToString(), true);
				return retValue;
			}

			/// <summary>
			/// Returns the trace member's underlying integer by the same parse round trip. It
			/// supplies the &lt;n&gt; in :TRACe:DATA? TRACE&lt;n&gt; and
			/// :SENSe:DETector:TRACe&lt;n&gt;.
			/// </summary>
			internal int ConvertTraceEnum(MxaSaTraceNumber value)
			{
				int retValue = 0;
				retValue = (int)(MxaSaTraceNumber)Enum.Parse(typeof(MxaSaTraceNumber), value.ToString(), true);
				return retValue;
			}

			/// <summary>
			/// Returns the register member's underlying integer, which is sent as the argument of
			/// *RCL and *SAV.
			/// </summary>
			internal int ConvertMemoryRegister(MxaSaMemoryRegister value)
			{
				int retValue = 0;
				retValue = (int)(MxaSaMemoryRegister)Enum.Parse(typeof(MxaSaMemoryRegister), value.ToString(), true);
				return retValue;
			}

			/// <summary>
			/// Sends :CALCulate:MARKer&lt;n&gt;:MAXimum, which moves the marker to the highest
			/// peak.
			/// </summary>
			internal void SetMarkerToPeak(MxaSaMarkers marker)
			{
				Errors status = Errors.NO_ERROR;
				string tempMarker = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Mark to Highest Peak..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();
				status = common.WriteDevice(String.Format(":CALCulate:MARKer{0}:MAXimum", tempMarker));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker to a Peak value."));
				}
			}

			/// <summary>
			/// Sends :MAXimum:NEXT for the marker, which moves it to the next highest peak.
			/// </summary>
			internal void SetMarkerToNextPeak(MxaSaMarkers marker)
			{
				Errors status = Errors.NO_ERROR;
				string tempMarker = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Mark to the Next Highest Peak..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();
				status = common.WriteDevice(String.Format(":CALCulate:MARKer{0}:MAXimum:NEXT", tempMarker));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker to the next highest Peak."));
				}
			}

			/// <summary>
			/// Sends :CALCulate:MARKer&lt;n&gt;:CENTer, which sets the center frequency from the
			/// marker.
			/// </summary>
			internal void SetMarkerToCenter(MxaSaMarkers marker)
			{
				Errors status = Errors.NO_ERROR;
				string tempMarker = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Mark Frequency to Center Frequency..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();
				status = common.WriteDevice(String.Format(":CALCulate:MARKer{0}:CENTer", tempMarker));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker to center frequency."));
				}
			}

			/// <summary>
			/// For example, a marker valued 1 with 1000.5 gives ":CALCulate:MARKer1:X 1000.5 MHZ".
			/// The invariant culture keeps the decimal point as ".".
			/// </summary>
			internal void SetMarkerToFrequencyMHz(MxaSaMarkers marker, double value)
			{
				Errors status = Errors.NO_ERROR;
				string tempMarker = "";
				string units = "MHZ";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker Frequency..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();

				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":CALCulate:MARKer{0}:X {1} {2}", tempMarker, value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker frequency."));
				}
			}
	
			/// <summary>
			/// Sends :CALCulate:MARKer&lt;n&gt;:SET:RLEVel, which sets the reference level from the
			/// marker.
			/// </summary>
			internal void SetMarkerToReferenceLevel(MxaSaMarkers marker)
			{
				Errors status = Errors.NO_ERROR;
				string tempMarker = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker to the Reference Level..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();
				status = common.WriteDevice(String.Format(":CALCulate:MARKer{0}:SET:RLEVel", tempMarker));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker to the Reference Level."));
				}
			}

			/// <summary>
			/// Sends :CALCulate:MARKer&lt;n&gt;:MINimum, which moves the marker to the lowest point
			/// on the trace.
			/// </summary>
			internal void SetMarkerToMinmum(MxaSaMarkers marker)
			{
				Errors status = Errors.NO_ERROR;
				string tempMarker = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Mark to minmum value on trace..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();
				status = common.WriteDevice(String.Format(":CALCulate:MARKer{0}:MINimum", tempMarker));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker to the lowest value."));
				}
			}

			/// <summary>
			/// Sends the FCOunt state for one marker. An unrecognized state is logged and sent as
			/// OFF.
			/// </summary>
			internal void SetMarkerFrequencyCounter(MxaSaMarkers marker, OnOff state)
			{
				Errors status = Errors.NO_ERROR;
				string tempState = "";
				string tempMarker = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker Frequency Counter State..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();
				switch (state)
				{
					case OnOff.OFF: tempState = "OFF"; break;
					case OnOff.ON: tempState = "ON"; break;
					default: 
						tempState = "OFF";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(state.ToString() + " is not a valid selection case."));
						break;
				}

				status = common.WriteDevice(String.Format(":CALCulate:MARKer{0}:FCOunt:STATe {1}", tempMarker, tempState));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker Frequency Counter State."));
				}
			}

			/// <summary>
			/// Queries the marker tracking state.
			/// </summary>
			internal OnOff GetMarkerTracking()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Marker Tracking State..."));
				status = common.ReadDevice(":CALCulate:MARKer:TRCKing:STATe?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Marker Tracking State."));		
				}
				// Any reply other than 0/1 or ON/OFF is reported as OFF.
				switch (readData.ToUpper().ToString())
				{
					case "0":
					case "OFF":
						return OnOff.OFF;

					case "1":
					case "ON":
						return OnOff.ON;

					default:
						return OnOff.OFF;
				}
			}

			/// <summary>
			/// Sends ON or OFF. An unrecognized enum value is logged and sent as OFF.
			/// </summary>
			internal void SetMarkerTracking(OnOff state)
			{
				Errors status		= Errors.NO_ERROR;
				string setState		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker Tracking State..."));
				switch (state)
				{
					case OnOff.OFF: setState = "OFF"; break;
					case OnOff.ON: setState = "ON"; break;
					default: 
						setState = "OFF";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(state.ToString() + " is not a valid selection case."));
						break;
				}

				status = common.WriteDevice(String.Format(":CALCulate:MARKer:TRCKing:STATe {0}", setState));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker Tracking State."));
				}
			}
	
			/// <summary>
			/// Builds ":CALCulate:MARKer&lt;n&gt;:MODE &lt;mode&gt;". For example, a marker valued
			/// 2 with DELTA gives ":CALCulate:MARKer2:MODE DELTa".
			/// </summary>
			internal void SetMarkerMode(MxaSaMarkers marker, MxaSaMarkerMode mode)
			{
				Errors status		= Errors.NO_ERROR;
				string settingMode	= "";
				string tempMarker	= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker Mode..."));
				tempMarker = ConvertMarkerEnum(marker).ToString();
				// An unrecognized mode is logged and sent as OFF.
				switch (mode)
				{
					case MxaSaMarkerMode.OFF: settingMode = "OFF"; break;
					case MxaSaMarkerMode.DELTA: settingMode = "DELTa"; break;
					case MxaSaMarkerMode.FIXED: settingMode = "FIXed"; break;
					case MxaSaMarkerMode.POSITION: settingMode = "POSition"; break;
					default: 
						settingMode = "OFF";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(mode.ToString() + " is not a valid selection case."));
						break;
				}
					
				status = common.WriteDevice(String.Format(":CALCulate:MARKer{0}:MODE {1}", tempMarker, settingMode));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker Mode."));
				}
			}

			/// <summary>
			/// Queries the global peak excursion state.
			/// </summary>
			internal OnOff GetMarkerPeakExcursionState()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Marker Peak Excursion State..."));
				status = common.ReadDevice(":CALCulate:MARKer:PEAK:EXCursion:STATe?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Marker Peak Excursion State."));
				}
				// Any reply other than 0/1 or ON/OFF is reported as OFF.
				switch(readData.ToUpper().ToString())
				{
					case "0":
					case "OFF":
						return OnOff.OFF;

					case "1":
					case "ON":
						return OnOff.ON;

					default:
						return OnOff.OFF;
				}
			}

			/// <summary>
			/// Sends ON or OFF. An unrecognized enum value is logged and sent as OFF.
			/// </summary>
			internal void SetMarkerPeakExcursionState(OnOff state)
			{
				Errors status = Errors.NO_ERROR;
				string setState = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker Peak Excursion State..."));
				switch (state)
				{
					case OnOff.OFF: setState = "OFF"; break;
					case OnOff.ON: setState = "ON"; break;
					default: 
						setState = "OFF";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(state.ToString() + " is not a valid selection case."));
						break;
				}					
				status = common.WriteDevice(String.Format(":CALCulate:MARKer:PEAK:EXCursion:STATe {0}", setState));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker Peak Excursion State."));
				}
			}

			/// <summary>
			/// Queries the global peak threshold state.
			/// </summary>
			internal OnOff GetMarkerPeakThresholdState()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Marker Peak Threshold State..."));
				status = common.ReadDevice(":CALCulate:MARKer:PEAK:THReshold:STATe?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Marker Peak Threshold State."));
				}
				// Any reply other than 0/1 or ON/OFF is reported as OFF.
				switch(readData.ToUpper().ToString())
				{
					case "0":
					case "OFF":
						return OnOff.OFF;

					case "1":
					case "ON":
						return OnOff.ON;

					default:
						return OnOff.OFF;
				}
			}

			/// <summary>
			/// Sends ON or OFF. An unrecognized enum value is logged and sent as OFF.
			/// </summary>
			internal void SetMarkerPeakThresholdState(OnOff state)
			{
				Errors status		= Errors.NO_ERROR;
				string setState		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Marker Peak Threshold State..."));
				switch(state)
				{
					case OnOff.OFF: setState = "OFF"; break;
					case OnOff.ON: setState = "ON";break;
					default:
						setState = "OFF";
						common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage(state.ToString() + " is not a valid selection."));
						break;
				}
				status = common.WriteDevice(String.Format("CALCulate:MARKer:PEAK:THReshold:STATe {0}", setState));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Marker Peak Threshold State."));
				}
			}

			/// <summary>
			/// Reads the excursion directly as a double through the common library. returnValue
			/// starts at 0 and is returned unchanged if the read does not set it.
			/// </summary>
			internal double GetMarkerPeakExcursiondB()
			{
				Errors status = Errors.NO_ERROR;
				double returnValue = 0;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Peak Excursion Amplitude(dBm)"));
				status = common.ReadDevice("CALCulate:MARKer:PEAK:EXCursion?", ref returnValue);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to get the Peak Excursion Amplitude(dBm)"));
				}
				return returnValue;
			}

			/// <summary>
			/// For example, 6 gives ":CALCulate:MARKer:PEAK:EXCursion 6 dB".
			/// </summary>
			internal void SetMarkerPeakExcursiondB(double amplitude)
			{
				Errors status = Errors.NO_ERROR;
				string units = "dB";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Peak Excursion Amplitude(dBm)"));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":CALCulate:MARKer:PEAK:EXCursion {0} {1}", amplitude, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Peak Excursion Amplitude(dBm)"));
				}
			}

			/// <summary>
			/// Reads the threshold directly as a double. It starts at 0 and is returned without
			/// rescaling.
			/// </summary>
			internal double GetMarkerThresholddBm()
			{
				Errors status = Errors.NO_ERROR;
				double returnValue = 0;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Peak Threshold Amplitude(dBm)"));
				status = common.ReadDevice("CALCulate:MARKer:PEAK:THReshold?", ref returnValue);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to get the Peak Threshold Amplitude(dBm)"));
				}
				return returnValue;
			}
	
			/// <summary>
			/// For example, -70 gives ":CALCulate:MARKer:PEAK:THReshold -70 dBm".
			/// </summary>
			internal void SetMarkerThresholddBm(double amplitude)
			{
				Errors status = Errors.NO_ERROR;
				string units = "dBm";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Peak Threshold Amplitude(dBm)"));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":CALCulate:MARKer:PEAK:THReshold {0} {1}", amplitude, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Peak Threshold Amplitude(dBm)"));
				}
			}

			/// <summary>
			/// Sends *RCL with the register's underlying integer. For example, a register valued 3
			/// gives "*RCL 3".
			/// </summary>
			internal void RecallRegister(MxaSaMemoryRegister register)
			{
				Errors status = Errors.NO_ERROR;
				int convertedValue;

				convertedValue = ConvertMemoryRegister(register);
				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Recalling a stored Instrument setup from Memory"));
				status = common.WriteDevice(String.Format("*RCL {0}", convertedValue.ToString()));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set recall a stored Instrument setup from Memory."));
				}
			}

			/// <summary>
			/// Sends *SAV with the register's underlying integer. For example, a register valued 3
			/// gives "*SAV 3".
			/// </summary>
			internal void StoreRegister(MxaSaMemoryRegister register)
			{
				Errors status = Errors.NO_ERROR;
				int convertedValue;

				convertedValue = ConvertMemoryRegister(register);
				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Storing Instrument setup to Memory"));
				status = common.WriteDevice(String.Format("*SAV {0}", convertedValue.ToString()));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to store Instrument setup to Memory."));
				}
			}
			
			/// <summary>
			/// Reads the count directly as an int through the common library. It starts at 1 and is
			/// returned unchanged if the read does not set it.
			/// </summary>
			internal int GetAveragingCount()
			{
				Errors status		= Errors.NO_ERROR;
				int readData		= 1;
				
				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the averaging count state..."));
				status = common.ReadDevice(":SENSe:AVERage:COUNt?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the averaging count state."));
				}
		
				return readData;
			}

			/// <summary>
			/// Clamps the value to the range 1 to 10000 before writing it. For example, -5 is sent
			/// as 1, and 25000 is sent as 10000.
			/// </summary>
			internal void SetAveragingCount(int value)
			{
				Errors status	= Errors.NO_ERROR;
				int min			= 1;
				int max			= 10000;

				if(value<min)
				{
					value = min;
				}
				if(value>max)
				{
					value = max;
				}
				status = common.WriteDevice(String.Format(":SENSe:AVERage:COUNt {0}", value));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the averaging count state."));
				}
			}

			/// <summary>
			/// readData starts as "ON". The comparison is on the upper-cased reply, and any unknown
			/// reply is reported as ON.
			/// </summary>
			internal OnOff GetAveragingAutoState()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "ON";
				
				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Average Auto State..."));
				status = common.ReadDevice(":SENSe:AVERage:TYPE:AUTO?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Averaging Type Auto state."));
				}

				switch (readData.ToString().ToUpper())
				{
					case "1":
					case "ON": 
						return OnOff.ON;

					case "0":
					case "OFF": 
						return OnOff.OFF;

					default: 
						return OnOff.ON;
				}
			}

			/// <summary>
			/// setValue starts as "ON", so an enum value that matches neither case is sent as ON.
			/// </summary>
			internal void SetAveragingAutoState(OnOff value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue	= "ON";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Averaging Type Auto State..."));
				switch (value)
				{
					case OnOff.OFF: setValue = "OFF"; break;
					case OnOff.ON: setValue = "ON"; break;
				}
				status = common.WriteDevice(String.Format(":SENSe:AVERage:TYPE:AUTO {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Averaging Type Auto state."));
				}
			}

			/// <summary>
			/// Compares the upper-cased reply with RMS, LOG and SCALAR. Anything else is reported
			/// as LOGARITHMIC without being logged.
			/// </summary>
			internal MxaSaAveragingType GetAveragingType()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying the Averaging Type State..."));
				status = common.ReadDevice(":SENSe:AVERage:TYPE?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query the Averaging Type State."));
				}

				switch (readData.ToString().ToUpper())
				{
					case "RMS":
						return MxaSaAveragingType.RMS;

					case "LOG":
						return MxaSaAveragingType.LOGARITHMIC;

					case "SCALAR":
						return MxaSaAveragingType.SCALAR;

					default:
						return MxaSaAveragingType.LOGARITHMIC;
				}
			}

			/// <summary>
			/// setValue starts as "LOG", so an enum value outside the three cases is sent as LOG.
			/// </summary>
			internal void SetAveragingType(MxaSaAveragingType value)
			{
				Errors status	= Errors.NO_ERROR;
				string setValue	= "LOG";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Averaging Type State..."));
				switch (value)
				{
					case MxaSaAveragingType.LOGARITHMIC: setValue = "LOG"; break;
					case MxaSaAveragingType.RMS: setValue = "RMS"; break;
					case MxaSaAveragingType.SCALAR: setValue = "SCALar"; break;
				}
				status = common.WriteDevice(String.Format(":SENSe:AVERage:TYPE {0}", setValue));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An errror occurred while attempting to Set the Averaging Type State."));
				}
			}

			/// <summary>
			/// Reads the step size as a double and divides it by 1e6. For example, 5e6 gives 5.0.
			/// If the read leaves the value at 0, the result is 0.
			/// </summary>
			internal double GetCenterFreqStepSizeMHz()
			{
				Errors status 		= Errors.NO_ERROR;
				double returnValue	= 0;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Querying for the Center Frequency Step Size..."));
				status = common.ReadDevice(":SENSe:FREQuency:CENTer:STEP:INCRement?", ref returnValue);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to query for the Center Frequency Step Size."));
				}
		
				return returnValue / 1e6;
			}

			/// <summary>
			/// For example, 2.5 gives ":SENSe:FREQuency:CENTer:STEP:INCRement 2.5 MHz".
			/// </summary>
			internal void SetCenterFreqStepSize(double value)
			{
				Errors status	= Errors.NO_ERROR;
				string units	= "MHz";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Center Frequency Step Size..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":SENSe:FREQuency:CENTer:STEP:INCRement {0} {1}", value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Center Frequency Step Size."));
				}
			}

			/// <summary>
			/// Queries the trigger source with the short form TRIG:SOUR?.
			/// </summary>
			internal MxaSaSweptTriggerSource GetSweptTriggerSource()
			{
				Errors status		= Errors.NO_ERROR;
				string readData		= "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Getting the Swept Trigger Source..."));
				status = common.ReadDevice("TRIG:SOUR?", ref readData);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to get the Swept Trigger Source."));
				}
				// The reply is compared in short and long upper-case forms. An unknown reply is
				// reported as Immediate.
				switch (readData.ToString().ToUpper())
				{
					case "EXT1":
					case "EXTERNAL1":
							return MxaSaSweptTriggerSource.External1;

					case "EXT2":
					case "EXTERNAL2":
							return MxaSaSweptTriggerSource.External2;

					case "FRAM":
					case "FRAME":
							return MxaSaSweptTriggerSource.Frame;

					case "IMM":
					case "IMMEDIATE":
							return MxaSaSweptTriggerSource.Immediate;

					case "RFB":
					case "RFBURST":
							return MxaSaSweptTriggerSource.RFBURST;

					case "VID":
					case "VIDEO":
							return MxaSaSweptTriggerSource.VIDEO;

					case "LAN":
							return MxaSaSweptTriggerSource.LAN;

					case "LINE":
							return MxaSaSweptTriggerSource.Line;

					default:
						return MxaSaSweptTriggerSource.Immediate;
				}
			}

			/// <summary>
			/// Converts the enum to its command word first and then sends "TRIG:SOUR &lt;word&gt;".
			/// For example, VIDEO gives "TRIG:SOUR VIDeo".
			/// </summary>
			internal void SetSweptTriggerSource(MxaSaSweptTriggerSource triggerSource)
			{
				Errors status = Errors.NO_ERROR;
				string triggerSourceString = ConvertSweptTriggerSourceEnum(triggerSource);

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Swept Trigger Source..."));
				status = common.WriteDevice(String.Format("TRIG:SOUR {0}", triggerSourceString));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Swept Trigger Source."));
				}
			}

			/// <summary>
			/// Maps each source enum member to its mixed-case command word, and falls back to
			/// IMMediate. The same word is used as the node name in the :TRIGger:SEQuence delay and
			/// slope commands.
			/// </summary>
			internal string ConvertSweptTriggerSourceEnum(MxaSaSweptTriggerSource source)
			{
				string returnString = " ";

				switch(source)
				{
					case MxaSaSweptTriggerSource.External1:
						returnString = "EXTernal1";
						break;
			
					case MxaSaSweptTriggerSource.External2:
						returnString = "EXTernal2";
						break;
			
					case MxaSaSweptTriggerSource.Frame:
						returnString = "FRAMe";
						break;
			
					case MxaSaSweptTriggerSource.Immediate:
						returnString = "IMMediate";
						break;
			
					case MxaSaSweptTriggerSource.LAN:
						returnString = "LAN";
						break;
			
					case MxaSaSweptTriggerSource.Line:
						returnString = "LINE";
						break;
					
					case MxaSaSweptTriggerSource.RFBURST:
						returnString = "RFBurst";
						break;
			
					case MxaSaSweptTriggerSource.VIDEO:
						returnString = "VIDeo";
						break;

					default:
						returnString = "IMMediate";
						break;
				}

				return returnString;
			}

			/// <summary>
			/// Maps the volts level source to EXTernal1 or EXTernal2, with EXTernal1 as the
			/// fallback.
			/// </summary>
			internal string ConvertSweptTriggerLevelSourceEnum(MxaSaSweptTriggerLevelSourceVolts source)
			{
				string returnString = "";

				switch(source)
				{
					case MxaSaSweptTriggerLevelSourceVolts.External1:
						returnString = "EXTernal1";
						break;
								
					case MxaSaSweptTriggerLevelSourceVolts.External2:
						returnString = "EXTernal2";
						break;

					default:
						returnString = "EXTernal1";
						break;
				}

				return returnString;
			}

			/// <summary>
			/// Returns "VIDeo" for every input, because the only case and the default both assign
			/// it.
			/// </summary>
			internal string ConvertSweptTriggerLevelSourceEnum(MxaSaSweptTriggerLevelSourcedBm source)
			{
				string returnString = "";

				switch(source)
				{
					case MxaSaSweptTriggerLevelSourcedBm.Video:
						returnString = "VIDeo";
						break;
					default:
						returnString = "VIDeo";
						break;
				}
				return returnString;
			}

			/// <summary>
			/// Builds ":TRIGger:SEQuence:&lt;source&gt;:DELay:STATE ON|OFF". For example, External1
			/// with ON gives ":TRIGger:SEQuence:EXTernal1:DELay:STATE ON".
			/// </summary>
			internal void SetSweptTriggerDelayState(MxaSaSweptTriggerSource source, OnOff state)
			{
				Errors status		= Errors.NO_ERROR;
				string onOff		= "";
				string triggerName	= ConvertSweptTriggerSourceEnum(source);

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Swept Trigger " + triggerName + " Delay State..."));
				switch (state)
				{
					case OnOff.OFF: onOff = "OFF"; break;
					case OnOff.ON: onOff = "ON"; break;
					default: onOff = "OFF"; break;
				}
				status = common.WriteDevice(String.Format(":TRIGger:SEQuence:{0}:DELay:STATE {1}", triggerName, onOff));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the swept trigger " + triggerName + " delay state."));
				}
			}

			/// <summary>
			/// For example, External2 with 1.5 gives ":TRIGger:SEQuence:EXTernal2:DELay 1.5 ms".
			/// The invariant culture keeps the decimal point as ".".
			/// </summary>
			internal void SetSweptTriggerDelaymSec(MxaSaSweptTriggerSource source, double value)
			{
				Errors status = Errors.NO_ERROR;
				string sourceString = ConvertSweptTriggerSourceEnum(source);
				string units = "ms";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Swept Trigger " + sourceString + " Delay..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":TRIGger:SEQuence:{0}:DELay {1} {2}", sourceString, value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the swept trigger " + sourceString + " Delay."));
				}
			}

			/// <summary>
			/// Builds ":TRIGger:SEQuence:&lt;source&gt;:SLOPe &lt;polarity&gt;". For example, Frame
			/// with NEGATIVE gives ":TRIGger:SEQuence:FRAMe:SLOPe NEGative". An unrecognized
			/// polarity is sent as POSitive.
			/// </summary>
			internal void SetSweptTriggerPolarity(MxaSaSweptTriggerSource source, MxaSaTriggerPolarity polarity)
			{
				Errors status		= Errors.NO_ERROR;
				string polarityType = "";
				string sourceName	= ConvertSweptTriggerSourceEnum(source);

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Swept Trigger " + sourceName + " Slope Polarity..."));
				switch (polarity)
				{
					case MxaSaTriggerPolarity.NEGATIVE: polarityType = "NEGative"; break;
					case MxaSaTriggerPolarity.POSITIVE: polarityType = "POSitive"; break;
					default: polarityType = "POSitive"; break;
				}
				status = common.WriteDevice(String.Format(":TRIGger:SEQuence:{0}:SLOPe {1}", sourceName, polarityType));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Swept Trigger " + sourceName + " Slope Polarity."));
				}
			}
			
			/// <summary>
			/// For example, External1 with 1.2 gives ":TRIGger:SEQuence:EXTernal1:LEVel 1.2 V".
			/// </summary>
			internal void SetSweptTriggerLevelVolts(MxaSaSweptTriggerLevelSourceVolts source, double value)
			{
				Errors status		= Errors.NO_ERROR;
				string units		= "V";
				string returnString = ConvertSweptTriggerLevelSourceEnum(source);

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Swept Trigger" + returnString + " Level..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":TRIGger:SEQuence:{0}:LEVel {1} {2}", returnString, value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Swept Trigger " + returnString + " Level."));
				}
			}

			/// <summary>
			/// The source always resolves to VIDeo. For example, -30 gives
			/// ":TRIGger:SEQuence:VIDeo:LEVel -30 dBm".
			/// </summary>
			internal void SetSweptTriggerLeveldBm(MxaSaSweptTriggerLevelSourcedBm source, double value)
			{
				Errors status		= Errors.NO_ERROR;
				string units		= "dBm";
				string returnString = ConvertSweptTriggerLevelSourceEnum(source);

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting the Swept Trigger" + returnString + " Level..."));
				status = common.WriteDevice(String.Format(CultureInfo.InvariantCulture, ":TRIGger:SEQuence:{0}:LEVel {1} {2}", returnString, value, units));
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to set the Swept Trigger " + returnString + " Level."));
				}
			}

			/// <summary>
			/// Sends :ABORt. A failed write is logged, not thrown.
			/// </summary>
			internal void AbortSweep()
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Sending the Abort Measurement command..."));
				status = common.WriteDevice(":ABORt");
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MINIMUM, common.createLogMessage("An error occurred while attempting to send the Abort Measurement command."));
				}
			}

			/// <summary>
			/// Sends ":CONFigure:&lt;name&gt;" for ACP, CHPower or SANalyzer. A failed write is
			/// logged at MED2.
			/// </summary>
			internal void ConfigureMeasurementType(MxaSaMeasurementType measType)
			{
				Errors status = Errors.NO_ERROR;
				string tempMeasType = "";

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("Setting Spectrum Analyzer Measurement Type..."));
				// An enum value outside the three cases leaves tempMeasType empty, so
				// ":CONFigure:" is sent with no measurement name.
				switch (measType)
				{
					case MxaSaMeasurementType.ACP: tempMeasType = "ACP"; break;
					case MxaSaMeasurementType.CHPower: tempMeasType = "CHPower"; break;
					case MxaSaMeasurementType.SA: tempMeasType = "SANalyzer"; break;
				}
				status = common.WriteDevice(String.Format(":CONFigure:{0}", tempMeasType));
	
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage("An error occurred while attempting to set the Spectrum Analyzer Measurement Type..."));
				}
			}
	
			/// <summary>
			/// Issues :READ:ACP? and puts the raw reply into the caller's string. Both log calls
			/// here pass an empty message.
			/// </summary>
			internal void ReadACP(ref string acp)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(""));
				status = common.ReadDevice(":READ:ACP?", ref acp);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(""));
				}
			}
	
			/// <summary>
			/// Issues :READ:CHPower:CHPower? and puts the raw reply into the caller's string.
			/// </summary>
			internal void ReadChannelPower(ref string chpower)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(""));
				status = common.ReadDevice(":READ:CHPower:CHPower?", ref chpower);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(""));
				}
			}
		
			/// <summary>
			/// Issues :READ:CHPower:DENSity? and puts the raw reply into the caller's string.
			/// </summary>
			internal void ReadChannelPowerSpectralDensity(ref string psd)
			{
				Errors status = Errors.NO_ERROR;

				common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(""));
				status = common.ReadDevice(":READ:CHPower:DENSity?", ref psd);
				if (status != Errors.NO_ERROR)
				{
					common.LogDebugInfo(LogVerbosityEnum.MED2, common.createLogMessage(""));
				}
			}

			/// <summary>
			/// Runs the channel power read first and the density read second, as two separate :READ
			/// queries.
			/// </summary>
			internal void ReadChannelPowerAndSpectralDensity(ref string chpower, ref string psd)
			{
				ReadChannelPower(ref chpower);
				ReadChannelPowerSpectralDensity(ref psd);
			}
			#endregion
		}//MxA SA Unique Library
		#endregion
	}//class
	#endregion
}//namespace
