using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.Etms.Drivers.Interfaces;
using System.Text;
using System.IO;

namespace Agilent.Etms.Drivers
{
	// Creates the power meter driver instance and loads the power sensor cal factor data
	public class PowerSensorMeasurement : IPowerMeasurement
	{

		/// <summary>
		/// Only the five-argument constructor loads calibration data and stores it in the meter;
		/// the single-argument one leaves CalFactors empty.
		/// </summary>
		private IPowerMeter pwrMtr;

		private List<CalFactorDataItem> mCalFactors = new List<CalFactorDataItem>();

		public List<CalFactorDataItem> CalFactors
		{
			get { return mCalFactors;}
			set { mCalFactors = value;}
		}

		private string stationRootPath = "";
		private string model = "";
		private string serial = "";


		// Power Meter is initiated with the direct IO session and channel, then loaded with the sensor's cal factors
		public PowerSensorMeasurement(IDirectIO mDirectIO, PwrMtrChannel channel, string stationRoot, string modelNumber, string serialNumber)
		{
			stationRootPath = stationRoot;
			model = modelNumber;
			serial = serialNumber;

			// pwrMtr is always null here, so a new PowerMeter is always created.
			if(pwrMtr == null)
			{
				pwrMtr = new PowerMeter(mDirectIO);
			}

			// Create a instance of the adapter for Cal Factor Data
			GOSCalFactorDataAdapter adapter = new GOSCalFactorDataAdapter();
			// Read the Cal Factor Data for the Power Sensor from the station root path
			adapter.getCalFactorData(stationRootPath, model, serial, this);

			// Use the list of Cal Factor Data stored in CalFactors to over write the any Cal Factor Data in the power meter EEPROM
			pwrMtr.CalFactorSetup.StoreCFactorDataInPowerMeter(channel, "CUSTOM_0", CalFactors);

		}

		// Overload Constructor to enable set up of Power Meter with no reference to file system.
		public PowerSensorMeasurement(IDirectIO mDirectIO)
		{
			pwrMtr = new PowerMeter(mDirectIO);
		}

		/// <summary>
		/// Returns Instance of the Power Meter Driver
		/// </summary>
		public IPowerMeter PowerMeter
		{
			get { return pwrMtr; }
		}
	}

	public class GOSCalFactorDataAdapter
	{

		public virtual void getCalFactorData(string stationDbRootPath, string PowerSensorModelNumber, string PowerSensorSerialNumber, IPowerMeasurement ps)
		{


			// The root path is joined with no separator, so it must end in a backslash, e.g.
			// "D:\\Station\\" + "N8481A" gives "D:\\Station\\N8481A\\CAL_DATA\\<serial>".
			StringBuilder calFileNameBuilder = new StringBuilder(stationDbRootPath);
			calFileNameBuilder.Append(PowerSensorModelNumber);
			calFileNameBuilder.Append("\\CAL_DATA\\");
			calFileNameBuilder.Append(PowerSensorSerialNumber);

			// Check for the cal factor file
			if(File.Exists(calFileNameBuilder.ToString()))
			{
				// A missing file leaves the list unchanged, so the meter table is written from
				// whatever CalFactors already holds.
				String[] lines = File.ReadAllLines(calFileNameBuilder.ToString());
				bool isData = false;
				String freqMeasUnit = null;
				// Rows are only read after the first line starting with "%"; that header line
				// itself is never parsed as a pair.
				foreach(String line in lines)
				{
					if(isData) // Lines with Cal Factor Data
					{
						// Add Each Cal Factor pair from the file to the Cal Factor Data list
						CalFactorDataItem item = new CalFactorDataItem();
						// Each data row must hold at least two ';' fields parsed with the current
						// culture; a blank or malformed row throws.
						item.Frequency = Convert.ToDouble(line.Split(';')[0]);
						item.CalFactor = Convert.ToDouble(line.Split(';')[1]);
						ps.CalFactors.Add(item);

						// Add the Frequency Units to the list all the pairs.
						if(freqMeasUnit.Length > 0 || !item.FrequencyUnits.Equals(freqMeasUnit))
						{
							item.FrequencyUnits = freqMeasUnit;
						}
					}

					if(line.StartsWith("%"))
					{
						isData = true; // Lines with any one of the Cal Factor Pairs
						// frequency units line ie. 9MHz
						freqMeasUnit = line.Split(';').GetValue(4).ToString();
					}
				}
			}
		}


		/// <summary>
		/// Returns -999 when the text is not a number or no entry matches; the match is exact, with
		/// no interpolation between frequencies.
		/// </summary>
		public double getCalFactor(IPowerMeasurement ps, string frequency)
		{
			double calFactor = -999;
			double freq;
			if(!double.TryParse(frequency, out freq))
			{
				return calFactor;
			}
			for(int i = 0; i < ps.CalFactors.Count; i++)
			{
				if(ps.CalFactors[i].Frequency.Equals(freq))
				{
					calFactor = ps.CalFactors[i].CalFactor;
					break;
				}
			}

			return calFactor;
		}
	}


}
