using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;
using System.Globalization;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Manages calibration-factor tables in meter memory. Tables are selected, filled with
    /// frequencies and gains, and then attached to a sensor.
    /// </summary>
    public class PwrMtrCalFactorSetup_xx : PwrMtrCalFactorSetup
    {
        internal int totalBits = 15;  //total bits for the StatusOperationRegister.
        #region Class Declarations and Constructors
        private CommonLibrary_xx common;                              //reference to the CommonLibrary
        private PwrMtrUniqueLibrary_xx unique;                        //reference to the Unique Library
        internal IDirectIO DIO = null;
        internal string psModelNumber = "";
        internal string psSerialNumber = "";
        //other setup classess this class might rely on
        internal PwrMtrSensorSetup_xx mSensorSetupRef = null;  //Reference to the Sensor Setup class
        private PwrMtrSystem_xx pwrMtrSystem = null;                  // Reference to the System class
        #endregion

        #region Initialization of the Class
        public void Initialize(PwrMtrUniqueLibrary_xx uniqueLibraryRef, PwrMtrSensorSetup_xx mSensorSetup, PwrMtrSystem_xx pwrMtrSystemRef,
        IDirectIO IO, CommonLibrary_xx commonLib)
        {
            //assign any "globally passed" references...
            DIO = IO;
            common = commonLib;  //get the common driver functions local

            //assign any "local" references used within this class for this driver
            unique = uniqueLibraryRef;
            mSensorSetupRef = mSensorSetup;
            pwrMtrSystem = pwrMtrSystemRef;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// This method will make the selected Cal Factor Table name active.
        /// </summary>
        /// <param name="cfTableName"></param>
        /// <returns></returns>
        internal Errors ActivateSensorCalTable(String cfTableName)
        {
            Errors lastError = Errors.NoError;  //this will track any problem with reading from the system
            // Char 34 is the double quote. Table names are sent inside quotes.
            char quote = (char)34;

            //MEMory:TABLe:SELect "My_Cal"
            StringBuilder cmdBuilder = new StringBuilder("MEMory:TABLe:SELect ");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Activating the cal factor table " + cfTableName));
            cmdBuilder.Append(quote + cfTableName + quote);

            lastError = common.WriteDevice(cmdBuilder.ToString());
            // The write alone can report success while the meter rejects the name. The system
            // error text is read afterwards, and a -224 there is turned into ComError.
            if (pwrMtrSystem.SystemErrorMessage.ToString().Contains("-224"))  //invalid parameter
                lastError = Errors.ComError;

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Activate the cal Table."));

            return lastError;
        }

        /// <summary>
        /// The gain list is the reference factor first, then one factor per entry with a positive
        /// frequency. Example: entries (-1, 98.5), (50, 99) and (100, 97) give "MAGNitude
        /// 98.5,99,97".
        /// </summary>
        internal void EnterCalibrationFactors(String cfTableName, List<CalFactorDataItem> cfactor)
        {
            Errors lastError = Errors.NoError;  //this will track any problem with reading from the system

            //MEMory:TABLe:GAIN:MAGNitude 100.0,100,23.3,23.2,-5.1,-9.5
            StringBuilder cmdBuilder = new StringBuilder("MEMory:TABLe:GAIN:MAGNitude ");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Entering Cal Factors for the cal factor table " + cfTableName));
            cmdBuilder.Append(GetReferenceCalFactor(cfactor).ToString(CultureInfo.InvariantCulture));
            //add the cal factors - skip entries without a frequency point...
            for (int index = 0; index <= cfactor.Count - 1; index++)
            {
                // Entries with zero or negative frequency add no factor here, though a negative
                // one may already have supplied the reference.
                if (cfactor[index].Frequency > 0)
                    cmdBuilder.Append("," + cfactor[index].CalFactor.ToString(CultureInfo.InvariantCulture));
            }

            lastError = common.WriteDevice(cmdBuilder.ToString());

            if (lastError != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to enter cal factors in memory."));
                throw new Exception("Unable to enter the cal factors for the Power Meter calibration Table name of [" + cfTableName + "].");
            }
        }

        /// <summary>
        /// This method gets the reference calulation factor from the calfactor list.  It is usuall
        /// the 50 mhz frequency cal factor.  If it is not found then the default of 100 is used.
        /// </summary>
        /// <param name="cfactor"></param>
        /// <returns></returns>
        internal double GetReferenceCalFactor(List<CalFactorDataItem> cfactor)
        {
            // The frequency is compared as the plain number 50. Units are not considered.
            int referenceFrequency = 50;  //use 50mhz as a default frequency
            double calFactor = 100;  //this is the spec'd default for invalid tables

            //grab the first calfactor without a frequency or with the 50mhz frequency...
            for (int index = 0; index <= cfactor.Count - 1; index++)
            {
                // The first entry that has either a negative frequency or a frequency of 50 wins,
                // whichever comes first in the list. If neither is found, the result is 100.
                if (cfactor[index].Frequency < 0)
                {
                    calFactor = cfactor[index].CalFactor;
                    break;  //get out...
                }
                else
                if (cfactor[index].Frequency.Equals(referenceFrequency))
                {
                    calFactor = cfactor[index].CalFactor;
                    break;  //get out...
                }
            }
            return calFactor;
        }

        internal void EnterCalibrationFrequencies(String cfTableName, List<CalFactorDataItem> cfFreq)
        {
            Errors lastError = Errors.NoError;  //this will track any problem with reading from the system

            //MEMory:TABLe:FREQuency 200e6,400e6,800e6,1e9,2e9
            StringBuilder cmdBuilder = new StringBuilder("MEMory:TABLe:FREQuency ");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Entering Cal Factors Frequencies for the cal factor table " + cfTableName));

            //add the frequencies...the first one might be a "N/A" in some cases...
            int startIndex = 0;
            // cfFreq[0] throws on an empty list. StoreCFactorDataInPowerMeter checks Count > 0
            // before calling this.
            if (cfFreq[0].Frequency < 0)
                startIndex = 1;   //skip the first one and start with the second one.

            for (int index = startIndex; index <= cfFreq.Count - 1; index++)
            {
                //if this is the first entry into the builder, just add it.  Otherwise,
                //   the comma is needed...
                if (index == startIndex)
                {
                    // Each value is the number followed by its units text. For example, 200 and
                    // "MHz" give "200MHz".
                    cmdBuilder.Append(cfFreq[index].Frequency.ToString(CultureInfo.InvariantCulture) + cfFreq[index].FrequencyUnits);
                }
                else
                {
                    cmdBuilder.Append("," + cfFreq[index].Frequency.ToString(CultureInfo.InvariantCulture) + cfFreq[index].FrequencyUnits);
                }
            }

            lastError = common.WriteDevice(cmdBuilder.ToString());

            if (lastError != Errors.NoError)
            {
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to enter cal factors Frequencies in memory."));
                throw new Exception("Unable to enter the cal factor frequencies for the Power Meter calibration Table name of [" + cfTableName + "].");
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// This method will perform a Rename on a Cal Factor Table Name.
        /// </summary>
        /// <param name="currentName"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public override Errors RenameCalFactorTableName(String currentName, String newName)
        {
            Errors lastError = Errors.NoError;  //this will track any problem with reading from the system
            char quote = (char)34;

            //MEMory:TABLe:MOVE "Compact_Cal","No_Cal"
            StringBuilder cmdBuilder = new StringBuilder("MEMory:TABLe:MOVE ");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Renaming calFactor Table " + currentName + " to " + newName + "..."));
            cmdBuilder.Append(quote + currentName + quote);
            cmdBuilder.Append(",");
            cmdBuilder.Append(quote + newName + quote);

            lastError = common.WriteDevice(cmdBuilder.ToString());
            // As with activation, the error queue is checked after the write, and a -224 becomes
            // ComError.
            if (pwrMtrSystem.SystemErrorMessage.ToString().Contains("-224"))  //invalid parameter
                lastError = Errors.ComError;

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Rename the Cal Factor Table Name."));

            return lastError;
        }

        public override List<String> CatalogCalFactorTables()
        {
            Errors lastError = Errors.NoError;  //this will track any problem with reading from the system
            List<String> tableList = new List<string>();

            //MEMory:CATalog:TABLe?
            StringBuilder cmdBuilder = new StringBuilder("MEMory:CATalog:TABLe?");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Cataloging the Cal Factor Tables in Memory..."));

            //query the device for the number of Cal Factor Tables...

            lastError = common.ReadDevice(cmdBuilder.ToString(), ref tableList);

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Catalog the available Cal Factor Tables."));


            return tableList;
        }

        //stores the sensor cal factor data in the system
        public override void StoreCFactorDataInPowerMeter(PwrMtrChannel channel, String cfTableName,
            List<CalFactorDataItem> calFactorData)
        {
            Errors lastError = Errors.NoError; //to track status of IO calls...

            // E-Series sensors skip table loading entirely.
            if (!mSensorSetupRef.IsSensorESeries(channel))  //if it's an ESeries, we don't do these things!
            {
                if (calFactorData != null)
                {
                    if (calFactorData.Count > 0)
                    {   //we've got cal factors to store only if its an available list within the class variable...

                        lastError = ActivateSensorCalTable(cfTableName);
                        // Any error aborts the table load.
                        switch (lastError)
                        {
                            case Errors.NoError:
                                //do nothing...its fine..
                                break;
                            case Errors.ComError: //the cal table must not exist yet...
                            default:
                                throw new Exception("Unable to Activate the Power Meter Sensor calibration Table name of [" + cfTableName + "].  Sensor calibration data will not be available in Power Meter's Memory!");
                        } //switch

                        // The order is required: select the table, write the frequencies, write
                        // the gains, then name the table on the sensor and enable it. The
                        // MEMory:TABLe writes act on the selected table.
                        EnterCalibrationFrequencies(cfTableName, calFactorData);  //move frequencies to memory...

                        EnterCalibrationFactors(cfTableName, calFactorData);  //move cal factors to memory...

                        mSensorSetupRef.SetCalibrationTableName(channel, PwrMtrCalTableSet.Edit, cfTableName);  //tell the sensor which table is active

                        mSensorSetupRef.SetCalibrationTableState(channel, PwrMtrCalTableSet.Edit, OnOff.On);  //turn on the sensor's cal factor table
                    }
                    else
                    {
                        common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("No Power Sensor Cal Factors found on File System for Sensor on Channel " + unique.convertChannelNumberToLetter(unique.ConvertChannelEnum(channel))));
                    }
                }
                else
                {
                    common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("The Power Sensor Cal Factor object is NULL."));
                }

            }
            else
            {
                common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("E-Series Sensor does not require this process."));
            }
        }

        /// <summary>
        /// Sends MEMory:CLEar:NAME with the quoted table name. Failure is only logged.
        /// </summary>
        public override void ClearTableCalFactors(String cfTablename)
        {
            Errors lastError = Errors.NoError;  //this will track any problem with reading from the system
            char quote = (char)34;

            //MEMory:CLEar:NAME "My_Cal"
            StringBuilder cmdBuilder = new StringBuilder("MEMory:CLEar:NAME ");

            common.LogDebugInfo(LogVerbosityEnum.Max, common.createLogMessage("Clearing the cal factors for table " + cfTablename + "..."));
            cmdBuilder.Append(quote + cfTablename + quote);

            lastError = common.WriteDevice(cmdBuilder.ToString());

            if (lastError != Errors.NoError)
                common.LogDebugInfo(LogVerbosityEnum.Min, common.createLogMessage("An error occurred while attempting to Catalog the available Cal Factor Tables."));
        }

        #endregion
    }
}
