using Agilent.Etms.Drivers.Interfaces;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Triggering functions of the DMM.
    /// </summary>
    /// <CodeQuality>PI</CodeQuality>
    public class DMMTriggering_xx : DMMTriggering
    {
        /// <summary>
        /// Thin wrapper that passes every triggering property straight to the unique library. It
        /// holds no state of its own beyond the references set in Initialize.
        /// </summary>
        internal CommonLibrary_xx common;
        DMMUniqueLibrary_xx unique;
        internal IDirectIO DIO;
        internal int totalBits = 15;

        /// <summary>
        /// Initializes the triggering with its libraries and IO.
        /// </summary>
        /// <param name="uniqueLibraryReference">The unique library of the DMM.</param>
        /// <param name="IO">The direct IO.</param>
        /// <param name="commonLib">The common library.</param>
        public void Initialize(DMMUniqueLibrary_xx uniqueLibraryReference, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            DIO = IO;
            common = commonLib;
            unique = uniqueLibraryReference;
        }

        /// <summary>
        /// The State of the AutoDelay Mode (On/Off)
        /// </summary>
        /// <value></value>
        public override OnOff AutoDelay
        {
            get
            {
                return unique.GetAutoDelayMode();
            }
            set
            {
                unique.SetAutoDelayMode(value);
            }
        }

        /// <summary>
        /// Initiates a wait for a trigger.
        /// </summary>
        /// <value></value>
        public override void Initiate()
        {
            unique.InitiateTriggerEvent();
        }

        /// <summary>
        /// Gets or Sets the current Delay (timeout) in seconds.
        /// </summary>
        /// <value></value>
        public override double DelaySec
        {
            get
            {
                return unique.GetDelaySec();
            }
            set
            {
                unique.SetDelaySec(value);
            }
        }

        /// <summary>
        /// Gets or Sets the DMM Trigger Source.
        /// </summary>
        /// <value></value>
        public override DMMTriggerSource Source
        {
            get
            {
                return unique.GetTriggerSource();
            }
            set
            {
                unique.SetTriggerSource(value);
            }
        }

        /// <summary>
        /// Gets or Sets The current sample count.
        /// </summary>
        /// <value></value>
        public override int SampleCount
        {
            get
            {
                return unique.GetSampleCount();
            }
            set
            {
                unique.SetSampleCount(value);
            }
        }

    }
}
