/*
 * Turns analog demodulation settings into SCPI commands for the spectrum analyzer, as part of a
 * library class nested in PXASpectrumAnalyzer. Selector helpers map enum values to command
 * mnemonics. The configure, averaging, bandwidth and initiate members embed the mode mnemonic from
 * SelectAnalogModulationType in their command text. All traffic goes through common. A device
 * error is logged at Detailed verbosity and never thrown, so callers cannot see that a command
 * failed.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// A basic image of a PXA Spectrum Analyzer - 
    /// allows the manipulation with VISA and SCPI commands
    /// </summary>
    /// <see cref="StandAloneVisaInstrumentBase">StandAloneVisaInstrumentBase</see>
    /// <see cref="IStandAloneVisaInstrumentBase">IStandAloneVisaInstrumentBase</see>
    public partial class PXASpectrumAnalyzer : StandAloneVisaInstrumentBase, IPXASpectrumAnalyzer
    {
        
        #region Code for the PxaSaUniqueLibrary_xx                                
        public partial class PxaSaUniqueLibrary_xx
        {                                                                         
            #region Methods in this Class
            /// <summary>
            /// Builds ":CONFigure:&lt;mode&gt;[:NDEFault]". For example, FM with OFF sends
            /// ":CONFigure:FM:NDEFault", and FM with ON sends ":CONFigure:FM".
            /// </summary>
            internal void ConfigureAnalogModulationType(PxaSaAnalogDemodMode modType, OnOff measPreset) 
            { 
                Errors err = Errors.NoError;     
                string s_measPreset = "";
                string s_modType = "";
                
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Setting a Modulation type"));

                // A mode outside AM, FM and PM maps to "OFF", which produces ":CONFigure:OFF".
                s_modType = SelectAnalogModulationType(modType);
                switch (measPreset)
                {
                    case OnOff.OFF:
                        s_measPreset = ":NDEFault";
                        break;
                    case OnOff.ON:
                    // ON and any unlisted value add no suffix to the command.
                    default:
                        s_measPreset = "";  
                        break;
                }

                err = common.WriteDevice(String.Format(":CONFigure:{0}{1}", s_modType, s_measPreset));

                if (err != Errors.NoError)          
                    common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage
                        ("An error occurred while attempting to set a Modulation type."));
                    
            }

            internal void SetFMDeEmphasis(PxaSaFMDeEmphasis fmDeEmphasis)
            {
                Errors err = Errors.NoError;
                string s_fmDeEmphasis = "";

                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Setting FM De-emphasis"));

                // Each named member is sent under its own name; for example, US75 produces
                // ":SENSe:FM:DEEMphasis US75". Any other value is sent as OFF.
                switch (fmDeEmphasis)
                {
                    case PxaSaFMDeEmphasis.OFF:
                        s_fmDeEmphasis = "OFF";
                        break;
                    case PxaSaFMDeEmphasis.US25:
                        s_fmDeEmphasis = "US25";
                        break;
                    case PxaSaFMDeEmphasis.US50:
                        s_fmDeEmphasis = "US50";
                        break;
                    case PxaSaFMDeEmphasis.US75:
                        s_fmDeEmphasis = "US75";
                        break;
                    case PxaSaFMDeEmphasis.US750:
                        s_fmDeEmphasis = "US750";
                        break;
                    default:
                        s_fmDeEmphasis = "OFF";
                        break;
                }

                err = common.WriteDevice(String.Format(":SENSe:FM:DEEMphasis {0}", s_fmDeEmphasis));
                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage
                        ("An error occurred while attempting to set FM De-emphasis."));

            }

            internal void SetAnalogDemodAveragingState(Interfaces.PxaSaAnalogDemodMode modType, OnOff state)
            {
                Errors err = Errors.NoError;
                string s_modType = "";
                string s_state = "";

                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Setting Demod Averaging State"));

                s_modType = SelectAnalogModulationType(modType);
                // SelectOnOrOff returns an empty string for a value other than ON or OFF, which
                // leaves the command with no argument after STATe.
                s_state = SelectOnOrOff(state);

                // For example, AM with ON sends ":SENSe:AM:AVERage:STATe ON".
                err = common.WriteDevice(String.Format(":SENSe:{0}:AVERage:STATe {1}", s_modType, s_state));

                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage
                        ("An error occurred while attempting to set the Demod Averaging State."));
            }

            #endregion

            #region Internal Methods

            /// <summary>
            /// Shared by every member here that names a demodulation mode in its command, so an
            /// unlisted mode yields "OFF" in all of them.
            /// </summary>
            internal string SelectAnalogModulationType(PxaSaAnalogDemodMode modType)
            {
                string str = "";
                switch (modType)
                {
                    case PxaSaAnalogDemodMode.AM:
                        str = "AM";
                        break;
                    case PxaSaAnalogDemodMode.FM:
                        str = "FM";
                        break;
                    case PxaSaAnalogDemodMode.PM:
                        str = "PM";
                        break;
                    default:
                        str = "OFF";
                        break;
                }
                return str;
            }
            /// <summary>
            /// Returns an empty string for any value other than ON or OFF.
            /// </summary>
            internal string SelectOnOrOff(OnOff state)
            {
                string str = "";
                switch (state)
                {
                    case OnOff.OFF:
                        str = "OFF";
                        break;
                    case OnOff.ON:
                        str = "ON";
                        break;
                }
                return str;
            }
            /// <summary>
            /// Maps Uniform, Flattop and Gaussian to "1", "2" and "3"; any other value yields an
            /// empty string.
            /// </summary>
            internal string SelectWindowType(PxaSaWindow windowType)
            {
                string str = "";
                switch (windowType)
                {
                    case PxaSaWindow.Uniform:
                        str = "1";
                        break;
                    case PxaSaWindow.Flattop:
                        str = "2";
                        break;
                    case PxaSaWindow.Gaussian:
                        str = "3";
                        break;
                }
                return str;
            }
            /// <summary>
            /// Returns the enum name in SCPI mixed-case form; an unlisted value yields an empty
            /// string.
            /// </summary>
            internal string SelectReferencePosition(PxaSaReferencePosition refPosition)
            {
                string str = "";
                switch (refPosition)
                {
                    case PxaSaReferencePosition.BOTTom:
                        str = "BOTTom";
                        break;
                    case PxaSaReferencePosition.CENTer:
                        str = "CENTer";
                        break;
                    case PxaSaReferencePosition.TOP:
                        str = "TOP";
                        break;
                }
                return str;
            }
            /// <summary>
            /// Returns 0.0 whenever ReadDevice does not set the result.
            /// </summary>
            internal double GetDemodChannelBWHz(PxaSaAnalogDemodMode modType)
            {
                Errors err = Errors.NoError;
                double result = 0.0;
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Querying the number of Installed Apps..."));

                // For example, PM queries ":SENSe:PM:BANDwidth:CHANnel?". The value is read
                // straight into the double result.
                err = common.ReadDevice(String.Format(":SENSe:{0}:BANDwidth:CHANnel?", SelectAnalogModulationType(modType)), ref result);

                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("An error occurred while attempting to query the number of installed apps."));
                return result;
            }
            internal void InitiateAnalogDemodTriggerEvent(PxaSaAnalogDemodMode modType)
            {
                Errors err = Errors.NoError;

                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Sending the Demod Initiate trigger event"));

                string sModulationType = SelectAnalogModulationType(modType); 
                // For example, FM sends "INITiate:FM"; an unlisted mode sends "INITiate:OFF".
                err = common.WriteDevice(string.Format("INITiate:{0}", sModulationType));

                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage
                        ("An error occurred while attempting to Sending the Demod Initiate trigger event."));
            }
            internal void SetFreeRun()
            {       
                Errors err = Errors.NoError;
                common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage("Sending the Demod Initiate trigger event"));
                // Sends the fixed command "TRIG:SOUR IMM" with no mode argument, so it applies
                // whatever demodulation mode is active.
                err = common.WriteDevice("TRIG:SOUR IMM");                
                if (err != Errors.NoError)
                    common.LogDebugInfo(LogVerbosityEnum.Detailed, common.createLogMessage
                        ("An error occurred while attempting to Sending the Demod Initiate trigger event."));
            }

            #endregion
            #region Fields in this class
            internal int totalBits = 15;
            internal double defaultValue = -9.9E+99;
            internal double defaultValue2 = -99;
            #endregion
        } //end of PxaSaUniqueLibrary_xx
    }
        #endregion                                                                
}
