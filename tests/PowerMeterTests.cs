/*
 * Unit tests for the power-meter driver against a simulated instrument. They check the command
 * text sent and how replies become numbers, enum results or exceptions. Most tests get the meter
 * through Meter and compare io.Sent as a whole. The cal-factor loading tests build a
 * PowerSensorMeasurement from a channel, a directory, a model and a serial. They write a file
 * under a fresh temporary directory, which is deleted in finally. Several tests set io.TimeOutmSec
 * to 2000 and check it afterwards, showing that measurement, calibration and status calls leave
 * the session timeout as they found it, including when they throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.Etms.Drivers;
using Agilent.Etms.Drivers.Interfaces;
using Stubs;
using Xunit;

namespace Drivers.Tests
{
    public class PowerMeterTests
    {
        /// <summary>
        /// Builds a measurement object over only the session and returns its meter. Tests compare
        /// io.Sent from its first entry, which shows that this path writes nothing while
        /// constructing.
        /// </summary>
        static IPowerMeter Meter(out SimulatedInstrument io)
        {
            io = new SimulatedInstrument("Agilent,E4419B,SN1,A1");
            return new PowerSensorMeasurement(io).PowerMeter;
        }

        [Fact]
        public void SensorCalFactorsLoadFromFileIntoCustom0Table()
        {
            // A GUID-named folder under the temp path keeps test runs apart. The recursive delete
            // in finally removes it even when an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The file holds a title line and a header line starting with %, whose last field
                // "MHz" becomes the frequency unit of every row. It is followed by
                // frequency;cal-factor rows, including one at -1.
                File.WriteAllLines(Path.Combine(dir, "N8481A\\CAL_DATA\\SN7"), new[] {
                    "Sensor N8481A SN7", "%Frequency;CalFactor;Uncertainty;Rho;MHz", "-1;98.5", "50;99", "100;97" });
                var io = new SimulatedInstrument("Agilent,E4419B,SN1,A1");
                // The sensor-type reply "A" lets loading go on to write the table. An "E" reply
                // stops after the type query, as CalFactorTablesCatalogRenameAndMinus224 shows.
                io.Replies["SERV:SENS2:TYPE?"] = "A";
                var psm = new PowerSensorMeasurement(io, PwrMtrChannel.Chan2, dir + Path.DirectorySeparatorChar, "N8481A", "SN7");
                // All three file rows, the -1 row included, reach CalFactors in file order.
                Assert.Equal(new[] { -1.0, 50, 100 }, psm.CalFactors.Select(c => c.Frequency));
                Assert.Equal(new[] { 98.5, 99, 97 }, psm.CalFactors.Select(c => c.CalFactor));
                Assert.All(psm.CalFactors, c => Assert.Equal("MHz", c.FrequencyUnits));
                // The expected order is: type query, select CUSTOM_0, error check, frequency list
                // with the unit appended to each entry, gain list, then select and enable CUSTOM_0
                // on SENSe2 for Chan2. The frequency list holds 50MHz,100MHz while the gain list
                // holds all three values.
                Assert.Equal(new List<string> {
                    "SERV:SENS2:TYPE?", "MEMory:TABLe:SELect \"CUSTOM_0\"", "SYSTem:ERRor?",
                    "MEMory:TABLe:FREQuency 50MHz,100MHz", "MEMory:TABLe:GAIN:MAGNitude 98.5,99,97",
                    "SENSe2:CORRection:CSET1:SELect \"CUSTOM_0\"", "SENSe2:CORRection:CSET1:STATe ON" }, io.Sent);
                var adapter = new GOSCalFactorDataAdapter();
                // Lookup is by frequency text. "50" matches a row and returns 99. A frequency
                // absent from the table, or text that is not a number, gives -999.
                Assert.Equal(99, adapter.getCalFactor(psm, "50"));
                Assert.Equal(-999, adapter.getCalFactor(psm, "75"));
                Assert.Equal(-999, adapter.getCalFactor(psm, "fifty"));
                psm.PowerMeter.Dispose();
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CalFactorFileWithAnEmptyUnitFieldLoadsIntoTheTable()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The header's unit field is empty, so the frequencies are sent bare as "50,100"
                // with no unit suffix.
                File.WriteAllLines(Path.Combine(dir, "N8481A\\CAL_DATA\\SN8"), new[] { "%Frequency;CalFactor;Uncertainty;Rho;", "50;99", "100;97" });
                var io = new SimulatedInstrument("Agilent,E4419B,SN1,A1");
                io.Replies["SERV:SENS1:TYPE?"] = "A";
                var psm = new PowerSensorMeasurement(io, PwrMtrChannel.Chan1, dir + Path.DirectorySeparatorChar, "N8481A", "SN8");
                Assert.Contains("MEMory:TABLe:FREQuency 50,100", io.Sent);
                Assert.Equal(new[] { 99.0, 97 }, psm.CalFactors.Select(c => c.CalFactor));
                psm.PowerMeter.Dispose();
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingCalFactorFileLeavesCalFactorsEmptyAndNoTableWritten()
        {
            var io = new SimulatedInstrument("Agilent,E4419B,SN1,A1");
            io.Replies["SERV:SENS1:TYPE?"] = "A";
            // With no file for this model and serial, only the sensor-type query is sent, and
            // CalFactors stays empty rather than null.
            var psm = new PowerSensorMeasurement(io, PwrMtrChannel.Chan1, Path.GetTempPath(), "NoSuchModel", "NoSuchSerial");
            Assert.Empty(psm.CalFactors);
            Assert.Equal(new List<string> { "SERV:SENS1:TYPE?" }, io.Sent);
            psm.PowerMeter.Dispose();
        }

        [Fact]
        public void MeasurementAcquisitionReturnsTheLoadedReadings()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            var acq = pm.MeasurementAcquisition;
            // The timeout is set to a known value so the check at the end can show it is restored.
            io.TimeOutmSec = 2000;
            // Reply keys use the long uppercase form of the abbreviated commands the driver sends.
            io.Replies["FETCH1:SCALAR:POWER:AC?"] = "-12.5E+00";
            io.Replies["READ2:SCALAR:POWER:AC?"] = "3.25";
            io.Replies["MEASURE1:SCALAR:POWER:AC?"] = "-7";
            io.Replies["READ1?"] = "1.5";
            Assert.Equal(-12.5, acq.FetchExpectedPower(PwrMtrChannel.Chan1));
            // A fetch first triggers the channel immediately and then sends the fetch query.
            // "-12.5E+00" parses to -12.5.
            Assert.Equal(new[] { "TRIGger1:IMMediate", "FETCh1:SCALar:POWer:AC?" }, io.Sent);
            Assert.Equal(3.25, acq.ReadExpectedPower(PwrMtrChannel.Chan2));
            // The simple command set's read returns the same value as the acquisition object's
            // read for the same reply.
            Assert.Equal(3.25, pm.SimpleCommandSet.ReadExpectedPower(PwrMtrChannel.Chan2));
            Assert.Equal(-7, acq.MeasureExpectedPower(PwrMtrChannel.Chan1));
            // Clearing Sent lets the overload sequence below be compared on its own.
            io.Sent.Clear();
            Assert.Equal(1.5, acq.MeasureExpectedPower(PwrMtrChannel.Chan1, PwrMtrMeasurementType.Rel));
            Assert.Equal(1.5, acq.MeasureExpectedPower(PwrMtrChannel.Chan1, PwrMtrMeasurementType.Diff, -10));
            Assert.Equal(1.5, acq.MeasureExpectedPower(PwrMtrChannel.Chan1, PwrMtrMeasurementType.Ratio, 2, PwrMtrDisplayResolution.ThreeSignificantDigits));
            Assert.Equal(1.5, acq.MeasureExpectedPower(PwrMtrChannel.Chan1, PwrMtrMeasurementType.DiffRel, 2, PwrMtrDisplayResolution.ThreeSignificantDigits, PwrMtrSensorList.BA));
            // Each overload sends a CONFigure with the measurement-type suffix and then a plain
            // READ1? query. The extra arguments follow as a comma list: expected value, resolution
            // name, and the sensor list, where BA gives (@2),(@1). Rel with no arguments sends no
            // parameter list.
            Assert.Equal(new[] {
                "CONFigure1:SCALar:POWer:AC:RELative", "READ1?",
                "CONFigure1:SCALar:POWer:AC:DIFFerence -10", "READ1?",
                "CONFigure1:SCALar:POWer:AC:RATio 2,ThreeSignificantDigits", "READ1?",
                "CONFigure1:SCALar:POWer:AC:DIFFerence:RELative 2,ThreeSignificantDigits,(@2),(@1)", "READ1?" }, io.Sent);
            Assert.Equal(2000, io.TimeOutmSec);
            pm.Dispose();
        }

        [Fact]
        public void EmptyReadingThrowsAndRestoresTheTimeout()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            io.TimeOutmSec = 2000;
            // An empty reply makes parsing throw FormatException. The timeout check after each
            // throw shows it is restored on the failing path too.
            io.Replies["READ1:SCALAR:POWER:AC?"] = "";
            io.Replies["FETCH1:SCALAR:POWER:AC?"] = "";
            Assert.Throws<FormatException>(() => pm.MeasurementAcquisition.ReadExpectedPower(PwrMtrChannel.Chan1));
            Assert.Equal(2000, io.TimeOutmSec);
            Assert.Throws<FormatException>(() => pm.MeasurementAcquisition.FetchExpectedPower(PwrMtrChannel.Chan1));
            Assert.Equal(2000, io.TimeOutmSec);
            pm.Dispose();
        }

        [Fact]
        public void MeasurementSetupConfigureOverloadsBuildTheCommands()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            var setup = pm.MeasurementSetup;
            // The default measurement type sends the plain AC node with no parameters.
            setup.Configure(PwrMtrChannel.Chan3, default(PwrMtrMeasurementType));
            setup.Configure(PwrMtrChannel.Chan2, PwrMtrMeasurementType.Ratio, PwrMtrSensorList.AB);
            setup.Configure(PwrMtrChannel.Chan2, PwrMtrMeasurementType.RatioRel, PwrMtrSensorList.Ref);
            setup.Configure(PwrMtrChannel.Chan1, PwrMtrMeasurementType.Diff, PwrMtrSensorList.Diff);
            setup.Configure(PwrMtrChannel.Chan1, PwrMtrMeasurementType.Rel, (PwrMtrSensorList)99);
            setup.Configure(PwrMtrChannel.Chan1, default(PwrMtrMeasurementType), -20.5);
            setup.Configure(PwrMtrChannel.Chan1, default(PwrMtrMeasurementType), -20.5, PwrMtrDisplayResolution.ThreeSignificantDigits);
            setup.Configure(PwrMtrChannel.Chan1, default(PwrMtrMeasurementType), 0, PwrMtrDisplayResolution.ThreeSignificantDigits, PwrMtrSensorList.B);
            // Sensor lists put DEF,DEF in place of the expected value and resolution. AB, and also
            // Ref, give (@1),(@2), and Diff gives (@2),(@1). The out-of-range cast 99 gives (@1)
            // alone. The expected-value overloads append the value, then the resolution name, then
            // (@2) for sensor B.
            Assert.Equal(new[] {
                "CONFigure3:SCALar:POWer:AC",
                "CONFigure2:SCALar:POWer:AC:RATio DEF,DEF,(@1),(@2)",
                "CONFigure2:SCALar:POWer:AC:RATio:RELative DEF,DEF,(@1),(@2)",
                "CONFigure1:SCALar:POWer:AC:DIFFerence DEF,DEF,(@2),(@1)",
                "CONFigure1:SCALar:POWer:AC:RELative DEF,DEF,(@1)",
                "CONFigure1:SCALar:POWer:AC -20.5",
                "CONFigure1:SCALar:POWer:AC -20.5,ThreeSignificantDigits",
                "CONFigure1:SCALar:POWer:AC 0,ThreeSignificantDigits,(@2)" }, io.Sent);
            pm.Dispose();
        }

        [Fact]
        public void SensorSetupDetectsSensorsAndSetsCorrections()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            var sensor = pm.SensorSetup;
            // A condition value of 4 reads as connected for channel 2 and not for channel 1.
            io.Replies["STATUS:DEVICE:CONDITION?"] = "4";
            Assert.True(sensor.IsSensorConnected(PwrMtrChannel.Channel2));
            Assert.False(sensor.IsSensorConnected(PwrMtrChannel.Channel1));
            // "h " is not taken as an E-series type, while "E" is.
            io.Replies["SERV:SENS1:TYPE?"] = "h ";
            Assert.False(sensor.IsSensorESeries(PwrMtrChannel.Chan1));
            io.Replies["SERV:SENS1:TYPE?"] = "E";
            Assert.True(sensor.IsSensorESeries(PwrMtrChannel.Chan1));
            // Clearing Sent lets the setter sequence below be compared on its own.
            io.Sent.Clear();
            sensor.SetCalibrationFactor(PwrMtrChannel.Channel2, 97.5);
            sensor.SetAutoRangeState(PwrMtrChannel.Channel1, OnOff.OFF);
            sensor.SetRange(PwrMtrChannel.Channel1, PwrMtrSensorRange.Lower);
            sensor.SetFrequencyHz(PwrMtrChannel.Channel1, PwrMtrSensorFrequencyType.CW, 2e9);
            sensor.SetFrequencyHz(PwrMtrChannel.Channel1, PwrMtrSensorFrequencyType.Reference, 5e7);
            sensor.SetCalibrationTableName(PwrMtrChannel.Channel2, PwrMtrCalTableSet.Edit, "");
            sensor.SetCalibrationTableName(PwrMtrChannel.Channel2, PwrMtrCalTableSet.Edit, "CUSTOM_3");
            sensor.SetCalibrationTableState(PwrMtrChannel.Channel2, PwrMtrCalTableSet.Edit, OnOff.Off);
            // Frequencies are written as whole hertz with an "Hz" suffix, so 2e9 gives
            // 2000000000Hz. The Reference type uses the bare FREQuency node, and an empty table
            // name selects "DEFAULT".
            Assert.Equal(new[] {
                "SENSe2:CORRection:CFACtor:INPut:MAGNitude 97.5",
                "SENSe1:POWer:AC:RANGE:AUTO OFF",
                "SENSe1:POWer:AC:RANGe 0",
                "SENSe1:FREQuency:CW 2000000000Hz",
                "SENSe1:FREQuency 50000000Hz",
                "SENSe2:CORRection:CSET1:SELect \"DEFAULT\"",
                "SENSe2:CORRection:CSET1:SELect \"CUSTOM_3\"",
                "SENSe2:CORRection:CSET1:STATe OFF" }, io.Sent);
            // A condition reply that is not a number makes the connected check throw
            // FormatException.
            io.Replies["STATUS:DEVICE:CONDITION?"] = "not a number";
            Assert.Throws<FormatException>(() => sensor.IsSensorConnected(PwrMtrChannel.Channel1));
            pm.Dispose();
        }

        [Fact]
        public void SensorRangeUpperSendsOneAndLowerSendsZero()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            pm.SensorSetup.SetRange(PwrMtrChannel.Chan2, PwrMtrSensorRange.Upper);
            // ConfigureRange with auto OFF sends the display unit, the auto state and then the
            // range, where Lower gives 0 and Upper gives 1.
            pm.SimpleCommandSet.ConfigureRange(PwrMtrChannel.Chan1, PwrMtrDisplayUnits.dBm, OnOff.OFF, PwrMtrSensorRange.Lower);
            Assert.Equal(new[] { "SENSe2:POWer:AC:RANGe 1",
                "UNIT1:POWer DBM", "SENSe1:POWer:AC:RANGE:AUTO OFF", "SENSe1:POWer:AC:RANGe 0" }, io.Sent);
            pm.Dispose();
        }

        [Fact]
        public void SimpleCommandSetAveragingFrequencyRangeAndTables()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            var simple = pm.SimpleCommandSet;
            simple.SetAveragingCount(PwrMtrChannel.Chan2, 16);
            // ConfigureAveraging sends the state (the expected text has two spaces before ON),
            // then the auto-count mode ONCE, then the step-detect state.
            simple.ConfigureAveraging(PwrMtrChannel.Chan1, OnOff.On, PwrMtrAutoAveraging.Once, OnOff.Off);
            simple.SetExpectedFrequencyHz(PwrMtrChannel.Chan1, PwrMtrSensorFrequencyType.Fixed, 1e6);
            // With auto range ON, no RANGe command follows the auto command, unlike the OFF case
            // in SensorRangeUpperSendsOneAndLowerSendsZero.
            simple.ConfigureRange(PwrMtrChannel.Chan2, PwrMtrDisplayUnits.Watts, OnOff.ON, PwrMtrSensorRange.Upper);
            // A Hold trigger turns continuous initiation off first, then sets the source, then the
            // delay auto state.
            simple.ConfigureTrigger(PwrMtrChannel.Chan1, PwrMtrTriggerSource.Hold, OnOff.On);
            // Row 0 of the array holds frequencies in MHz and row 1 the cal factors. The leading
            // value is kept within 1 to 150, so 200 is sent as 150 and 0.4 as 1. Factors are
            // written to three decimals: 99.1234 becomes 99.123.
            simple.CreateSensorCalTable(PwrMtrCalTables.CUSTOM_0, 200, new double[,] { { 50, 1000 }, { 99.1234, 98.2 } });
            simple.CreateSensorCalTable(PwrMtrCalTables.CUSTOM_0, 0.4, new double[,] { { 50 }, { 99 } });
            simple.SelectSensorCalTable(PwrMtrChannel.Chan2, PwrMtrCalTableSet.Edit, PwrMtrCalTables.CUSTOM_0);
            simple.ActivateCalTable(PwrMtrChannel.Chan2, PwrMtrCalTableSet.Edit, OnOff.ON);
            simple.Reset();
            simple.OPC();
            Assert.Equal(new[] {
                "SENSe2:AVERage:COUNt 16",
                "SENSe1:AVERage:STATe  ON", "SENSe1:AVERage:COUNt:AUTO ONCE", "SENSe1:AVERage:SDETect OFF",
                "SENSe1:FREQuency:FIXed 1000000Hz",
                "UNIT2:POWer W", "SENSe2:POWer:AC:RANGE:AUTO ON",
                "INITiate1:CONTinuous OFF", "TRIGger1:SOURce HOLD", "TRIGger1:DELay:AUTO ON",
                "MEM:TABL:SEL \"CUSTOM_0\"", "MEM:TABL:FREQ 50MHz,1000MHz", "MEM:TABL:GAIN 150,99.123,98.2",
                "MEM:TABL:SEL \"CUSTOM_0\"", "MEM:TABL:FREQ 50MHz", "MEM:TABL:GAIN 1,99",
                "SENSe2:CORRection:CSET1:SELect \"CUSTOM_0\"", "SENSe2:CORRection:CSET1:STATe ON",
                "*RST", "*OPC?" }, io.Sent);
            pm.Dispose();
        }

        [Fact]
        public void CalibrateWithoutPromptRunsOnceAndReportsPassOrFailOnMinus231()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            io.TimeOutmSec = 2000;
            Assert.Equal(PwrMtrChannelCal.Pass, pm.SimpleCommandSet.CalibratePowerMeter(PwrMtrChannel.Chan2, default(DisplayUserPrompt)));
            // With no replies loaded, calibration clears status, enables bit 0 of the event
            // register, starts the calibration once, polls the calibrating summary, and reads the
            // error queue, giving Pass.
            Assert.Equal(new[] { "*CLS", "*ESE 1", "CALibration2:AUTO ONCE",
                "STATus:OPERation:CALibrating:SUMMary:CONDition?", "SYSTem:ERRor?" }, io.Sent);
            io.Replies["SYSTEM:ERROR?"] = "-231,\"Data questionable;CAL ERROR\"";
            // A -231 error reply makes calibration report Fail. The second run sends five more
            // commands, giving ten in all.
            Assert.Equal(PwrMtrChannelCal.Fail, pm.SimpleCommandSet.CalibratePowerMeter(PwrMtrChannel.Chan2, default(DisplayUserPrompt)));
            Assert.Equal(10, io.Sent.Count);
            Assert.Equal(2000, io.TimeOutmSec);
            pm.Dispose();
        }

        [Fact]
        public void ZeroAndCalibrateWithoutPromptReportsPassAndEndsOnAnUnknownReply()
        {
            var io = new SimulatedInstrument("Agilent,E4419B,SN1,A1");
            // The library is built directly and given its parts through Initialize, with no meter
            // object to dispose.
            var unique = new PwrMtrUniqueLibrary_xx();
            unique.Initialize(io, new CommonLibrary_xx(io), new BinaryFunctions_xx(io), new StandaloneConnection_xx());
            io.Replies["CALIBRATION1:ALL?"] = "+0";
            // A "+0" reply to the calibrate-all query gives Pass. An empty reply gives Else. Each
            // call sends *CLS and then the query.
            Assert.Equal(PwrMtrChannelCal.Pass, unique.ZeroAndCalibrate(PwrMtrChannel.Chan1, default(DisplayUserPrompt)));
            io.Replies["CALIBRATION1:ALL?"] = "";
            Assert.Equal(PwrMtrChannelCal.Else, unique.ZeroAndCalibrate(PwrMtrChannel.Chan1, default(DisplayUserPrompt)));
            Assert.Equal(new[] { "*CLS", "CALibration1:ALL?", "*CLS", "CALibration1:ALL?" }, io.Sent);
        }

        [Fact]
        public void ZeroWithoutPromptZerosThenChecksCompletionAndErrors()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            io.TimeOutmSec = 2000;
            Assert.Equal(PwrMtrChannelCal.Pass, pm.SimpleCommandSet.ZeroPowerMeter(PwrMtrChannel.Chan1, default(DisplayUserPrompt)));
            // Zeroing waits on *OPC? before reading the error queue.
            Assert.Equal(new[] { "*CLS", "*ESE 1", "CALibration1:ZERO:AUTO ONCE", "*OPC?", "SYSTem:ERRor?" }, io.Sent);
            Assert.Equal(2000, io.TimeOutmSec);
            io.Replies["SYSTEM:ERROR?"] = "-231,\"Data questionable;ZERO ERROR\"";
            // A -231 error makes zeroing report Else, where calibration reported Fail for the same
            // code.
            Assert.Equal(PwrMtrChannelCal.Else, pm.SimpleCommandSet.ZeroPowerMeter(PwrMtrChannel.Chan1, default(DisplayUserPrompt)));
            pm.Dispose();
        }

        [Fact]
        public void CalFactorTablesCatalogRenameAndMinus224()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            var cal = pm.CalFactorSetup;
            io.Replies["MEMORY:CATALOG:TABLE?"] = "\"DEFAULT\",\"CUSTOM_0\"";
            // The catalog reply is split on commas and the quotes are stripped from each name.
            Assert.Equal(new List<string> { "DEFAULT", "CUSTOM_0" }, cal.CatalogCalFactorTables());
            Assert.Equal(Errors.NoError, cal.RenameCalFactorTableName("CUSTOM_0", "MY_CAL"));
            // The move command is the second one sent, with both names quoted.
            Assert.Equal("MEMory:TABLe:MOVE \"CUSTOM_0\",\"MY_CAL\"", io.Sent[1]);
            var rows = new List<CalFactorDataItem> { new CalFactorDataItem { Frequency = 50, CalFactor = 99, FrequencyUnits = "MHz" } };
            io.Sent.Clear();
            io.Replies["SERV:SENS1:TYPE?"] = "E";
            // For an E-series sensor only the type query is sent, and no table is written.
            cal.StoreCFactorDataInPowerMeter(PwrMtrChannel.Chan1, "CUSTOM_0", rows);
            Assert.Equal(new[] { "SERV:SENS1:TYPE?" }, io.Sent);
            io.Replies["SERV:SENS1:TYPE?"] = "D";
            // A -224 error after the select makes the rename return ComError.
            io.Replies["SYSTEM:ERROR?"] = "-224,\"Illegal parameter value\"";
            Assert.Equal(Errors.ComError, cal.RenameCalFactorTableName("NOPE", "MY_CAL"));
            io.Sent.Clear();
            // xUnit's Throws checks the exact type, so the store must throw a plain Exception. It
            // does so after the select and error check, before any frequency or gain write.
            Assert.Throws<Exception>(() => cal.StoreCFactorDataInPowerMeter(PwrMtrChannel.Chan1, "NOPE", rows));
            Assert.Equal(new[] { "SERV:SENS1:TYPE?", "MEMory:TABLe:SELect \"NOPE\"", "SYSTem:ERRor?" }, io.Sent);
            pm.Dispose();
        }

        [Fact]
        public void CalFactorLoadStopsWhenATableWriteFails()
        {
            // FailingIO wraps the simulator so that a write starting with a chosen prefix throws,
            // as a broken session would.
            var io = new FailingIO("Agilent,E4419B,SN1,A1");
            var pm = new PowerSensorMeasurement(io).PowerMeter;
            io.Sim.Replies["SERV:SENS1:TYPE?"] = "D";
            var rows = new List<CalFactorDataItem> { new CalFactorDataItem { Frequency = 50, CalFactor = 99, FrequencyUnits = "MHz" } };
            foreach (string failing in new[] { "MEMory:TABLe:FREQuency", "MEMory:TABLe:GAIN" })
            {
                io.FailOn = new[] { failing };
                io.Sim.Sent.Clear();
                // Whether the frequency write or the gain write fails, the store throws, and the
                // table is never selected or enabled on the channel.
                Assert.Throws<Exception>(() => pm.CalFactorSetup.StoreCFactorDataInPowerMeter(PwrMtrChannel.Chan1, "CUSTOM_0", rows));
                Assert.DoesNotContain(io.Sim.Sent, s => s.Contains(":CORRection:CSET"));
            }
            pm.Dispose();
        }

        [Fact]
        public void StatusRegistersAndEventEnable()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            var status = pm.Status;
            io.TimeOutmSec = 2000;
            io.Replies["STATUS:DEVICE:CONDITION?"] = "6";
            io.Replies["*ESR?"] = "32";
            io.Replies["*STB?"] = "64";
            io.Replies["STATUS:QUESTIONABLE:CONDITION?"] = "8";
            io.Replies["STATUS:OPERATION:CONDITION?"] = "16";
            io.Replies["STATUS:OPERATION:CALIBRATING:SUMMARY:CONDITION?"] = "4";
            Assert.Equal(6, status.DeviceStatusRegister);
            Assert.Equal(32, status.StandardEventRegister);
            Assert.Equal(64, status.StatusByte);
            Assert.Equal(8, status.QuestionableRegister);
            Assert.Equal(16, status.OperationConditionRegister);
            Assert.True(status.IsCalibrating(PwrMtrChannel.Chan2));
            Assert.False(status.IsCalibrating(PwrMtrChannel.Chan1));
            status.StandardEventEnableRegister = 33;
            status.ClearStatus();
            // Seven queries precede these writes: five register reads and two calibrating checks.
            // The enable register value is sent as a number after "*ESE ".
            Assert.Equal(new[] { "*ESE 33", "*CLS" }, io.Sent.Skip(7));
            Assert.Equal(2000, io.TimeOutmSec);
            io.Replies["STATUS:DEVICE:CONDITION?"] = "x";
            io.Replies["*ESR?"] = "x";
            // An unreadable device condition gives 0, while an unreadable event register throws
            // FormatException.
            Assert.Equal(0, status.DeviceStatusRegister);
            Assert.Throws<FormatException>(() => status.StandardEventRegister);
            pm.Dispose();
        }

        [Fact]
        public void SystemIdentityErrorQueueSelfTestAndOperationComplete()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            var sys = pm.PwrMtrSystem;
            io.TimeOutmSec = 2000;
            Assert.Equal("Agilent,E4419B,SN1,A1", sys.Identity);
            // The self test passes with no reply loaded. Both "1" and "+2" read as failures.
            Assert.True(sys.PerformGpibSelfTest());
            io.Replies["*TST?"] = "1";
            Assert.False(sys.PerformGpibSelfTest());
            io.Replies["*TST?"] = "+2";
            Assert.False(sys.PerformGpibSelfTest());
            Assert.Equal(2000, io.TimeOutmSec);
            Assert.True(sys.OperationComplete);
            sys.OperationComplete = true;
            sys.OperationComplete = false;
            // Identity and the three self tests sent four queries. Reading completion sends *OPC?,
            // and setting it to either true or false sends *OPC.
            Assert.Equal(new[] { "*OPC?", "*OPC", "*OPC" }, io.Sent.Skip(4));
            io.Sent.Clear();
            sys.ClearSystemErrorQueue();
            // With no error reply loaded, the queue is read once.
            Assert.Equal(new[] { "SYSTem:ERRor?" }, io.Sent);
            io.Sent.Clear();
            io.Replies["SYSTEM:ERROR?"] = "-113,\"Undefined header\"";
            sys.ClearSystemErrorQueue();
            // A reply that never clears to no-error stops the loop after 31 reads.
            Assert.Equal(31, io.Sent.Count(s => s == "SYSTem:ERRor?"));
            pm.Dispose();
        }

        [Fact]
        public void StoreAndRecallDeviceStateSendASpaceBeforeTheRegister()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            // The register value is written after a space, so 3 gives "*SAV 3" and "*RCL 3".
            pm.PwrMtrSystem.StoreDeviceState = (PwrMtrStateRegister)3;
            pm.PwrMtrSystem.RecallDeviceState = (PwrMtrStateRegister)3;
            Assert.Equal(new[] { "*SAV 3", "*RCL 3" }, io.Sent);
            pm.Dispose();
        }

        [Fact]
        public void TriggeringSourceImmediateAllChannelsAndAbort()
        {
            SimulatedInstrument io;
            var pm = Meter(out io);
            var trig = pm.Triggering;
            trig.SetTriggerSource(PwrMtrChannel.Chan2, PwrMtrTriggerSource.Bus);
            trig.SetTriggerSource(PwrMtrChannel.Chan1, PwrMtrTriggerSource.Immediate);
            trig.SetTriggerImmediate(PwrMtrChannel.Chan2);
            trig.SetAllChannelsTrigger();
            trig.AbortWaitForTrigger = PwrMtrChannel.Channel2;
            trig.InitiateContinousState(PwrMtrChannel.Chan1, OnOff.ON);
            // Sources use mixed-case keywords. The all-channels trigger sends *TRG. Setting
            // AbortWaitForTrigger sends ABORt followed by the channel number.
            Assert.Equal(new[] { "TRIGger2:SOURce BUS", "TRIGger1:SOURce IMMediate", "TRIGger2:IMMediate",
                "*TRG", "ABORt2", "INITiate1:CONTinuous ON" }, io.Sent);
            pm.Dispose();
        }
    }
}
