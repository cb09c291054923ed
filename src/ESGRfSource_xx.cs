/*
 * Sets up instrument-specific trigger and status behavior for an RF signal source by sending SCPI
 * command strings through a CommonLibrary_xx helper, which logs each step and returns an Errors
 * code for each write. The list-sweep class maps point and sweep trigger choices onto SCPI
 * trigger-source commands. Methods that make one write return its Errors value directly. Methods
 * that make two writes, such as external trigger with polarity or timed trigger with a period,
 * fold both results into an integer bit mask. The other classes hold the host, direct I/O and
 * helper references passed to their Initialize methods, and the status class uses the helper to
 * clear the status registers.
 */
using System;
using System.Windows.Forms;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
	public partial class ESGRfSource : StandAloneVisaInstrumentBase, IESGRfSource
	{




		public partial class EsgRfSrcListSweep_xx : EsgRfSrcListSweep
		{
			/// <summary>
			/// Free run selects the immediate trigger source, so the sweep proceeds without waiting
			/// for any event, and the result of the single write is returned unchanged.
			/// </summary>
			public override Errors ConfigureSweepTriggerFreeRun()
			{
				Errors errVal = new Errors();
				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for FreeRun"));
				errVal = common.WriteDevice(":TRIGger:SEQuence:SOURce IMM");
				return errVal;
			}

			/// <summary>
			/// Point triggers are set through the list subsystem's own trigger source, while sweep
			/// triggers use the trigger sequence subsystem, so the two levels are configured
			/// independently of each other.
			/// </summary>
			public override Errors ConfigurePointTriggerBus()
			{
				Errors errVal = new Errors();

				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for Bus trigger"));
				errVal = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce BUS");
				return errVal;
			}

			public override Errors ConfigureSweepTriggerBus()
			{
				Errors errVal = new Errors();

				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for Bus triggers"));
				errVal = common.WriteDevice(":TRIGger:SEQuence:SOURce BUS");
                return errVal;
			}

			/// <summary>
			/// The source command and then the slope command are both sent even if the first write
			/// failed, so both outcomes are always reported. Any polarity other than falling edge
			/// takes the default branch and selects a positive slope.
			/// </summary>
			public override int ConfigurePointTriggerExt(EsgRfSrcTriggerInPolarity TrigInPolarity)
			{
				Errors errVal = new Errors();
				Errors errVal1 = new Errors();

				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for Ext trigger"));
				errVal = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce EXT");
				switch (TrigInPolarity)
				{
					case EsgRfSrcTriggerInPolarity.ESG_RFSRC_FallingEdge:
						common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configure External trigger polarity for falling edge"));
                        errVal1 = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
						break;						
					default:
						common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configure External trigger polarity for rising edge"));
						errVal1 = common.WriteDevice(":TRIGger:SEQuence:SLOPe POSitive");
						break;
				}

				// return the summary of errors
                int ExternalButtonErrorCheck = 0;
				int SourceErrorCheck = 0;
				int PolarityErrorCheck = 0;
				if (errVal != Errors.none) SourceErrorCheck = 1;
				if (errVal1 != Errors.none) PolarityErrorCheck = 1;
                // Bit 0 flags a failed source write and bit 1 a failed slope write. For example, a
                // good source write with a failed slope write gives 1*2 + 0*1 = 2, both failing
                // gives 3, and 0 means both succeeded.
                ExternalButtonErrorCheck = PolarityErrorCheck * (int)Math.Pow(2, 1) + SourceErrorCheck * (int)Math.Pow(2, 0);
				return (ExternalButtonErrorCheck);
			}

			/// <summary>
			/// Uses the same two-write pattern and bit layout as the point version, but sets the
			/// EXT source on the sweep-level trigger sequence instead of the list subsystem.
			/// </summary>
			public override int ConfigureSweepTriggerExt(EsgRfSrcTriggerInPolarity TrigInPolarity)
			{
				Errors errVal = new Errors();
				Errors errVal1 = new Errors();
				
				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for Ext trigger"));
				errVal = common.WriteDevice(":TRIGger:SEQuence:SOURce EXT");
				switch (TrigInPolarity)
				{
					case EsgRfSrcTriggerInPolarity.ESG_RFSRC_FallingEdge:
						common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configure External trigger polarity for falling edge"));
                        errVal1 = common.WriteDevice(":TRIGger:SEQuence:SLOPe NEGative");
						break;						
					default:
						common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configure External trigger polarity for rising edge"));
						errVal1 = common.WriteDevice(":TRIGger:SLOPe POSitive");
						break;
				}

				// return the summary of errors
                int ExternalButtonErrorCheck = 0;
                int SourceErrorCheck = 0;
                int PolarityErrorCheck = 0;
                if (errVal != Errors.none) SourceErrorCheck = 1;
                if (errVal1 != Errors.none) PolarityErrorCheck = 1;
                // A return of 1 means only the EXT source write failed, 2 means only the slope
                // write failed, and 3 means both failed.
                ExternalButtonErrorCheck = PolarityErrorCheck * (int)Math.Pow(2, 1) + SourceErrorCheck * (int)Math.Pow(2, 0);
                return (ExternalButtonErrorCheck);
			}

			/// <summary>
			/// Selects the front-panel trigger key as the point trigger source and returns the
			/// single write's result.
			/// </summary>
			public override Errors ConfigurePointTriggerKey()
			{
                Errors errVal = new Errors();

				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for Front Panel Key mode"));
				errVal = common.WriteDevice(":SOURce:LIST:TRIGger:SOURce KEY");
				return errVal;
			}

			public override Errors ConfigureSweepTriggerKey()
			{
                Errors errVal = new Errors();

				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for Front Panel Key mode"));
				errVal = common.WriteDevice(":TRIGger:SEQuence:SOURce KEY");
				return errVal;
			}

			/// <summary>
			/// The trigger source is written before the timer period, and both writes always run.
			/// The result has bit 0 set when the source write failed and bit 1 set when the period
			/// write failed.
			/// </summary>
			public override int ConfigurePointTriggerTimed(double TriggerTimerPeriodSec)
			{
				Errors errVal = new Errors();
				Errors errVal1 = new Errors();

				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Point Trigger mode for timed trigger"));
				errVal = common.WriteDevice("SOURce:LIST:TRIGger:SOURce TIM");
				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Trigger Time Period"));
				// Invariant culture keeps a period as the decimal separator whatever the machine's
				// locale, so 0.25 is sent as "0.25s" and never as "0,25s".
				errVal1 = common.WriteDevice(":TRIG:TIM " + TriggerTimerPeriodSec.ToString(CultureInfo.InvariantCulture) + "s");

				int ErrorCheck = 0;
				int SourceErrorCheck = 0;
				int TimerErrorCheck = 0;
				if (errVal != Errors.none) SourceErrorCheck = 1;
				if (errVal1 != Errors.none) TimerErrorCheck = 1;
				ErrorCheck = TimerErrorCheck * (int)Math.Pow(2, 1) + SourceErrorCheck * (int)Math.Pow(2, 0);

				return (ErrorCheck);
			}

			/// <summary>
			/// This is the sweep-level counterpart of the timed point trigger and uses the same
			/// command order and the same two-bit result.
			/// </summary>
			public override int ConfigureSweepTriggerTimed(double TriggerTimerPeriodSec)
			{
				Errors errVal = new Errors();
				Errors errVal1 = new Errors();

				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Configuring Sweep Trigger mode for timed trigger"));
				errVal = common.WriteDevice(":TRIG:SOUR TIM");
				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Set Trigger Time Period"));
                // The period is sent in seconds with an "s" suffix, so 0.5 becomes ":TRIG:TIM
                // 0.5s".
                errVal1 = common.WriteDevice(":TRIG:TIM " + TriggerTimerPeriodSec.ToString(CultureInfo.InvariantCulture) + "s");

				int ErrorCheck = 0;
				int SourceErrorCheck = 0;
				int TimerErrorCheck = 0;
				  
				if (errVal != Errors.none)
					SourceErrorCheck = 1;
				if (errVal1 != Errors.none)
					TimerErrorCheck = 1;

				// For example, a good source write with a failed period write gives 1*2 + 0*1 = 2.
				ErrorCheck = TimerErrorCheck * (int)Math.Pow(2, 1) + SourceErrorCheck * (int)Math.Pow(2, 0);
				return (ErrorCheck);

			}
		}

		/// <summary>
		/// Stores the host, direct I/O and helper references passed to Initialize, and these fields
		/// stay null until it is called.
		/// </summary>
		public class Trigger_xx : EsgRfSrcTrigger
		{
			internal int totalBits = 15;
			internal IESGRfSource BaseClass;
			private CommonLibrary_xx common;
			internal IDirectIO DIO;

			public  void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				BaseClass = Hoster;
				DIO = IO;
				common = commonLib;
			}

			public override EsgRfSrcSweepTriggerSources SweepTriggerSource
			{
				get
				{
					throw (new Exception("The Get SweepTriggerSource is not implemented."));
				}
				set
				{
					throw (new Exception("The Set SweepTriggerSource is not implemented."));
				}
			}

			public override EsgRfSrcPointTriggerSources PointTriggerSource
			{
				get
				{
					throw (new Exception("The Get PointTriggerSource is not implemented."));
				}
				set
				{
					throw (new Exception("The Set PointTriggerSource is not implemented."));
				}
			}

			public override double ExternalTriggerSlope
			{
				get
				{
					throw (new Exception("The Get ExternalTriggerSlope is not implemented."));
				}
				set
				{
					throw (new Exception("The Set ExternalTriggerSlope is not implemented."));
				}
			}

			public override double TriggerTimer
			{
				get
				{
					throw (new Exception("The Get TriggerTimer is not implemented."));
				}
				set
				{
					throw (new Exception("The Set TriggerTimer is not implemented."));
				}
			}
		}

		/// <summary>
		/// Status handling for the source, which goes through the helper set in Initialize.
		/// </summary>
		public class EsgRfSrcStatus_xx : EsgRfSrcStatus
		{
			internal int totalBits = 15;
			internal IESGRfSource BaseClass;
			private CommonLibrary_xx common;
			internal IDirectIO DIO;


			/// <summary>
			/// This must be called before ClearStatus, because ClearStatus calls through common,
			/// which is null until this assignment.
			/// </summary>
			public  void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
			{
				BaseClass = Hoster;
				DIO = IO;
				common = commonLib;
			}

			public override void ClearStatus()
			{
				Errors errVal = new Errors();

				common.LogDebugInfo(LogVerbosityEnum.Low, common.createLogMessage("Clearing Status Register"));
				// *CLS is the IEEE 488.2 common command that clears the status registers.
				errVal = common.WriteDevice("*CLS");
				// A failed write is only logged as a warning. The method returns nothing and does
				// not throw, so the caller gets no error value.
				if (errVal != Errors.none)
					common.LogDebugInfo(LogVerbosityEnum.Warning, common.createLogMessage("An error occurred while attempting to clear the Status Byte"));
			}
		}
	
		/// <summary>
		/// Holds the direct I/O, common helper and binary helper references for family-specific
		/// code, and has no members beyond these fields and Initialize.
		/// </summary>
		public class devFamUniqueLibrary_xx
		{
			internal IDirectIO DIO;
			internal CommonLibrary_xx common;
			internal BinaryFunctions_xx binaryLibrary;

			public  void Initialize(IDirectIO mDirectIO, CommonLibrary_xx commonLib, BinaryFunctions_xx binaryLib)
			{
				DIO = mDirectIO;
				common = commonLib;
				binaryLibrary = binaryLib;
			}

		}
	}


}
