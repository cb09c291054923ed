/*
 * Exposes one signal generator, reached over a VISA connection, as a tree of feature objects:
 * modulation types, sweeps, system settings, attenuator, arbitrary waveform players, digital
 * trigger, baseband and status. The constructor creates every feature helper and hands each of
 * them the same owner, IO object and common library, so all helpers send their commands through
 * that shared library. Each helper property turns an enum or number into a SCPI command string and
 * sends it on set, and on get it sends a query and maps the reply back. Helpers must go through
 * Initialize before any property is touched, because every accessor uses the library reference
 * that Initialize stores.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
	public partial class MXGRfSource : StandAloneVisaInstrumentBase, IMXGRfSource
	{
		#region Private declaration
		/// <summary>
		/// One helper instance per instrument feature, created once in the constructor and returned
		/// unchanged by the public accessor properties further down.
		/// </summary>
		internal MxgRfSrcAmplitudeModulation_xx	MxgRfSrcmAM;
		internal MxgRfSrcFrequencyModulation_xx	 MxgRfSrcmFM;
		internal MxgRfSrcPhaseModulation_xx	 MxgRfSrcmPM;
		internal MxgRfSrcPulseModulation_xx	 MxgRfSrcmPulseMod;
		internal MxgRfSrcStepSweep_xx	 MxgRfSrcmStepSweep;
		internal MxgRfSrcListSweep_xx	 MxgRfSrcmListSweep;
		internal MxgRfSrcSystem_xx	 MxgRfSrcmSystem;
		internal MxgRfSrcAttenuator_xx	 MxgRfSrcmAttenuator;
		internal MxgRfSrcCustomArb_xx	 MxgRfSrcmCustomArb;
		internal MxgRfSrcDualArb_xx	 MxgRfSrcmDualArb;
		internal MxgRfSrcDigitalTrigger_xx	 MxgRfSrcmDigitalTrigger;
		internal MxgRfSrcBaseBand_xx	 MxgRfSrcmBaseBand;
		internal MxgRfSrcStatus_xx	 MxgRfSrcmStatus;
		#endregion

		#region Constructor
		/// <summary>
		/// Builds and initializes all thirteen helpers in turn. Each helper gets this instance, the
		/// DirectIO from the base constructor and mCommonLib, so logging and device IO state are
		/// shared across every feature.
		/// </summary>
		public MXGRfSource(IDirectIO IDirectIORef)
			:base(IDirectIORef)
		{
			string ModelNumber = GetModelNumber(DirectIO);
			ModelNumber.ToUpper();

			// Each helper is initialized right after it is created, so none is exposed with a null
			// library reference once the constructor returns.
			MxgRfSrcmAM = new MxgRfSrcAmplitudeModulation_xx();
			MxgRfSrcmAM.Initialize(this,DirectIO,mCommonLib);
			MxgRfSrcmFM = new MxgRfSrcFrequencyModulation_xx();
			MxgRfSrcmFM.Initialize(this,DirectIO,mCommonLib);
			MxgRfSrcmPM = new MxgRfSrcPhaseModulation_xx ();
			MxgRfSrcmPM.Initialize(this,DirectIO,mCommonLib);
			MxgRfSrcmPulseMod = new MxgRfSrcPulseModulation_xx();
			MxgRfSrcmPulseMod.Initialize(this,DirectIO,mCommonLib);
			MxgRfSrcmStepSweep = new MxgRfSrcStepSweep_xx();
			MxgRfSrcmStepSweep.Initialize(this,DirectIO ,mCommonLib);
			MxgRfSrcmListSweep = new MxgRfSrcListSweep_xx();
			MxgRfSrcmListSweep.Initialize(this, DirectIO,mCommonLib);
			MxgRfSrcmSystem = new MxgRfSrcSystem_xx();
			MxgRfSrcmSystem.Initialize(this,DirectIO,mCommonLib);
			MxgRfSrcmAttenuator = new MxgRfSrcAttenuator_xx();
			MxgRfSrcmAttenuator.Initialize(this,DirectIO,mCommonLib);
			MxgRfSrcmCustomArb = new MxgRfSrcCustomArb_xx();
			MxgRfSrcmCustomArb.Initialize(this, DirectIO, mCommonLib);
			MxgRfSrcmDualArb = new MxgRfSrcDualArb_xx();
			MxgRfSrcmDualArb.Initialize(this, DirectIO, mCommonLib);
			MxgRfSrcmDigitalTrigger = new MxgRfSrcDigitalTrigger_xx();
			MxgRfSrcmDigitalTrigger.Initialize(this, DirectIO, mCommonLib);
			MxgRfSrcmBaseBand = new MxgRfSrcBaseBand_xx();
			MxgRfSrcmBaseBand.Initialize(this, DirectIO, mCommonLib);
			MxgRfSrcmStatus = new MxgRfSrcStatus_xx();
			MxgRfSrcmStatus.Initialize(this, DirectIO, mCommonLib);
		}
		#endregion

		#region Private Function
		/// <summary>
		/// Reads the device identity and returns the second comma-separated field of the reply. If
		/// the read throws, or the reply has no comma so index 1 is out of range, the exception is
		/// swallowed and "unknown" is returned.
		/// </summary>
		private string GetModelNumber(IDirectIO DirectIO)
		{
			string ModelNumber ="unknown";
						
			char[] separtor = {','};
			string RetValue = "";
			try 
			{
				DirectIO.ReadDevice("*IDN?", ref RetValue);
				// For a reply "A,B,C,D" the split gives four fields and index 1 yields "B"; any
				// spaces around the field are kept.
				ModelNumber = RetValue.Split(separtor)[1];
			}
			catch
			{
			}
			return ModelNumber;
		}

		/// <summary>
		/// Forwards straight to the timeout of the IO object. That same object was handed to every
		/// helper, so a change here affects all later helper IO through it.
		/// </summary>
		public double DeviceTimeOutmSec {
			get { return DirectIO.TimeOutmSec; }
			set { DirectIO.TimeOutmSec = value; }
		}
		#endregion

		/// <summary>
		/// Amplitude modulation helper. Each property writes or queries one AM setting, and
		/// Configure sends the whole AM setup in one call and reports which writes failed.
		/// </summary>
		public class MxgRfSrcAmplitudeModulation_xx : MxgRfSrcAmplitudeModulation
		{
			internal IMXGRfSource BaseClass;
			private CommonLibrary_xx common;
			internal IDirectIO DIO;

			/// <summary>
			/// Must run before any property or Configure call, since all of them go through the
			/// stored library reference.
			/// </summary>
			public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				BaseClass = Hoster;
				DIO = IO;
				common = commonLib;
			}

			internal int totalBits = 15;

			public override MxgRfSrcAMState AMOnOff
			{
				get
				{
					Errors Ret = Errors.NoError;
					string RetValue = "";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of Amplitude Modulation for selected path"));
					Ret = common.ReadDevice(":AM:STAT?", ref RetValue);
					// Any reply containing the character '0' maps to Off, and everything else maps
					// to On, including an empty reply left by a failed read.
					if (RetValue.Contains("0"))
						return MxgRfSrcAMState.Off;
					else
						return MxgRfSrcAMState.On;
				}
				set
				{
					Errors Ret = Errors.NoError;
					string RetValue = "ON";

					// An enum value outside On and Off keeps the initial "ON" string, so it
					// switches AM on.
					switch (value) {
						case MxgRfSrcAMState.On:
							 RetValue= "ON";
							 break;
						case MxgRfSrcAMState.Off:
							 RetValue= "OFF";
							 break;
					}

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set state of Amplitude Modulation"));
					Ret = common.WriteDevice(":AM:STAT " + RetValue);
				}
			}
			
			public override MxgRfSrcAMSource AMSource
			{
				get
				{
					Errors Ret = Errors.NoError;
					string RetValue = "";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of source of AM"));
					Ret = common.ReadDevice(":AM:SOUR?", ref RetValue);

                    // A reply containing "EXT" maps to InternalExternal, and every other reply
                    // maps to Internal.
                    if ( RetValue.Contains("EXT" ))
                      return MxgRfSrcAMSource.InternalExternal;
                    else
                        return  MxgRfSrcAMSource.Internal;
                }
				set
				{
					Errors Ret = Errors.NoError; 
                    string RetValue="INT";
					    
                    switch ( value ) {
					    case MxgRfSrcAMSource.Internal:
						     RetValue="INT";
						     break;
					    case MxgRfSrcAMSource.InternalExternal:
						     RetValue="EXT";
						     break;
				    }

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set source of Amplitude Modulation"));
					Ret = common.WriteDevice(":AM:SOUR "+ RetValue);
				}
			}

			public override MxgRfSrcAMType AMType
			{
				get {
					Errors Ret = Errors.NoError;
					string RetValue = "";
					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of type of AM"));
					Ret = common.ReadDevice(":AM:TYPE?", ref RetValue);

					// Only a reply containing "EXP" reads as Logarithmic, and all other replies,
					// an empty one included, read as Linear.
					if (RetValue.Contains("EXP"))
						return MxgRfSrcAMType.Logarithmic;
					else
						return MxgRfSrcAMType.Linear;
				}
				set
				{
					Errors Ret = Errors.NoError;
					string RetValue = "LIN";

					// The Linear case keeps the preset "LIN", and so does any value that is not
					// listed here.
					switch (value) {
						case MxgRfSrcAMType.Linear:
							 break;
						case MxgRfSrcAMType.Logarithmic:
							 RetValue="EXP"; 
							 break;
					}

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set type of Amplitude Modulation"));
					Ret = common.WriteDevice(":AM:TYPE "+ RetValue);
				}
			}

			public override double AMDepthLinearPercent
			{
				get
				{
					string RetValue = "";
					Errors Ret = Errors.NoError;
					double ResultLin = 0.0;

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of linear depth of AM"));
					Ret = common.ReadDevice(":AM:DEPTH:LIN?", ref RetValue);

					// The number is parsed with the invariant culture, so a dot decimal separator
					// from the device parses the same on any machine locale.
					if (Ret == Errors.NoError) {
						ResultLin = Convert.ToDouble(RetValue, System.Globalization.CultureInfo.InvariantCulture);
						
						return ResultLin;
					}
					else {
						// When the read fails, the getter returns the numeric value of the error
						// enum converted to double, not a depth, so callers cannot tell the two
						// apart by type.
						return Convert.ToDouble(Ret);
					}
				}
				set
				{
					Errors Ret = Errors.NoError;

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set linear depth of AM in %"));
					// The value is written with the invariant culture's ToString, so the decimal
					// separator is always a dot.
					Ret = common.WriteDevice(":AM:DEPTH:LIN " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
			}

			public override double AMDepthExponentialDBm
			{
				get {
					string RetValue = "";
					Errors Ret = Errors.NoError;
					double ResultExp = 0.0;

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of exponential depth of AM"));
					Ret = common.ReadDevice(":AM:DEPTH:EXP?", ref RetValue);

					if (Ret == Errors.NoError) {
						ResultExp = Convert.ToDouble(RetValue, CultureInfo.InvariantCulture);
						return ResultExp;
					}
					else {
						return Convert.ToDouble(Ret);
					}
				}
				set
				{
					Errors Ret = Errors.NoError;

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set exponential depth of AM in dBm"));
					Ret = common.WriteDevice(":AM:DEPTH:EXP " + value.ToString(CultureInfo.InvariantCulture));
				}
			}

			public override double AMRateHz
			{
				get {
					string RetValue = "";
					Errors Ret = Errors.NoError;
					double ResultRate = 0.0;

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query AM Rate in Hz."));
					Ret = common.ReadDevice(":AM:INT:FREQ?", ref RetValue);

					if (Ret == Errors.NoError) {
						ResultRate = Convert.ToDouble(RetValue, CultureInfo.InvariantCulture);
						return ResultRate;
					}
					else {
						return Convert.ToDouble(Ret);
					}
				}
				set
				{
					Errors Ret = Errors.NoError;
					string Units="Hz";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set AM Frequency in Hz"));
					// The unit is appended with no space: 1000.5 is sent as ":AM:INT:FREQ
					// 1000.5Hz".
					Ret = common.WriteDevice(":AM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + Units);
				}
			}
			
			public override MxgRfSrcAMMode AMMode
			{
				get {
					Errors Ret = Errors.NoError;
					String RetValue = "";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status of AM mode"));
					Ret = common.ReadDevice(":AM:MODE?", ref RetValue);

					// A reply containing "DEEP" maps to Deep, and anything else to Normal.
					if (RetValue.Contains("DEEP"))
						return MxgRfSrcAMMode.Deep;
					else
						return MxgRfSrcAMMode.Normal;
				}
				set
				{
					Errors Ret = Errors.NoError;
					string RetValue = "NORM";

					switch (value) {
						case MxgRfSrcAMMode.Normal:
							RetValue = "NORM";
							break;
						case MxgRfSrcAMMode.Deep:
							RetValue = "DEEP";
							break;
					}

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set mode of Amplitude Modulation"));
					Ret = common.WriteDevice(":AM:MODE " + RetValue);
				}
			}

			/// <summary>
			/// Sends state, source, type, mode, frequency and then depth in that fixed order, even
			/// if an earlier write failed. It returns a bit mask in which a set bit marks a failed
			/// write, and 0 means every write reported NoError.
			/// </summary>
			public override int Configure(MxgRfSrcAMState AMState, MxgRfSrcAMSource AMSource, MxgRfSrcAMType AMType, MxgRfSrcAMMode AMMode, double AMFrequencyHz, double AMDepth)
			{
				Errors retOnOff = Errors.NoError;
				Errors retSource = Errors.NoError;
				Errors retType = Errors.NoError;
				Errors retMode = Errors.NoError;
				Errors retFreq = Errors.NoError;
				Errors retDepth = Errors.NoError;
				string RetValue = "ON";
			
				// Only Off changes the preset "ON", so any other state value turns AM on.
				switch (AMState)
				{
					case MxgRfSrcAMState.Off :
						RetValue="OFF";
						break;
				}
			
				common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set state of Amplitude Modulation"));
				retOnOff = common.WriteDevice(":AM:STAT "+RetValue);

				RetValue = "INT";
				switch (AMSource)
				{
					case MxgRfSrcAMSource.InternalExternal :
						RetValue="EXT";
						break;
				}

				common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set source of Amplitude Modulation"));
				retSource = common.WriteDevice(":AM:SOUR "+RetValue);

				RetValue = "LIN";
				switch (AMType)
				{
					case MxgRfSrcAMType.Logarithmic :
						RetValue="EXP";
						break;
				}
			
				common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set type of Amplitude Modulation"));
				retType = common.WriteDevice(":AM:TYPE "+RetValue);
			
				RetValue = "NORM";
				switch (AMMode)
				{
					case MxgRfSrcAMMode.Deep :
						RetValue="DEEP";
						break;
				}

				common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set mode of Amplitude Modulation Mode"));
				retMode = common.WriteDevice(":AM:MODE "+RetValue);
			
				string Units="Hz";
			
				common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set AM Frequency"));
				retFreq = common.WriteDevice(":AM:INT:FREQ "+AMFrequencyHz.ToString(CultureInfo.InvariantCulture) + Units);

				double Depth;

				Depth = AMDepth;
				// The depth goes to the linear or the exponential command, chosen by the same
				// AMType sent above. If AMType is neither value, no depth command is sent and
				// retDepth stays NoError.
				switch (AMType)
				{
					case MxgRfSrcAMType.Linear :

						common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Linear Depth of AM modulation"));
						retDepth = common.WriteDevice(":AM:DEPTH:LIN "+Depth.ToString(CultureInfo.InvariantCulture));
						break;
					case MxgRfSrcAMType.Logarithmic :

						common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set Exponential Depth of AM modulation"));
						retDepth = common.WriteDevice(":AM:DEPTH:EXP "+Depth.ToString(CultureInfo.InvariantCulture));
						break;
				}

				int Err = 0;
				int onOffE = 0, sourceE= 0, typeE= 0, modeE= 0, freqE= 0,depthE=0;

				if (retOnOff != Errors.NoError) onOffE=1;
				if (retSource !=Errors.NoError) sourceE=1;
				if (retType !=Errors.NoError) typeE=1;
				if (retMode !=Errors.NoError) modeE=1;
				if (retFreq !=Errors.NoError) freqE=1;
				if (retDepth !=Errors.NoError) depthE=1;

				// Bit 0 is state, bit 1 source, bit 2 type, bit 3 mode, bit 4 frequency and bit 5
				// depth. For example, failed frequency and depth writes give 16 + 32 = 48.
				Err = depthE*(int)Math.Pow(2,5) 
					+ freqE*(int)Math.Pow(2, 4)
					+ modeE*(int)Math.Pow(2,3)
					+ typeE*(int)Math.Pow(2,2)
					+ sourceE*(int)Math.Pow(2,1)
					+ onOffE*(int)Math.Pow(2,0);
			
				return Err;
			}
		}

		public partial class MxgRfSrcBaseBand_xx : MxgRfSrcBaseBand
		{
			/// <summary>
			/// Baseband and I/Q modulator helper, wired the same way as the AM helper and likewise
			/// needing Initialize before use.
			/// </summary>
			internal IMXGRfSource BaseClass;
			private CommonLibrary_xx common;
			internal IDirectIO DIO;

			public void Initialize(IMXGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				BaseClass = Hoster;
				DIO = IO;
				common = commonLib;
			}

			public override double IOffsetAdjustmentPercent
			{
				get
				{
					string RetValue="";
					Errors Ret = Errors.NoError;
					double iValue = 0.0;

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query the current programmed origin offset for the internally generated In-phase signal in %."));
					Ret = common.ReadDevice(":DM:IQAD:IOFF?",ref RetValue);

					// A failed read returns the error enum converted to double instead of a
					// percentage.
					if (Ret == Errors.NoError) {
						iValue = Convert.ToDouble(RetValue, CultureInfo.InvariantCulture);
						return (iValue);
					}
					else return (Convert.ToDouble(Ret));
				}
				set
				{
					Errors Ret = Errors.NoError;

					string Units = "%";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set the origin offset for the internally generated In-phase signal in %."));
					// The percent sign is appended directly: 2.5 is sent as ":DM:IQAD:IOFF 2.5%".
					Ret = common.WriteDevice(":DM:IQAD:IOFF " +value.ToString(CultureInfo.InvariantCulture)+Units);
				}
			}

			public override MxgRfSrcIqAdjustments IQAdjustments
			{
				get {
					Errors Ret = Errors.NoError;
					string RetValue = "";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Get status of I/Q Adjustment mode."));
					Ret = common.ReadDevice(":DM:IQADjustment:STATe?",ref RetValue);

					// The reply is matched exactly against "0" and "1", so any other text, an
					// empty reply included, gives the enum value -1.
					switch (RetValue) {
						case "0":
							return MxgRfSrcIqAdjustments.Off;
						case "1":
							return MxgRfSrcIqAdjustments.On;
						default:
							return (MxgRfSrcIqAdjustments)(-1); //no value for that
					}
				}
				set
				{
					Errors Ret = Errors.NoError;
					string RetValue = "ON";

					switch (value) {
						case MxgRfSrcIqAdjustments.On :
							RetValue = "ON";
							break;
						case MxgRfSrcIqAdjustments.Off :
							RetValue = "OFF";
							break;
					}

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set I/Q Adjustments state"));
					Ret=common.WriteDevice(":DM:IQADjustment:STATe "+RetValue);
				}
			}

			public override MxgRfSrcIqPath IQCorrectionOptimizedPath
			{
				get {
					Errors Ret = Errors.NoError;
					string RetValue = "";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Query status Optimized Path (RF/Ext IQ)"));
					Ret = common.ReadDevice(":DM:CORR:OPT?",ref RetValue);

					// An exact match on "RFO" or "EXT" picks the path, and any other reply returns
					// the enum's zero value.
					switch (RetValue) {
						case "RFO":
							return MxgRfSrcIqPath.RfPath;
						case "EXT":
							return MxgRfSrcIqPath.ExtPath;
						default:
							return default(MxgRfSrcIqPath);
					}
				}
				set
				{	
					Errors Ret = Errors.NoError;
					string RetValue ="RFO";
			
					switch (value) {
						case MxgRfSrcIqPath.RfPath :
							RetValue="RFO";
							break;
						case MxgRfSrcIqPath.ExtPath :
							RetValue="EXT";
							break;
					}

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set which path to apply calibration factors to"));
					Ret = common.WriteDevice(":DM:CORR:OPT "+RetValue);
				}
			}

			public override MxgRfSrcOnOff IQModulationOnOff
			{
				get {
					Errors Ret = Errors.NoError;
					string RetValue = "";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Get status of I/Q modulator."));
					Ret = common.ReadDevice(":DM:STAT?", ref RetValue);

					// Unlike the I/Q adjustment getter, an unmatched reply here falls back to Off
					// instead of an out-of-range value.
					switch (RetValue) {
						case "0":
							return MxgRfSrcOnOff.Off;
						case "1":
							return MxgRfSrcOnOff.On;
						default:
							return MxgRfSrcOnOff.Off;
					}
				}
				set
				{
					Errors Ret = Errors.NoError;
					string RetValue ="ON";

					switch (value) {
						case MxgRfSrcOnOff.On :
							RetValue="ON";
							break;
						case MxgRfSrcOnOff.Off :
							RetValue="OFF";
							break;
					}

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set I/Q Modulator state"));
					Ret = common.WriteDevice(":DM:STAT "+RetValue);
				}
			}

			public override MxgRfSrcIqSource IQSignalSource
			{
				get {
					Errors Ret  = Errors.NoError;
					string RetValue = "";

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Get status of I/Q modulator."));
					Ret = common.ReadDevice(":DM:SOUR?", ref RetValue);

					// An unmatched or empty reply is reported as Internal, the same as a real
					// "INT" reply.
					switch (RetValue) {
						case "INT":
							return MxgRfSrcIqSource.Internal;
						case "EXT":
							return MxgRfSrcIqSource.External;
						case "SUM":
							return MxgRfSrcIqSource.Sum;
						default:
							return MxgRfSrcIqSource.Internal;
					}
				}

				set
				{
					Errors Ret = Errors.NoError;
					string RetValue="INT";

					// A value not listed here keeps the preset "INT", so the source is set to
					// internal.
					switch (value) {
						case MxgRfSrcIqSource.External :
							RetValue="EXT";
							break;
						case MxgRfSrcIqSource.Internal :
							RetValue="INT";
							break;
						case MxgRfSrcIqSource.Sum :
							RetValue="SUM";
							break;
					}

					common.LogDebugInfo(LogVerbosityEnum.Normal, common.createLogMessage("Set signal source applied to I/Q modulator"));
					Ret = common.WriteDevice(":DM:SOUR "+RetValue);
				}
			}
		}
		#region Object Instantiation

		#region AmplitudeModulation Class
		/// <summary>
		/// Each accessor returns the helper built in the constructor, typed as its abstract base,
		/// so callers reach the same instance on every call.
		/// </summary>
		public MxgRfSrcAmplitudeModulation AmplitudeModulation
		{
			get { return MxgRfSrcmAM; }
		}
		#endregion

		#region FrequenceModulation Class
		public MxgRfSrcFrequencyModulation FrequenceModulation
		{
			get { return MxgRfSrcmFM; }
		}
		#endregion

		#region PhaseModulation Class
		public MxgRfSrcPhaseModulation PhaseModulation
		{
			get { return MxgRfSrcmPM; }
		}
		#endregion

		#region PulseModulation Class
		public MxgRfSrcPulseModulation PulseModulation
		{
			get { return MxgRfSrcmPulseMod; }
		}
		#endregion

		#region StepSweep Class
		public MxgRfSrcStepSweep StepSweep
		{
			get { return MxgRfSrcmStepSweep; }
		}
		#endregion

		#region ListSweep Class
		public MxgRfSrcListSweep ListSweep
		{
			get { return MxgRfSrcmListSweep; }
		}
		#endregion

		#region SourceSystem Class
		public MxgRfSrcSystem SourceSystem
		{
			get { return MxgRfSrcmSystem; }
		}
		#endregion

		#region Attenuator Class
		public MxgRfSrcAttenuator Attenuator
		{
			get { return MxgRfSrcmAttenuator; }
		}
		#endregion

		#region CustomArb Class
		public MxgRfSrcCustomArb CustomArb { get { return MxgRfSrcmCustomArb; } }
		#endregion

		#region DualArb Class
		public MxgRfSrcDualArb DualArb { get { return MxgRfSrcmDualArb; } }
		#endregion

		#region DigitalTrigger Class
		public MxgRfSrcDigitalTrigger DigitalTrigger { get { return MxgRfSrcmDigitalTrigger; } }
		#endregion

		#region BaseBand Class
		public MxgRfSrcBaseBand BaseBand
		{
			get { return MxgRfSrcmBaseBand; }
		}
		#endregion

		#region Status Class
		public MxgRfSrcStatus Status
		{
			get { return MxgRfSrcmStatus; }
		}
		#endregion

		#endregion

		#region IDirect IO commands
		/// <summary>
		/// Gives callers the raw IO object that the constructor handed to every helper, so they can
		/// send commands the helpers do not cover.
		/// </summary>
		public IDirectIO DirectIOCommands { get { return DirectIO; } }
		#endregion

		#region DriverDebug
        /// <summary>
        /// Reads and sets the debug flag on the shared common library. Every helper holds that same
        /// library instance, so the setting applies to all of them at once.
        /// </summary>
        public Boolean DisplayDriverDebugInfo
        {
			get { return mCommonLib.DriverDebug;}
            set { mCommonLib.DriverDebug = value; }
        }
		#endregion
    }
}
