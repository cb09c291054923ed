/*
 * Exposes the signal source's output attenuator and automatic level control as properties. Each
 * get turns into one SCPI query and each set into one SCPI write, both sent through the shared
 * common library. Initialize must run first, because every accessor logs and talks to the
 * instrument through the library reference it stores. Getters map the reply text to enum or
 * numeric values, and setters map enum values back to ON/OFF keywords. The Errors codes from the
 * library calls are kept in a local but do not change what the accessor returns.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;
namespace Agilent.Etms.Drivers
{
    public partial class ESGRfSource : StandAloneVisaInstrumentBase, IESGRfSource
    {
        public class EsgRfSrcAttenuator_xx : EsgRfSrcAttenuator
        {
            internal IESGRfSource BaseClass = null;
            CommonLibrary_xx common = null;
            internal IDirectIO DIO = null;


            /// <summary>
            /// Stores the host driver, the direct I/O handle and the common library. Call this
            /// before using any property, because each accessor dereferences the common library
            /// reference and would throw a NullReferenceException while it is still null.
            /// </summary>
            public void Initialize(IESGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
            {
                BaseClass = Hoster;
                DIO = IO;
                common = commonLib;
            }

            internal int totalBits = 15;
            
            /// <summary>
            /// Hold is the inverse of automatic attenuation: holding the attenuator means turning
            /// AUTO off, so both the getter and the setter invert the instrument's 0/1 state.
            /// </summary>
            public override EsgRfSrcAttenHold AttenuatorHold
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string resultString = "";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query status of Attenuator Hold mode"));
                    errors = common.ReadDevice(":SOURce:POWer:ATTenuation:AUTO?", ref resultString); 
                    // The "0" test runs first. A reply of "0" (AUTO off) reads as hold on and "1"
                    // reads as hold off. Any other reply, including an empty string after a failed
                    // read, gives NONE.
                    if (resultString.Contains("0")) return EsgRfSrcAttenHold.ESG_RF_ATTEN_HOLD_ON;
                    else if (resultString.Contains("1")) return EsgRfSrcAttenHold.ESG_RF_ATTEN_HOLD_OFF;
                    else return EsgRfSrcAttenHold.ESG_RF_ATTEN_NONE;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string onOff = "ON";
                    switch (value)
                    {
                        // Example: HOLD_ON sends ":SOURce:POWer:ATTenuation:AUTO OFF". HOLD_OFF
                        // and every other value, NONE included, send AUTO ON, which releases the
                        // hold.
                        case EsgRfSrcAttenHold.ESG_RF_ATTEN_HOLD_ON: onOff = "OFF"; break;
                        case EsgRfSrcAttenHold.ESG_RF_ATTEN_HOLD_OFF: onOff = "ON"; break;
                        default: onOff = "ON"; break;


                    }

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set state of Attenuator Hold mode"));
                    errors = common.WriteDevice(":SOURce:POWer:ATTenuation:AUTO " + onOff);
   
                }
             }
            public override EsgRfSrcAttenBypass AttenuatorBypass
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string resultString = "";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query status of Attenuator Bypass mode"));
                    errors = common.ReadDevice(":POW:ATT:BYPASS?", ref resultString); 
                    // A reply containing "0" maps to bypass off and one containing "1" maps to
                    // bypass on. Anything else, such as an empty reply, maps to NONE.
                    if (resultString.Contains("0")) return EsgRfSrcAttenBypass.ESG_RF_ATTEN_BYPASS_OFF;
                    else if (resultString.Contains("1")) return EsgRfSrcAttenBypass.ESG_RF_ATTEN_BYPASS_ON;
                    else return EsgRfSrcAttenBypass.ESG_RF_ATTEN_BYPASS_NONE;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string onOff = "ON";
                    switch (value)
                    {
                        case EsgRfSrcAttenBypass.ESG_RF_ATTEN_BYPASS_ON: onOff = "ON"; break;
                        case EsgRfSrcAttenBypass.ESG_RF_ATTEN_BYPASS_OFF: onOff = "OFF"; break;
                        // Unrecognised values, NONE included, fall back to ON, which enables the
                        // bypass.
                        default: onOff = "ON"; break;


                    }

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set state Attenuation Bypass mode"));
                    errors = common.WriteDevice(":POW:ATT:BYPASS " + onOff);
                 }
             }
            public override int AttenuatorLevel
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string getValue = "";
                    int intVal = 0;


                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Get RF Source Attuation Level"));
                    errors = common.ReadDevice(":SOURce:POWer:ATTenuation?", ref getValue);

                    // The reply is parsed with Convert.ToInt16 under the current culture, so it
                    // must be a whole number inside the short range. A reply of "10" yields 10,
                    // while an empty or fractional reply makes Convert throw rather than return a
                    // default.
                    intVal = Convert.ToInt16(getValue);
                    return intVal ;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;  
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set RF Source Attenuation Level"));
                    errors = common.WriteDevice(":SOURce:POWer:ATTenuation " + value.ToString());   
                
                }
            }
            public override double AlcLevel
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string getValue = "";
                    
                    double dblVal = 0;

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Get RF Source ALC Level"));
                    errors = common.ReadDevice(":SOURce:POWer:ALC:LEVel?", ref getValue);

                    // The invariant culture fixes the decimal separator as '.', whatever the host
                    // locale, so a reply of "-2.5" parses to -2.5.
                    dblVal = Convert.ToDouble(getValue, CultureInfo.InvariantCulture);
                    return dblVal ;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    
                   common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set RF Source ALC Level"));
                    // Invariant formatting keeps '.' as the decimal separator in the command, so
                    // 1.5 is sent as "1.5" and never as "1,5".
                    errors = common.WriteDevice(":SOURce:POWer:ALC:LEVel " + value.ToString(CultureInfo.InvariantCulture));

                
                }
            }
            public override EsgRfSrcAlcState AlcMode
            {
                get
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string resultString = "";
                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Query status of ALC mode"));
                    errors = common.ReadDevice(":SOURce:POWer:ALC:STATe?", ref resultString); 
                    // Same mapping as the other state getters: "0" is off, "1" is on, and anything
                    // else is NONE.
                    if (resultString.Contains("0")) return EsgRfSrcAlcState.ESG_RF_ALC_MODE_OFF;
                    else if (resultString.Contains("1")) return EsgRfSrcAlcState.ESG_RF_ALC_MODE_ON;
                    else return EsgRfSrcAlcState.ESG_RF_ALC_MODE_NONE;
                }
                set
                {
                    Errors errors = Errors.MC_ALL_OK;
                    string onOff = "ON";
                    switch (value)
                    {
                        case EsgRfSrcAlcState.ESG_RF_ALC_MODE_ON: onOff = "ON"; break;
                        case EsgRfSrcAlcState.ESG_RF_ALC_MODE_OFF: onOff = "OFF"; break;
                        // Unrecognised values, NONE included, switch ALC on.
                        default: onOff = "ON"; break;


                    }

                    common.LogDebugInfo(LogVerbosityEnum.LOG_VERBOSITY_FB_RESULTS, common.createLogMessage("Set state of ALCmode"));
                    errors = common.WriteDevice(":SOURce:POWer:ALC:STATe " + onOff);
                }
            }

        }
    }
}
