/*
 * Builds a multimeter driver by asking the instrument for its identity and wiring up
 * model-specific function groups. The constructor reads the model from the *IDN? reply and takes
 * one of three branches: 34401A, 34410A, or any other reply (including "unknown"). Each branch
 * first creates and initializes one unique library, then passes it, the DirectIO and mCommonLib to
 * every function group it creates. The AC, DC and resistance groups are built last from their
 * current/voltage or two/four-wire parts. Members whose objects the chosen branch does not create
 * stay null, so their properties return null.
 */
using System;
using Agilent.Etms.Drivers.Interfaces;

namespace Agilent.Etms.Drivers
{
    /// <CodeQuality>EMI</CodeQuality>
    public class DMM : StandAloneVisaInstrumentBase, IDMM, IDMM34410A, IDMM34401A
    {
        // Local variables
        internal DMMUniqueLibrary_xx            dmmUniqueLibrary;
        /// <summary>
        /// Set only in the 34410A branch; in that branch dmmUniqueLibrary stays null and this
        /// library is passed wherever the other branches pass dmmUniqueLibrary.
        /// </summary>
        internal DMMUniqueLibrary_34410A        dmmUniqueLibrary34410A;
        /// <summary>
        /// Created in every branch, so MeasurementAcquisition is never null after construction.
        /// </summary>
        internal DMMMeasurementAcquisition_xx   dmmMeasurementAcquistion;        
        /// <summary>
        /// Created in the 34401A and default branches only; for a 34410A, Triggering returns null
        /// and Triggering34410A must be used instead.
        /// </summary>
        internal DMMTriggering_xx               dmmTriggering;
        /// <summary>
        /// Created only in the 34410A branch.
        /// </summary>
        internal DMMTriggering34410A_xx         dmmTriggering34410A;
        /// <summary>
        /// Created only in the default branch, so DmmSystem is null for both a 34401A and a 34410A.
        /// </summary>
        internal DMMSystem_xx                   dmmSystem;
        /// <summary>
        /// Created only in the 34401A branch.
        /// </summary>
        internal DMMSystem34401A_xx             dmmSystem34401A;
        /// <summary>
        /// Created only in the 34410A branch.
        /// </summary>
        internal DMMSystem34410A_xx             dmmSystem34410A;
        /// <summary>
        /// Combines dmmAcCurrent and dmmAcVoltage, which must be initialized before it in each
        /// branch.
        /// </summary>
        internal DMMAc_xx                       dmmAc;
        internal DMMAcCurrent_xx                dmmAcCurrent;
        internal DMMAcVoltage_xx                dmmAcVoltage;        
        /// <summary>
        /// Combines dmmDcCurrent and dmmDcVoltage, which are initialized just before it in each
        /// branch.
        /// </summary>
        internal DMMDc_xx                       dmmDc;
        internal DMMDcCurrent_xx                dmmDcCurrent;
        internal DMMDcVoltage_xx                dmmDcVoltage;
        /// <summary>
        /// Combines dmmTwoWireResistance and dmmFourWireResistance, which are initialized just
        /// before it in each branch.
        /// </summary>
        internal DMMResistance_xx               dmmResistance;
        internal DMMTwoWireResistance_xx        dmmTwoWireResistance;
        internal DMMFourWireResistance_xx       dmmFourWireResistance;
        internal DMMStatus_xx                   dmmStatus;

        /// <summary>
        /// The device timeout
        /// </summary>
        /// <value></value>
        public double DeviceTimeOutmSec
        {
            get
            {
                return DirectIO.TimeOutmSec;
            }
            set
            {
                // When no DirectIO is attached, the new timeout is ignored rather than stored.
                if (null != DirectIO)
                    DirectIO.TimeOutmSec = value;
            }
        }

        /// <summary>
        /// Gets the Triggering for the DMM.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMTriggering Triggering { get { return dmmTriggering; } }

        /// <summary>
        /// Gets the Triggering for the DMM.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMTriggering34410A Triggering34410A { get { return dmmTriggering34410A; } }

        /// <summary>
        /// Gets the DMM Generic System functions.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMSystem DmmSystem { get { return dmmSystem; } }


        /// <summary>
        /// Gets the 34401A specific System functions
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMSystem34401A System34401A { get { return dmmSystem34401A; } }


        /// <summary>
        /// Gets the 34410A specific System functions
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMSystem34410A System34410A { get { return dmmSystem34410A; } }

        /// <summary>
        /// Gets the DMM Measurement functions.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMMeasurementAcquisition MeasurementAcquisition { get { return dmmMeasurementAcquistion; } }

        /// <summary>
        /// Gets the DMM AC functions.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMAc AC { get { return dmmAc; } }

        /// <summary>
        /// Gets the DMM DC functions.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMDc DC { get { return dmmDc; } }

        /// <summary>
        /// Gets the DMM resistance functions.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMResistance Resistance { get { return dmmResistance; } }

        /// <summary>
        /// Gets the DMM status functions.
        /// </summary>
        /// <value></value>
        /// <CodeQuality>PI</CodeQuality>
        public DMMStatus Status { get { return dmmStatus; } }

        /// <summary>
        /// Gets the Direct IO Commands
        /// </summary>
        /// <value></value>
        public IDirectIO DirectIOCommands { get { return (DirectIO); } } 

        /// <summary>
        /// Gets or sets a value indicating whether [display driver debug info].
        /// </summary>
        /// <value><c>true</c> if [display driver debug info]; otherwise, <c>false</c>.</value>
        /// <CodeQuality>PI</CodeQuality>
        public bool DisplayDriverDebugInfo
        {
            get
            {
                // The flag is held on mCommonLib, the same instance that the constructor hands to
                // every function group.
                return mCommonLib.DriverDebug;
            }
            set
            {
                mCommonLib.DriverDebug = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Agilent.Etms.Drivers.DMM"/> class.
        /// </summary>
        /// <param name="IDirectIORef">The I direct IO ref.</param>
        /// <CodeQuality>PI</CodeQuality>
        public DMM(IDirectIO IDirectIORef)
            : base(IDirectIORef)
        {         
            // The model is read through the DirectIO supplied to the base constructor, before any
            // function group exists, because the branch chosen here decides which groups are
            // created.
            string modelnumber = GetModelNumber(DirectIO);
            // Upper-casing makes the match case-insensitive; for example, a reply field "34410a"
            // selects the 34410A branch. Surrounding spaces are not trimmed, so " 34410A" falls
            // through to the default branch.
            switch (modelnumber.ToUpper())
            {
                case "34401A":
                    dmmUniqueLibrary = new DMMUniqueLibrary_xx();
            
                    // The unique library is initialized first because every group created after it
                    // takes it as an argument.
                    dmmUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib);
                
                    dmmMeasurementAcquistion = new DMMMeasurementAcquisition_xx();
                
                    dmmMeasurementAcquistion.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);

                    // The 34401A gets its own system object; DmmSystem and System34410A stay null
                    // in this branch.
                    dmmSystem34401A = new DMMSystem34401A_xx();
                
                    dmmSystem34401A.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);
                    
                    dmmStatus = new DMMStatus_xx();
                    
                    dmmStatus.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);
                    
                    dmmTriggering = new DMMTriggering_xx();
                    
                    dmmTriggering.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);
                    
                    dmmAcCurrent = new DMMAcCurrent_xx();

                    dmmAcCurrent.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);
                    
                    dmmAcVoltage = new DMMAcVoltage_xx();

                    dmmAcVoltage.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);
                    
                    dmmAc = new DMMAc_xx();
                    
                    // dmmAc only receives the two AC groups that were created and initialized in
                    // the steps above, so it must come after them.
                    dmmAc.Initialize(dmmAcCurrent, dmmAcVoltage);
                    
                    dmmDcCurrent = new DMMDcCurrent_xx();

                    // The DC current and DC voltage groups and the two-wire resistance group also
                    // receive this DMM instance. The four-wire resistance group does not.
                    dmmDcCurrent.Initialize(this, dmmUniqueLibrary, DirectIO, mCommonLib);
                    
                    dmmDcVoltage = new DMMDcVoltage_xx();
                    
                    dmmDcVoltage.Initialize(this, dmmUniqueLibrary, DirectIO, mCommonLib);
                    
                    dmmDc = new DMMDc_xx();
                    
                    dmmDc.Initialize(dmmDcCurrent, dmmDcVoltage);
                    
                    dmmTwoWireResistance = new DMMTwoWireResistance_xx();
                    
                    dmmTwoWireResistance.Initialize(this, dmmUniqueLibrary, DirectIO, mCommonLib);
                    
                    dmmFourWireResistance = new DMMFourWireResistance_xx();
                    
                    dmmFourWireResistance.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);
                    
                    dmmResistance = new DMMResistance_xx();
                    
                    // The resistance aggregate is initialized last so that both of its parts
                    // already hold their libraries and IO.
                    dmmResistance.Initialize(dmmTwoWireResistance, dmmFourWireResistance);
                break;

                // This branch uses the 34410A unique library for every group and creates the
                // 34410A-specific system and triggering objects.
                case "34410A":
                    dmmUniqueLibrary34410A = new DMMUniqueLibrary_34410A();

                    dmmUniqueLibrary34410A.Initialize(DirectIO, mCommonLib, mBinaryLib);

                    dmmMeasurementAcquistion = new DMMMeasurementAcquisition_xx();

                    dmmMeasurementAcquistion.Initialize(dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    //New code to support 34410A
                    dmmSystem34410A = new DMMSystem34410A_xx();
                    dmmSystem34410A.Initialize(dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    dmmStatus = new DMMStatus_xx();

                    dmmStatus.Initialize(dmmUniqueLibrary34410A, DirectIO, mCommonLib, mBinaryLib);

                    // Triggering34410A replaces the generic triggering object here, so Triggering
                    // returns null for this model.
                    dmmTriggering34410A = new DMMTriggering34410A_xx();
                    dmmTriggering34410A.Initialize(dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    dmmAcCurrent = new DMMAcCurrent_xx();
                    dmmAcCurrent.Initialize(dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    dmmAcVoltage = new DMMAcVoltage_xx();
                    dmmAcVoltage.Initialize(dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    dmmAc = new DMMAc_xx();
                    dmmAc.Initialize(dmmAcCurrent, dmmAcVoltage);

                    dmmDcCurrent = new DMMDcCurrent_xx();
                    dmmDcCurrent.Initialize(this, dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    dmmDcVoltage = new DMMDcVoltage_xx();
                    dmmDcVoltage.Initialize(this, dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    dmmDc = new DMMDc_xx();
                    dmmDc.Initialize(dmmDcCurrent, dmmDcVoltage);

                    dmmTwoWireResistance = new DMMTwoWireResistance_xx();
                    dmmTwoWireResistance.Initialize(this, dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    dmmFourWireResistance = new DMMFourWireResistance_xx();
                    dmmFourWireResistance.Initialize(dmmUniqueLibrary34410A, DirectIO, mCommonLib);

                    dmmResistance = new DMMResistance_xx();
                    dmmResistance.Initialize(dmmTwoWireResistance, dmmFourWireResistance);
                    break;


                // Covers any other model string, including "unknown" from GetModelNumber. It is
                // wired like the 34401A branch, but it uses the generic DMMSystem_xx.
                default:
                    dmmUniqueLibrary = new DMMUniqueLibrary_xx();
                    dmmUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib);

                    dmmMeasurementAcquistion = new DMMMeasurementAcquisition_xx();
                    dmmMeasurementAcquistion.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmSystem = new DMMSystem_xx();
                    dmmSystem.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmStatus = new DMMStatus_xx();
                    dmmStatus.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

                    dmmTriggering = new DMMTriggering_xx();
                    dmmTriggering.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmAcCurrent = new DMMAcCurrent_xx();
                    dmmAcCurrent.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmAcVoltage = new DMMAcVoltage_xx();
                    dmmAcVoltage.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmAc = new DMMAc_xx();
                    dmmAc.Initialize(dmmAcCurrent, dmmAcVoltage);

                    dmmDcCurrent = new DMMDcCurrent_xx();
                    dmmDcCurrent.Initialize(this, dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmDcVoltage = new DMMDcVoltage_xx();
                    dmmDcVoltage.Initialize(this, dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmDc = new DMMDc_xx();
                    dmmDc.Initialize(dmmDcCurrent, dmmDcVoltage);

                    dmmTwoWireResistance = new DMMTwoWireResistance_xx();
                    dmmTwoWireResistance.Initialize(this, dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmFourWireResistance = new DMMFourWireResistance_xx();
                    dmmFourWireResistance.Initialize(dmmUniqueLibrary, DirectIO, mCommonLib);

                    dmmResistance = new DMMResistance_xx();
                    dmmResistance.Initialize(dmmTwoWireResistance, dmmFourWireResistance);

                    break;
            }

          
        }

        /// <summary>
        /// Gets the model number.
        /// </summary>
        /// <param name="DirectIO">The direct IO.</param>
        /// <returns></returns>
        /// <CodeQuality>EMI</CodeQuality>
        private string GetModelNumber(IDirectIO DirectIO)
        {
            // Remains "unknown" whenever the query or the parse below throws, which sends the
            // constructor to its default branch.
            string returnStr = "unknown";
            char[] delim = { ',' };
            string id = "";
            try
            {
                // The *IDN? reply is a comma-separated list. For example, "X,34410A,123,1.0"
                // splits into four fields, and index 1 yields "34410A".
                DirectIO.ReadDevice("*IDN?", ref id);
                // An empty or comma-free reply splits into a single field, so index 1 throws and
                // the catch below leaves "unknown".
                returnStr = id.Split(delim)[1];
            }
            catch { }
            return returnStr;
        }
    }
}
