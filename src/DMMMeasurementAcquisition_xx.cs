using System;
using Agilent.Etms.Drivers.Interfaces;
using System.Globalization;


namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Forwards measurement reads and fetches to the unique library; Initialize must run first or
    /// every call throws on a null reference.
    /// </summary>
    public class DMMMeasurementAcquisition_xx : DMMMeasurementAcquisition
    {

        internal int totalBits = 15;
        private CommonLibrary_xx common;
        private DMMUniqueLibrary_xx unique;
        internal IDirectIO DIO;

        public void Initialize(DMMUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            this.DIO = IO;
            this.common = commonLib;
            this.unique = uniqueLibraryRef;
        }

        /// <summary>
        /// Takes a new reading through the unique library; the Fetch methods below return the
        /// reading already in the buffer instead.
        /// </summary>
        public override void ReadMeasuredValue(ref string result)
        {
            result = unique.GetMeasuredValue().ToString();
        }


        public override void ReadMeasuredValue(ref string[] resultArray)
        {
            unique.GetMeasuredValue(ref resultArray);
        }

        public override void ReadMeasuredValue(ref double result)
        {
            result = unique.GetMeasuredValue();

        }
        public override void ReadMeasuredValue(ref double[] resultArray)
        {
            unique.GetMeasuredValue(ref resultArray);
        }

        public override void FetchMeasuredValue(ref double result)
        {
            // Read the just taken reading that's still in the buffer.
            // For some acquisition such as CONTinuity, it is possible to execute the query while still pinging.
            // If the reading cannot be converted, return an unreasonable value that will fail limit testing.
            try
            {
                result = Convert.ToDouble(unique.FetchInternalMeasurement(), CultureInfo.InvariantCulture);
            }
            catch
            {
                // -99 is the agreed out-of-range value so a failed fetch fails limit checks
                // instead of passing silently or aborting the test.
                result = -99;
            }
        }

        public override void FetchMeasuredValue(ref double[] resultArray)
        {
            unique.FetchInternalMeasurement(ref resultArray);
        }

        /// <summary>
        /// Unlike the double overload, this returns the raw text unchecked, so a bad reading passes
        /// through as is.
        /// </summary>
        public override void FetchMeasuredValue(ref string result)
        {
            result = unique.FetchInternalMeasurement();
        }

        public override void FetchMeasuredValue(ref string[] resultArray)
        {
            unique.FetchInternalMeasurement(ref resultArray);
        }

    }
}
