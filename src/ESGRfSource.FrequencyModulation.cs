/*
 * Controls the signal source's frequency modulation: its state, source, internal rate and
 * deviation. Each is a property that maps to one SCPI query or write issued through the shared
 * common library. Configure sets all four in one call, in the order state, source, rate,
 * deviation, and packs which writes failed into a bit mask instead of stopping at the first
 * failure. Initialize must hand over the common library before any member is used. The numeric
 * getters return the Errors code as a double when the read returns a nonzero code.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    public partial class ESGRfSource : StandAloneVisaInstrumentBase, IESGRfSource
    {
        public class EsgRfSrcFrequencyModulation_xx : EsgRfSrcFrequencyModulation
        {
            internal IESGRfSource BaseClass = null;
            CommonLibrary_xx common = null;
            internal IDirectIO DIO = null;


            /// <summary>
            /// Stores the host driver, the I/O handle and the common library. Each property and
            /// Configure dereference the common library, so this must run first.
            /// </summary>
            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            internal int totalBits = 15;
         
         
            public override EsgRfSrcFMState FMOnOff
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string fmState = "";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query status of Frequency Modulation for selected path"));
                    errors = common.ReadDevice(":FM:STAT?", ref fmState); 
                    // The tests run in order "0" then "1". A reply containing a 0 is off, one
                    // containing a 1 is on, and any other text gives NONE.
                    if (fmState.Contains("0")) return EsgRfSrcFMState.ESG_RF_FM_OFF;
                    else if (fmState.Contains("1")) return EsgRfSrcFMState.ESG_RF_FM_ON;
                    else return EsgRfSrcFMState.ESG_RF_FM_NONE;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string fmState = "ON";
                    switch (value)
                    {
                        case EsgRfSrcFMState.ESG_RF_FM_ON: fmState = "ON"; break;
                        case EsgRfSrcFMState.ESG_RF_FM_OFF: fmState = "OFF"; break;
                        default: fmState = "ON"; break;


                    }

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set state of Frequency Modulation"));
                    errors = common.WriteDevice(":FM:STAT " + fmState);
  
                }
            }

            public override EsgRfSrcFMSource FMSource
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string fmSource = "";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query status of source of FM"));
                    errors = common.ReadDevice(":FM:SOUR?", ref fmSource); 
                    // EXT is tested before INT, and both tests match substrings. A reply with
                    // neither, including an empty one from a failed read, gives NONE.
                    if (fmSource.Contains("EXT")) return EsgRfSrcFMSource.ESG_RF_FM_SOURCE_EXT;
                    else if (fmSource.Contains("INT")) return EsgRfSrcFMSource.ESG_RF_FM_SOURCE_INT;
                    else return EsgRfSrcFMSource.ESG_RF_FM_NONE;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string fmSource = "INT";
                    switch (value)
                    {
                        // Only EXT is mapped explicitly; INT, NONE and any other value all select
                        // the internal source.
                        case EsgRfSrcFMSource.ESG_RF_FM_SOURCE_EXT: fmSource = "EXT"; break;
                        
                        default: fmSource = "INT"; break;


                    }

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set source of Frequency Modulation"));
                    errors = common.WriteDevice(":FM:SOUR " + fmSource);

                }
            }

            public override double FMRateHz
            {
                get
                {
                    string result = "";
                    Errors errors = Errors.MC_ALL_OK;
                    Double val = 0.0;

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query FM Rate in Hz."));
                    errors = common.ReadDevice(":FM:INT:FREQ?", ref result); 
                    // A nonzero Errors code is returned as its numeric value instead of a parsed
                    // rate.
                    if (errors == 0)
                    {
                        val = Convert.ToDouble(result, CultureInfo.InvariantCulture);
                        return val ;
                    }
                    else return Convert.ToDouble(errors);
                
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    String unit = "Hz";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set FM Frequency in Hz"));
                    // The Hz suffix goes after the invariant-culture number, so 1000.5 becomes
                    // ":FM:INT:FREQ 1000.5Hz".
                    errors = common.WriteDevice(":FM:INT:FREQ " + value.ToString(CultureInfo.InvariantCulture) + unit);
  
                }
            }

            public override double FMDeviationHz
            {
                get
                {
                    string result = "";
                    Errors errors = Errors.MC_ALL_OK;
                    Double val = 0.0;

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query deviation of FM in Hz."));
                    errors = common.ReadDevice(":FM:DEV?", ref result); 
                    if (errors == 0)
                    {
                        val = Convert.ToDouble(result, CultureInfo.InvariantCulture);
                        return val ;
                    }
                    else return Convert.ToDouble(errors);
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                     String unit = "Hz";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set FM deviation in Hz"));
                    // Same formatting as the rate, so 50000 becomes ":FM:DEV 50000Hz".
                    errors = common.WriteDevice(":FM:DEV " + value.ToString(CultureInfo.InvariantCulture) + unit);
                   
                }
            }

            /// <summary>
            /// Each of the four writes is attempted even if an earlier one fails, so the instrument
            /// can end up partly configured. The returned mask tells the caller which parts did not
            /// take.
            /// </summary>
            public override int Configure(EsgRfSrcFMState FMState, EsgRfSrcFMSource FMSource, double FMRateHz, double FMDeviationHz)
            {
                Errors errors = Errors.MC_ALL_OK;
                Errors errors1 = Errors.MC_ALL_OK;
                Errors errors2 = Errors.MC_ALL_OK;
                Errors errors3 = Errors.MC_ALL_OK;

                int chkErr0, chkErr1, chkErr2, chkErr3, chkErr;
               
                string fmState = "ON";
                // Same mapping as the FMOnOff setter: any value other than OFF turns FM on.
                switch (FMState)
                {
                    case EsgRfSrcFMState.ESG_RF_FM_ON: fmState = "ON"; break;
                    case EsgRfSrcFMState.ESG_RF_FM_OFF: fmState = "OFF"; break;
                    default: fmState = "ON"; break;


                }

                common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set state of Frequency Modulation"));
                errors = common.WriteDevice(":FM:STAT " + fmState);
                
                string fmSource = "INT";
                    // Same mapping as the FMSource setter: only EXT selects the external source.
                    switch (FMSource)
                    {
                        case EsgRfSrcFMSource.ESG_RF_FM_SOURCE_EXT: fmSource = "EXT"; break;

                        default: fmSource = "INT"; break;


                    }

                common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set source of Frequency Modulation"));
                errors1 = common.WriteDevice(":FM:SOUR " + fmSource);
                      
                    Double FMRate = FMRateHz;
                    String unit1 = "Hz";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set Rate of Frequency Modulation"));
                    // Rate and deviation go out with an Hz suffix and invariant-culture
                    // formatting, matching the single-property setters.
                    errors2 = common.WriteDevice(":FM:INT:FREQ " + FMRate.ToString(CultureInfo.InvariantCulture) + unit1);
                    
                    Double FMDev = FMDeviationHz;
                    String unit2 = "Hz";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set Deviation of Frequency Modulation"));
                    errors3 = common.WriteDevice(":FM:DEV " + FMDev.ToString(CultureInfo.InvariantCulture) + unit2);
                                       
                chkErr0 = 0;
                chkErr1 = 0;
                chkErr2 = 0;
                chkErr3 = 0;
                chkErr = 0;
                                      
                // Each write's Errors value is reduced to a 0/1 flag, so the caller learns which
                // write failed but not which error it reported.
                if (errors != Errors.MC_ALL_OK) chkErr0 = 1;
                if (errors1 != Errors.MC_ALL_OK) chkErr1 = 1;
                if (errors2 != Errors.MC_ALL_OK) chkErr2 = 1;
                if (errors3 != Errors.MC_ALL_OK) chkErr3 = 1;
                                
                // The flags are weighted by powers of two: bit 0 is state, bit 1 source, bit 2
                // rate and bit 3 deviation. Example: if the source and deviation writes fail, the
                // result is 0*1 + 1*2 + 0*4 + 1*8 = 10. A result of 0 means all four writes
                // succeeded, and 15 means none did.
                chkErr = chkErr3 * (int)Math.Pow(2, 3) + chkErr2 * (int)Math.Pow(2, 2) + chkErr1 * (int)Math.Pow(2, 1) + chkErr0 * (int)Math.Pow(2, 0);
               
                return chkErr;
            }
         
        }
    }
}
