/*
 * Drives the signal source's dual arbitrary waveform generator. Each property get issues one SCPI
 * query and converts the reply. Each set formats the value with the invariant culture, adds a unit
 * suffix where the command has one, and writes a single command through the common library.
 * Initialize has to supply the common library before any member runs. The numeric getters parse
 * the reply only when the read reports no error; otherwise they return the numeric value of the
 * Errors code itself as a double. LoadArbWaveform selects a waveform for playback by name.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;
namespace Agilent.Etms.Drivers
{
    public partial class ESGRfSource : StandAloneVisaInstrumentBase ,IESGRfSource
    {
        public class EsgRfSrcDualArb_xx : EsgRfSrcDualArb
        {
            internal IESGRfSource BaseClass = null ; 
            CommonLibrary_xx common = null;
            internal IDirectIO DIO = null;
            

            /// <summary>
            /// Stores the host driver, the I/O handle and the common library. It must be called
            /// before any property or LoadArbWaveform, because each of them dereferences the common
            /// library reference.
            /// </summary>
            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster ;
                DIO = IO;
                common = commonLib;
            }

            internal int totalBits = 15;

            public override double ArbModulatorAttenuatorDB
            {
                get
                {
                    string result = "";
                    Errors errors = Errors.MC_ALL_OK;
                    Double val = 0.0;

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query IQ Modulator Attenuation Level"));
                    errors = common.ReadDevice(":RAD:ARB:IQ:MOD:ATT?",ref result); 
                    
                    // The reply is parsed only after a read that returns a zero Errors value. On
                    // any other value, that Errors value is converted to double and returned in
                    // place of an attenuation reading.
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
                    String unit = "DB";
                    
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set IQ Modulator Attenuation level in dB"));
                    // The DB suffix goes directly after the number, so 3.5 becomes
                    // ":RAD:ARB:IQ:MOD:ATT 3.5DB".
                    errors = common.WriteDevice(":RAD:ARB:IQ:MOD:ATT " + value.ToString(CultureInfo.InvariantCulture) + unit);

                }
             }
            public override double ArbRunTimeScalingPercent
            {
                get
                {
                    string result = "";
                    Errors errors = Errors.MC_ALL_OK;
                    Double val = 0.0;

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query Arb Run Time Scaling factor in %"));
                    errors = common.ReadDevice(":RAD:ARB:RSCALING?", ref result);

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
                                  
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set Arb Run Time Scale Value in %"));
                    // The percentage is sent with no unit suffix, so 80 becomes ":RAD:ARB:RSCALING
                    // 80".
                    errors = common.WriteDevice(":RAD:ARB:RSCALING " + value.ToString(CultureInfo.InvariantCulture));

                }
            }
            public override double ArbSampleClockMHz
            {
                get
                {
                    string result = "";
                    Errors errors = Errors.MC_ALL_OK;
                    Double val = 0.0;
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query source for current Arb Sample clock rate in MHz."));
                    errors = common.ReadDevice(":RAD:ARB:SCL:RATE?", ref result); 
                    if (errors == Errors.MC_ALL_OK)
                    {
                        // The reply is divided by 1,000,000 (the int product 1000 * 1000 is well
                        // within range), so a reply of "100000000" returns 100.0.
                        val = Convert.ToDouble(result, CultureInfo.InvariantCulture) / (1000 * 1000);
                        return val ;
                    }
                    else return Convert.ToDouble(errors);
                    
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    String unit = "MHz";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set Arb Sample clock rate in MHz."));
                    // The setter does no scaling; it attaches the MHz suffix instead, so the
                    // getter's division and this suffix keep both directions in MHz. A value of
                    // 100 is sent as "100MHz".
                    errors = common.WriteDevice(":RAD:ARB:SCL:RATE " + value.ToString(CultureInfo.InvariantCulture) + unit); 
                }
            }
            public override double BaseBandFreqOffsetMHz
            {
                get
                {
                    string result = "";
                    Errors errors = Errors.MC_ALL_OK;
                    Double val = 0.0;
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query source for its baseband frequency offset in MHz."));
                    errors = common.ReadDevice(":RAD:ARB:BAS:FREQ:OFFSET?",ref result); 

                    if (errors == 0)
                    {
                        // Same scaling as the sample clock: a reply of "2500000" returns 2.5.
                        val = Convert.ToDouble(result, CultureInfo.InvariantCulture) / (1000 * 1000);
                        return val ;
                    }
                    else return Convert.ToDouble(errors);
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                     String unit = "MHz";
                    
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set baseband frequency offset value in MHz."));
                    // A negative offset keeps its sign, so -1.25 is sent as
                    // ":RAD:ARB:BAS:FREQ:OFFSET -1.25MHz".
                    errors = common.WriteDevice(":RAD:ARB:BAS:FREQ:OFFSET " + value.ToString(CultureInfo.InvariantCulture) + unit);
                
                }
            }
            public override EsgRfSrcArbState DualArbState
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string res = "";

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query status of Dual Arb waveform play back state"));
                    errors = common.ReadDevice(":RAD:ARB:STAT?", ref res);
                    // A reply containing "0" means playback off and one containing "1" means on.
                    // Anything else, such as the empty string left by a failed read, gives NONE.
                    if (res.Contains("0")) return EsgRfSrcArbState.ESG_RF_DUAL_ARB_OFF;
                    else if (res.Contains("1")) return EsgRfSrcArbState.ESG_RF_DUAL_ARB_ON;
                    else return EsgRfSrcArbState.ESG_RF_DUAL_NONE;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string arbState = "ON";
                    switch (value)
                    {
                        case EsgRfSrcArbState.ESG_RF_DUAL_ARB_ON: arbState = "ON"; break;
                        case EsgRfSrcArbState.ESG_RF_DUAL_ARB_OFF: arbState = "OFF"; break;
                        // Unrecognised values, NONE included, start playback.
                        default: arbState = "ON"; break;
                            
                    }

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set state of Dual Arb waveform play back state"));
                    errors = common.WriteDevice(":RAD:ARB:STAT " + arbState); 
                   
                }
            }

            /// <summary>
            /// Builds a single quoted SCPI string argument, so a name containing spaces or quotes
            /// stays one parameter.
            /// </summary>
            public override void LoadArbWaveform(string WaveformName)
            {
                Errors errors = Errors.MC_ALL_OK;
                
                System.Text.StringBuilder cmd = new System.Text.StringBuilder();
                cmd.Append(":RAD:ARB:WAV ");

                // A null name becomes empty, and each embedded double quote is doubled as SCPI
                // string quoting requires. For example, the name a"b produces :RAD:ARB:WAV
                // "WFM1:a""b". The WFM1: prefix is fixed, so every name is sent under that prefix.
                cmd.Append("\"WFM1:" + (WaveformName ?? "").Replace("\"", "\"\"") + "\"");
                common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Load selected Arb waveform into BBG memory for playback."));
                errors = common.WriteDevice(cmd.ToString());
            }


        }
    }
}
