using System;
using Agilent.Etms.Drivers.Interfaces;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// The power meter driver: builds the unique library and the nine parts over one IDirectIO.
    /// </summary>
    public class PowerMeter : StandAloneVisaInstrumentBase, IPowerMeter
    {
        internal PwrMtrUniqueLibrary_xx         pwrMtrUniqueLibrary;
        internal PwrMtrSystem_xx                pwrMtrSystem;
        internal PwrMtrStatus_xx                pwrMtrStatus;
        internal PwrMtrSensorSetup_xx           pwrMtrSensorSetup;
        internal PwrMtrMeasurementSetup_xx      pwrMtrMeasurementSetup;
        internal PwrMtrTriggering_xx            pwrMtrTriggering;
        internal PwrMtrSimpleCommandSet_xx      pwrMtrSimpleCommandSet;
        internal PwrMtrMeasurementAcquisition_xx pwrMtrMeasurementAcquisition;
        internal PwrMtrCalFactorSetup_xx        pwrMtrCalFactorSetup;

        /// <summary>
        /// The device timeout.
        /// </summary>
        public double DeviceTimeOutmSec
        {
            get
            {
                return DirectIO.TimeOutmSec;
            }
            set
            {
                if (null != DirectIO)
                    DirectIO.TimeOutmSec = value;
            }
        }

        /// <summary>
        /// Gets the cal-factor table functions.
        /// </summary>
        public PwrMtrCalFactorSetup CalFactorSetup { get { return pwrMtrCalFactorSetup; } }

        /// <summary>
        /// Gets the power reading functions.
        /// </summary>
        public PwrMtrMeasurementAcquisition MeasurementAcquisition { get { return pwrMtrMeasurementAcquisition; } }

        /// <summary>
        /// Gets the CONFigure functions.
        /// </summary>
        public PwrMtrMeasurementSetup MeasurementSetup { get { return pwrMtrMeasurementSetup; } }

        /// <summary>
        /// Gets the sensor setup functions.
        /// </summary>
        public PwrMtrSensorSetup SensorSetup { get { return pwrMtrSensorSetup; } }

        /// <summary>
        /// Gets the simple command set.
        /// </summary>
        public PwrMtrSimpleCommandSet SimpleCommandSet { get { return pwrMtrSimpleCommandSet; } }

        /// <summary>
        /// Gets the status functions.
        /// </summary>
        public PwrMtrStatus Status { get { return pwrMtrStatus; } }

        /// <summary>
        /// Gets the system functions.
        /// </summary>
        public PwrMtrSystem PwrMtrSystem { get { return pwrMtrSystem; } }

        /// <summary>
        /// Gets the triggering functions.
        /// </summary>
        public PwrMtrTriggering Triggering { get { return pwrMtrTriggering; } }

        /// <summary>
        /// Gets the Direct IO Commands.
        /// </summary>
        public IDirectIO DirectIOCommands { get { return (DirectIO); } }

        /// <summary>
        /// Gets or sets a value indicating whether the driver logs its debug lines.
        /// </summary>
        public bool DisplayDriverDebugInfo
        {
            get
            {
                return mCommonLib.DriverDebug;
            }
            set
            {
                mCommonLib.DriverDebug = value;
            }
        }

        /// <summary>
        /// Builds the driver over the caller's I/O session. The unique library comes first, because
        /// every part receives it; measurement acquisition and cal-factor setup come last, because
        /// they receive other parts.
        /// </summary>
        public PowerMeter(IDirectIO IDirectIORef)
            : base(IDirectIORef)
        {
            pwrMtrUniqueLibrary = new PwrMtrUniqueLibrary_xx();
            pwrMtrUniqueLibrary.Initialize(DirectIO, mCommonLib, mBinaryLib, mDriverConnect);

            pwrMtrSystem = new PwrMtrSystem_xx();
            pwrMtrSystem.Initialize(pwrMtrUniqueLibrary, DirectIO, mCommonLib);

            pwrMtrStatus = new PwrMtrStatus_xx();
            pwrMtrStatus.Initialize(pwrMtrUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            pwrMtrSensorSetup = new PwrMtrSensorSetup_xx();
            pwrMtrSensorSetup.Initialize(pwrMtrUniqueLibrary, DirectIO, mCommonLib, mBinaryLib);

            pwrMtrMeasurementSetup = new PwrMtrMeasurementSetup_xx();
            pwrMtrMeasurementSetup.Initialize(pwrMtrUniqueLibrary, DirectIO, mCommonLib);

            pwrMtrTriggering = new PwrMtrTriggering_xx();
            pwrMtrTriggering.Initialize(pwrMtrUniqueLibrary, DirectIO, mCommonLib);

            pwrMtrSimpleCommandSet = new PwrMtrSimpleCommandSet_xx();
            pwrMtrSimpleCommandSet.Initialize(pwrMtrUniqueLibrary, DirectIO, mCommonLib);

            pwrMtrMeasurementAcquisition = new PwrMtrMeasurementAcquisition_xx();
            pwrMtrMeasurementAcquisition.Initialize(pwrMtrUniqueLibrary, pwrMtrMeasurementSetup, pwrMtrTriggering, DirectIO, mCommonLib);

            pwrMtrCalFactorSetup = new PwrMtrCalFactorSetup_xx();
            pwrMtrCalFactorSetup.Initialize(pwrMtrUniqueLibrary, pwrMtrSensorSetup, pwrMtrSystem, DirectIO, mCommonLib);
        }
    }
}
