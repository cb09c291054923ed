/*
 * Exposes the ARB trigger settings and the custom digital modulation and filter settings of the
 * signal source as properties and methods that send colon-separated instrument commands through
 * the shared common helper. Each property getter sends a query ending in '?' with
 * common.ReadDevice and turns the text reply into an enum or a number. Each setter maps its enum
 * or number to a keyword and writes it with common.WriteDevice. The Configure methods that take an
 * argument first write a mode and then its parameter, and fold the two write results into a
 * two-bit status code. The trigger class reads its helper from fields that Initialize sets, so
 * Initialize must run before any of its members is used.
 */
using System;
using System.Windows.Forms;
using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
  public partial class PSGRfSource : StandAloneVisaInstrumentBase, IPSGRfSource
  {
    #region "Sub Classes"

    /// <summary>
    /// Trigger half of the ARB settings: trigger type, external trigger delay, polarity and input,
    /// all reached through the common helper stored by Initialize.
    /// </summary>
    public class PsgRfSrcDigitalTrigger_xx : PsgRfSrcDigitalTrigger
    {
      internal IPSGRfSource BaseClass;
      /// <summary>
      /// Every log call, query and write in this class goes through this helper, so it must be set
      /// before any member runs.
      /// </summary>
      CommonLibrary_xx common;
      internal IDirectIO DIO;

      /// <summary>
      /// Stores the host, the direct IO object and the helper as given; nothing is checked, so a
      /// null helper only fails later, when a member calls it.
      /// </summary>
      public void Initialize(IPSGRfSource Hoster, IDirectIO IO, CommonLibrary_xx commonLib)
      {
        BaseClass = Hoster;
        DIO = IO;
        common = commonLib;
      }

      #region Digital Trigger Methods

      /// <summary>
      /// Delay of the external ARB trigger in seconds; the getter reads the reply as an
      /// invariant-culture double and the setter writes the value followed by SEC.
      /// </summary>
      public override double ArbExternalTriggerDelaySec
      {
        get
        {
          string s = "";
          Errors err = Errors.NoError;
          double ret = 0.0;
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query the Arb's external Trigger for its delay in Seconds."));
          err = common.ReadDevice(":RAD:ARB:TRIG:EXT:DEL?", ref s);
          if (err == Errors.NoError)
          {
            // Invariant culture expects '.' as the decimal mark, so a reply such as "1.5E-03"
            // parses to 0.0015 on any machine locale.
            ret = Convert.ToDouble(s, CultureInfo.InvariantCulture);
            return ret;
          }
          else
          {
            // On a failed read the getter returns the numeric value of the error code, not a
            // delay, so a caller cannot tell an error from a real delay of the same size.
            return Convert.ToDouble(err);
          }
        }
        // For value 0.001 the command is ":RAD:ARB:TRIG:EXT:DEL 0.001SEC"; the write result is
        // kept in err but the setter cannot report it.
        set
        {
          Errors err = Errors.NoError;
          string s = "SEC";
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set Arb's external trigger delay in Sec."));
          // The delay is sent with a SEC suffix.
          err = common.WriteDevice(":RAD:ARB:TRIG:EXT:DEL " + value.ToString(CultureInfo.InvariantCulture) + s);
        }//end set

      }


      /// <summary>
      /// On/off state of the external trigger delay; the getter ignores the read status and decides
      /// only from the reply text.
      /// </summary>
      public override PsgRfSrcOnOff ArbExternalTriggerDelayState
      {
        get
        {
          Errors err = Errors.NoError;
          string s = "";
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query status of Arb's external trigger delay state"));
          err = common.ReadDevice(":RAD:ARB:TRIG:EXT:DEL:STAT?", ref s);
          // Any reply containing '0' gives Off; every other reply, an empty one included, gives
          // On.
          if (s.Contains("0")) { return PsgRfSrcOnOff.Off; }
          else { return PsgRfSrcOnOff.On; }
        }
        set
        {
          Errors err = Errors.NoError;
          string s = "ON";

          // s starts as "ON", so any value other than Off is written as ON.
          switch (value)
          {
            case PsgRfSrcOnOff.On:
              { break; }
            case PsgRfSrcOnOff.Off:
              { s = "OFF"; break; }
          }

          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set state Arb's external delay"));
          err = common.WriteDevice(":RAD:ARB:TRIG:EXT:DEL:STAT " + s);
        }//end set
      }


      public override PsgRfSrcArbExtTrigPolarity ArbExternaltriggerPolarity
      {
        get
        {
          Errors err = Errors.NoError;
          string s = "";
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query polarity of the Arb's external trigger"));
          err = common.ReadDevice(":RAD:ARB:TRIG:EXT:SLOP?", ref s);
          // Substring test: a reply containing "NEG" gives Negative, and anything else, an empty
          // reply included, gives Positive.
          if (s.Contains("NEG"))
          { return PsgRfSrcArbExtTrigPolarity.Negative; }
          else
          { return PsgRfSrcArbExtTrigPolarity.Positive; }
        }
        set
        {
          Errors err = Errors.NoError;
          string s = "POS";

          // Starts from "POS", so only Negative changes the keyword.
          switch (value)
          {
            case PsgRfSrcArbExtTrigPolarity.Positive:
              { break; }
            case PsgRfSrcArbExtTrigPolarity.Negative:
              { s = "NEG"; break; }
          }

          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set polarity of Arb's external delay"));
          err = common.WriteDevice(":RAD:ARB:TRIG:EXT:SLOP " + s);
        }//end set        
      }


      public override PsgRfSrcArbExtTrigSource ArbExternalTriggerSource
      {
        get
        {
          Errors err = Errors.NoError;
          string s = "";
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query source of Arb External Trigger"));
          err = common.ReadDevice(":RAD:ARB:TRIG:EXT:SOUR?", ref s);
          // Only a reply containing "EPT1" gives ExternalInput1; any other reply, an empty one
          // included, is taken as ExternalInput2.
          if (s.Contains("EPT1"))
          { return PsgRfSrcArbExtTrigSource.ExternalInput1; }
          else
          { return PsgRfSrcArbExtTrigSource.ExternalInput2; }
        }
        set
        {
          Errors err = Errors.NoError;
          string s = "EPT1";

          // Any value other than ExternalInput2 keeps the "EPT1" default.
          switch (value)
          {
            case PsgRfSrcArbExtTrigSource.ExternalInput1:
              { break; }
            case PsgRfSrcArbExtTrigSource.ExternalInput2:
              { s = "EPT2"; break; }
          }

          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set source of Arb's external trigger input."));
          err = common.WriteDevice(":RAD:ARB:TRIG:EXT:SOUR " + s);
        }//end set
      }


      public override PsgRfSrcArbTrigSource ArbTriggerSource
      {
        get
        {
          Errors err = Errors.NoError;
          string s = "";
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query source of Arb Trigger"));
          err = common.ReadDevice(":RAD:ARB:TRIG:SOUR?", ref s);
          // Checks the reply for KEY, then BUS, then EXT; the first substring found wins, and a
          // reply with none of them falls through to NoTrigSource.
          if (s.Contains("KEY"))
          { return PsgRfSrcArbTrigSource.FrontPanelKey; }
          else if (s.Contains("BUS"))
          { return PsgRfSrcArbTrigSource.GpibBus; }
          else if (s.Contains("EXT"))
          { return PsgRfSrcArbTrigSource.ExternalInput; }

          return PsgRfSrcArbTrigSource.NoTrigSource;
        }
        set
        {
          Errors err = Errors.NoError;
          string s = "KEY";

          // NoTrigSource and any other unlisted value match no case and send the "KEY" default.
          switch (value)
          {
            case PsgRfSrcArbTrigSource.GpibBus:
              { s = "BUS"; break; }
            case PsgRfSrcArbTrigSource.ExternalInput:
              { s = "EXT"; break; }
            case PsgRfSrcArbTrigSource.FrontPanelKey:
              { s = "KEY"; break; }
          }

          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set source of Arb's trigger input."));
          err = common.WriteDevice(":RAD:ARB:TRIG:SOUR " + s);
        }//end set
      }
      #endregion


      internal int totalBits = 15;
      /// <summary>
      /// Sets the ARB to continuous triggering, then writes the continuous subtype; the result is a
      /// bit mask of the two write failures, 0 when both succeed.
      /// </summary>
      public override int ConfigureContinuousTrigger(PsgRfSrcContinuousTriggerType ContinuousTriggerType)
      {
        Errors writeErr1 = Errors.NoError;
        Errors writeErr2 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Configuring Digital Trigger mode for Continuous"));
        // The trigger type is written before the subtype, so the instrument is already in
        // continuous mode when the subtype arrives.
        writeErr1 = common.WriteDevice(":RAD:ARB:TRIG:TYPE CONT");

        string reCont = "FREE";
        switch (ContinuousTriggerType)
        {
          case PsgRfSrcContinuousTriggerType.Free:
            {
              reCont = "FREE";
              break;
            }
          case PsgRfSrcContinuousTriggerType.Reset:
            {
              reCont = "RES";
              break;
            }
          case PsgRfSrcContinuousTriggerType.Trigger:
            {
              reCont = "TRIG";
              break;
            }
          // An unlisted value sends the word "ERROR" as the subtype; reassigning the parameter
          // changes only this call's copy.
          default:
            {
              reCont = "ERROR";
              ContinuousTriggerType = PsgRfSrcContinuousTriggerType.NoContinuousTriggerType;
              break;
            }
        }

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Configure Continuous Trigger Type"));
        writeErr2 = common.WriteDevice(":RAD:ARB:TRIG:TYPE:CONT " + reCont);

        int totalError = 0;
        int error1 = 0;
        int error2 = 0;

        if (writeErr1 != Errors.NoError) { error1 = 1; }
        if (writeErr2 != Errors.NoError) { error2 = 1; }

        // Bit 0 is the type write and bit 1 the subtype write: only the subtype failing gives 2,
        // only the type failing gives 1, both failing give 3.
        totalError = (error2 * (int)Math.Pow(2, 1) +
          error1 * (int)Math.Pow(2, 0));

        return totalError;
      }

      /// <summary>
      /// Gated triggering in the same two-write pattern and with the same two-bit result as
      /// ConfigureContinuousTrigger.
      /// </summary>
      public override int ConfigureGatedTrigger(PsgRfSrcGatedTriggerType GatedTriggerType)
      {
        Errors writeErr1 = Errors.NoError;
        Errors writeErr2 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Configuring Digital trigger mode for Gated"));
        writeErr1 = common.WriteDevice(":RAD:ARB:TRIG:TYPE GATE");

        string reGate = "LOW";
        // reGate starts as "LOW", so every value other than HighLevel is written as LOW.
        switch (GatedTriggerType)
        {
          case PsgRfSrcGatedTriggerType.HighLevel: { reGate = "HIGH"; break; }
          case PsgRfSrcGatedTriggerType.LowLevel: { break; }
        }

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Configure Gated Trigger Type"));
        writeErr2 = common.WriteDevice(":RAD:ARB:TRIG:TYPE:GATE " + reGate);

        int totalError = 0;
        int error1 = 0;
        int error2 = 0;

        if (writeErr1 != Errors.NoError) { error1 = 1; }
        if (writeErr2 != Errors.NoError) { error2 = 1; }

        totalError = (error2 * (int)Math.Pow(2, 1) +
          error1 * (int)Math.Pow(2, 0));

        return totalError;

      }

      /// <summary>
      /// Single-trigger mode in the same two-write pattern; the subtype defaults to "NORETRIG".
      /// </summary>
      public override int ConfigureSingleTrigger(PsgRfSrcSingleTriggerType SingleTriggerType)
      {
        Errors writeErr1 = Errors.NoError;
        Errors writeErr2 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Configuring Digital trigger mode for Single Trigger"));
        writeErr1 = common.WriteDevice(":RAD:ARB:TRIG:TYPE SING");

        string reSing = "NORETRIG";
        switch (SingleTriggerType)
        {
          case PsgRfSrcSingleTriggerType.BufferByBuffer:
            { reSing = "BUF"; break; }
          case PsgRfSrcSingleTriggerType.Reset:
            { reSing = "RES"; break; }
          case PsgRfSrcSingleTriggerType.NoReTrigger:
            { reSing = "NORETRIG"; break; }
          // As in the continuous case, an unlisted value sends "ERROR" as the subtype, and that
          // write decides bit 1 of the result.
          default:
            {
              reSing = "ERROR";
              SingleTriggerType = PsgRfSrcSingleTriggerType.NoSingleTriggerType;
              break;
            }
        }

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Configure SingleTrigger Type"));
        writeErr2 = common.WriteDevice(":RAD:ARB:TRIG:TYPE:SING " + reSing);

        int totalError = 0;
        int error1 = 0;
        int error2 = 0;

        if (writeErr1 != Errors.NoError) { error1 = 1; }
        if (writeErr2 != Errors.NoError) { error2 = 1; }

        totalError = (error2 * (int)Math.Pow(2, 1) +
          error1 * (int)Math.Pow(2, 0));

        return totalError;
      }
    }

    public partial class PsgRfSrcCustomArb_xx : PsgRfSrcCustomArb
    {
      internal int totalBits = 15;

      #region "Set Arb Parameters"

      /// <summary>
      /// Digital modulation type of the custom ARB; the getter maps reply keywords to enum values
      /// and the setter maps them back.
      /// </summary>
      public override PsgRfSrcDigModType CustumDigModType
      {
        get
        {
          Errors err = Errors.NoError;
          string s = "";
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query source for current type of digital modulation"));
          err = common.ReadDevice(":RAD:DMOD:ARB:MOD:TYPE?", ref s);

          // Exact string match: the reply must equal a keyword with no extra spaces or line
          // ending, or the getter returns UnknownDigModType.
          switch (s)
          {
            case "BPSK": { return PsgRfSrcDigModType.Bpsk; }
            case "C4FM": { return PsgRfSrcDigModType.C4FM; }
            case "D8PSK": { return PsgRfSrcDigModType.D8psk; }
            case "EDGE": { return PsgRfSrcDigModType.Edge; }
            case "FSK16": { return PsgRfSrcDigModType.Fsk16; }
            case "FSK2": { return PsgRfSrcDigModType.Fsk2; }
            case "FSK4": { return PsgRfSrcDigModType.Fsk4; }
            case "FSK8": { return PsgRfSrcDigModType.Fsk8; }
            case "GRAYQPSK": { return PsgRfSrcDigModType.GrayQpsk; }
            case "IS95OQPSK": { return PsgRfSrcDigModType.IS950Qpsk; }
            case "IS95QPSK": { return PsgRfSrcDigModType.IS95Qpsk; }
            case "MSK": { return PsgRfSrcDigModType.Msk; }
            case "OQPSK": { return PsgRfSrcDigModType.Oqpsk; }
            case "P4DQPSK": { return PsgRfSrcDigModType.P4Dquat; }
            case "PSK16": { return PsgRfSrcDigModType.Psk16; }
            case "PSK8": { return PsgRfSrcDigModType.Psk8; }
            case "QAM128": { return PsgRfSrcDigModType.Qam128; }
            case "QAM16": { return PsgRfSrcDigModType.Qam16; }
            case "QAM256": { return PsgRfSrcDigModType.Qam256; }
            case "QAM32": { return PsgRfSrcDigModType.Qam32; }
            case "QAM4": { return PsgRfSrcDigModType.Qam4; }
            case "QAM64": { return PsgRfSrcDigModType.Qam64; }
            case "QPSK": { return PsgRfSrcDigModType.Qpsk; }
            default: { return PsgRfSrcDigModType.UnknownDigModType; }
          }
        }
        set
        {
          Errors err = Errors.NoError;
          string s = "QPSK";
          // s starts as "QPSK", so UnknownDigModType and any unlisted value are written as QPSK.
          switch (value)
          {
            case PsgRfSrcDigModType.Bpsk: { s = "BPSK"; break; }
            case PsgRfSrcDigModType.C4FM: { s = "C4FM"; break; }
            case PsgRfSrcDigModType.D8psk: { s = "D8PSK"; break; }
            case PsgRfSrcDigModType.Edge: { s = "EDGE"; break; }
            case PsgRfSrcDigModType.Fsk16: { s = "FSK16"; break; }
            case PsgRfSrcDigModType.Fsk2: { s = "FSK2"; break; }
            case PsgRfSrcDigModType.Fsk4: { s = "FSK4"; break; }
            case PsgRfSrcDigModType.Fsk8: { s = "FSK8"; break; }
            case PsgRfSrcDigModType.GrayQpsk: { s = "GRAYQPSK"; break; }
            case PsgRfSrcDigModType.IS950Qpsk: { s = "IS95OQPSK"; break; }
            case PsgRfSrcDigModType.IS95Qpsk: { s = "IS95QPSK"; break; }
            case PsgRfSrcDigModType.Msk: { s = "MSK"; break; }
            case PsgRfSrcDigModType.Oqpsk: { s = "OQPSK"; break; }
            case PsgRfSrcDigModType.P4Dquat: { s = "P4DQPSK"; break; }
            case PsgRfSrcDigModType.Psk16: { s = "PSK16"; break; }
            case PsgRfSrcDigModType.Psk8: { s = "PSK8"; break; }
            case PsgRfSrcDigModType.Qam128: { s = "QAM128"; break; }
            case PsgRfSrcDigModType.Qam16: { s = "QAM16"; break; }
            case PsgRfSrcDigModType.Qam256: { s = "QAM256"; break; }
            case PsgRfSrcDigModType.Qam32: { s = "QAM32"; break; }
            case PsgRfSrcDigModType.Qam4: { s = "QAM4"; break; }
            case PsgRfSrcDigModType.Qam64: { s = "QAM64"; break; }
            case PsgRfSrcDigModType.Qpsk: { s = "QPSK"; break; }
          }

          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set desired digital modulation type for source."));
          err = common.WriteDevice(":RAD:DMOD:ARB:MOD:TYPE " + s);
        }//end set
      }//end CustumDigModType

      /// <summary>
      /// Symbol rate in mega-symbols per second; the getter scales the reply down and the setter
      /// sends the value with an MSPS suffix.
      /// </summary>
      public override double SymbolRateMsps
      {
        get
        {
          string s = "";
          Errors err = Errors.NoError;
          double ret = 0.0;
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query transmission symbol rate in MSPS."));
          err = common.ReadDevice(":RAD:DMOD:ARB:SRATE?", ref s);
          if (err == Errors.NoError)
          {
            // The reply is divided by 1e6, so "2.5E+06" becomes 2.5.
            ret = Convert.ToDouble(s, CultureInfo.InvariantCulture) / 1e6;
            return ret;
          }
          else
          {
            // On a failed read the error code's numeric value is returned without the 1e6 scaling.
            return Convert.ToDouble(err);
          }
        }

        set
        {
          Errors err = Errors.NoError;
          string s = "MSPS";

          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set transmission symbol rate in MSPS"));
          // The value is sent with an MSPS suffix, so it must already be in mega-symbols per
          // second.
          err = common.WriteDevice(":RAD:DMOD:ARB:SRATE " + value.ToString(CultureInfo.InvariantCulture) + s);
        }//end set
      }//end SymbolRateMsps

      /// <summary>
      /// ARB sample clock rate in MHz, handled the same way as SymbolRateMsps.
      /// </summary>
      public override double ArbClockRateMHz
      {
        get
        {
          string s = "";
          Errors err = Errors.NoError;
          double ret = 0.0;
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Query source for for current Arb clock rate in MHz."));
          err = common.ReadDevice(":RAD:DMOD:ARB:SCLOCK:RATE?", ref s);
          if (err == Errors.NoError)
          {
            // Division by 1e6 turns a reply of "1E+08" into 100.
            ret = Convert.ToDouble(s, CultureInfo.InvariantCulture) / 1e6;
            return ret;
          }
          else
          {
            return Convert.ToDouble(err);
          }
        }
        set
        {
          Errors err = Errors.NoError;
          string s = "MHz";
          common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set Arb clock rate in MHz."));
          // The value is sent with an MHz suffix.
          err = common.WriteDevice(":RAD:DMOD:ARB:SCLOCK:RATE " + value.ToString(CultureInfo.InvariantCulture) + s);
        }//end set
      }//end ArbClockRateMHz

      #endregion



      #region "Set Arb Filter"

      /// <summary>
      /// Selects the root Nyquist filter, then writes its alpha; returns the same two-bit failure
      /// mask as the trigger Configure methods.
      /// </summary>
      public override int ConfigureRootNyquistFilter(double Alpha)
      {
        Errors writeErr1 = Errors.NoError;
        Errors writeErr2 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to Root Nyquist"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT RNYQ");

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set Alpha of Root Nyquist filter"));
        // Alpha is formatted with the invariant culture, so 0.35 is sent as "0.35" and never as
        // "0,35".
        writeErr2 = common.WriteDevice(":RAD:DMOD:ARB:FILT:ALPHA " + Alpha.ToString(CultureInfo.InvariantCulture));

        int totalError = 0;
        int error1 = 0;
        int error2 = 0;

        if (writeErr1 != Errors.NoError) { error1 = 1; }
        if (writeErr2 != Errors.NoError) { error2 = 1; }

        totalError = (error2 * (int)Math.Pow(2, 1) +
          error1 * (int)Math.Pow(2, 0));

        return totalError;
      }//end ConfigureRootNyquistFilter

      /// <summary>
      /// Nyquist counterpart of ConfigureRootNyquistFilter: same alpha command, same two-bit
      /// result.
      /// </summary>
      public override int ConfigureNyquistFilter(double Alpha)
      {
        Errors writeErr1 = Errors.NoError;
        Errors writeErr2 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to Nyquist"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT NYQ");

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set Alpha of Nyquist filter"));
        writeErr2 = common.WriteDevice(":RAD:DMOD:ARB:FILT:ALPHA " + Alpha.ToString(CultureInfo.InvariantCulture));

        int totalError = 0;
        int error1 = 0;
        int error2 = 0;

        if (writeErr1 != Errors.NoError) { error1 = 1; }
        if (writeErr2 != Errors.NoError) { error2 = 1; }

        totalError = (error2 * (int)Math.Pow(2, 1) +
          error1 * (int)Math.Pow(2, 0));

        return totalError;

      }//end ConfigureNyquistFilter

      /// <summary>
      /// Selects the Gaussian filter, then writes its BbT with the invariant culture; bit 0 marks a
      /// failed type write and bit 1 a failed BbT write.
      /// </summary>
      public override int ConfigureGaussianFilter(double BbT)
      {
        Errors writeErr1 = Errors.NoError;
        Errors writeErr2 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to Gaussian"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT GAUS");

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set BbT of Gaussian filter"));
        writeErr2 = common.WriteDevice(":RAD:DMOD:ARB:FILT:BbT " + BbT.ToString(CultureInfo.InvariantCulture));

        int totalError = 0;
        int error1 = 0;
        int error2 = 0;

        if (writeErr1 != Errors.NoError) { error1 = 1; }
        if (writeErr2 != Errors.NoError) { error2 = 1; }

        totalError = (error2 * (int)Math.Pow(2, 1) +
          error1 * (int)Math.Pow(2, 0));

        return totalError;
      }//end ConfigureGaussianFilter

      /// <summary>
      /// Single write with no parameter; the method returns void, so a failed write does not reach
      /// the caller.
      /// </summary>
      public override void ConfigureRectangularFilter()
      {
        Errors writeErr1 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to Rectangle"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT RECT");

      }//end ConfigureRectangularFilter

      /// <summary>
      /// Like ConfigureRectangularFilter, a single filter-type write whose status stays inside the
      /// method.
      /// </summary>
      public override void ConfigureIS95Filter()
      {
        Errors writeErr1 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to IS-95 standard"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT IS95");

      }//end ConfigureIS95Filter

      public override void ConfigureIS95EqFilter()
      {
        Errors writeErr1 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to IS-95 w/ Equalizer"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT IS95_EQ");

      }//end ConfigureIS95EqFilter

      public override void ConfigureIS95ModFilter()
      {
        Errors writeErr1 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to Modified IS-95"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT IS95_MOD");

      }//end ConfigureIS95ModFilter

      public override void ConfigureIS95ModEqFilter()
      {
        Errors writeErr1 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to Modified IS-95 w/ Equalizer"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT IS95_MOD_EQ");

      }//end ConfigureIS95ModEqFilter

      /// <summary>
      /// One more parameterless filter selection, written with the WCDMA keyword and returning no
      /// status.
      /// </summary>
      public override void ConfigureWcdmaFilter()
      {
        Errors writeErr1 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to WCDMA"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT WCDMA");

      }//end ConfigureWcdmaFilter

      public override void ConfigureApco25C4fmFilter()
      {
        Errors writeErr1 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to APCO compatible 4 level FM"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT AC4FM");

      }//end ConfigureApco25C4fmFilter

      /// <summary>
      /// Last of the parameterless filter selections; it writes IS2000SR3DS and reports no status.
      /// </summary>
      public override void ConfigureIS2000Sr3DsFilter()
      {
        Errors writeErr1 = Errors.NoError;

        common.LogDebugInfo(LogVerbosityEnum.Debug, common.createLogMessage("Set filter type to IS-2000 SR3 DS"));
        writeErr1 = common.WriteDevice(":RAD:DMOD:ARB:FILT IS2000SR3DS");

      }//end ConfigureIS2000Sr3DsFilter

      #endregion
    }


    #endregion //Sub Classes
  }//end PSGRfSource
}
