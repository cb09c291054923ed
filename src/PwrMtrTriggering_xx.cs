using System;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;
using Agilent.Apa.MfgTools.MfgUtils;

namespace Agilent.Etms.Drivers
{
    /// <summary>
    /// Triggering driver. Commands carry the channel suffix produced by the unique library.
    /// Initialize must run first.
    /// </summary>
    public class PwrMtrTriggering_xx : PwrMtrTriggering
    {
        #region Class Level Variables and Enumerations

        private CommonLibrary_xx common;
        private PwrMtrUniqueLibrary_xx unique;
        /// <summary>
        /// Not read by any member of this class.
        /// </summary>
        internal int totalBits = 15;
        internal IDirectIO DIO;

        #endregion

        #region Methods


        // Function to create and initialize all class level references needed by this class.
        public void Initialize(PwrMtrUniqueLibrary_xx uniqueLibraryRef, IDirectIO IO, CommonLibrary_xx commonLib)
        {
            DIO = IO;
            common = commonLib;						// Set the refernce to the common library functions.
            unique = uniqueLibraryRef;			// Set the refernce to the unique library functions.

        }


        /// <summary>
        /// Terminate the trigger subsystem wait state. This goes to the idle state
        /// and resets the Wait-for-Trigger bit for the specified channel.
        ///   Abort
        /// </summary>
        ///  <param name="channel"> Which channel to abort trigger. </param>
        public override PwrMtrChannel AbortWaitForTrigger
        {
            set
            {
                Errors dllError = 0;
                StringBuilder command = new StringBuilder("ABORt");

                common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Sending the Abort command..."));


                // The channel suffix follows ABORt directly, as in "ABORt" plus the channel text.
                command.Append(unique.ConvertChannelEnum(value));
                dllError = common.WriteDevice(command.ToString());

                if (dllError != 0)		// A non zero result indicates an error has occurred. 
                {
                    common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to send the Abort command."));
                }
            }

        }

        /// <summary>
        /// Puts the instrument in or out of continuous trigger state.
        /// </summary>
        /// <param name="state"> OFF = measurements are internally triggered in a single shot
        ///						 ON = measurement triggering is controlled independently and each sensor is continuously triggered.	</param>

        public override void InitiateContinousState(PwrMtrChannel channel, OnOff state)
        {
            unique.InitiateContinousTriggerState(channel, state);
        }

        /// <summary>
        /// This command forces a trigger. When in software trigger mode (:TRIG:SOUR
        /// BUS) and the trigger systen is on, the "WAIT FOR TRIGGER" bit for each "ready" channel group is set to 0.
        /// After all specified channels have been triggered, the instrument returns to the idle state and
        /// operation continues as specified by the trigger-initiation-continuous command
        /// (:INIT1:CONT and :INIT2:CONT).In all other software triggering modes,
        /// *TRG is ignored, but not accepted as an error. This command can be sent to a single channel within a
        /// channel group.If it is the only channel specified, only that channel is triggered; otherwise, all channels
        /// in the group are triggered. This command is a part of the Instrument Common Command
        /// Set and is equivalent to TRIGger:SENSe<sensor list>. 
        /// </summary>

        public override void SetAllChannelsTrigger()
        {
            Errors dllError = 0;
            StringBuilder command = new StringBuilder("*TRG");

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Sending the All Channels Trigger command..."));

            // *TRG takes no channel, so it reaches every channel group the instrument holds ready.
            dllError = common.WriteDevice(command.ToString());

            if (dllError != 0) 		// A non zero result indicates an error has occurred. 
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to send the All Channels Trigger command."));
            }
        }



        /// <summary>
        /// Turns on/off a delay on the specifed power meter channel that should take place after the trigger signal
        /// and before the measurement is taken. To use this feature in the continuous trigger state, 
        /// the trigger delay must be turned off. 
        /// </summary>
        /// <param name="state"> OFF
        ///						 ON</param>
        /// <param name="channel"> 1,2,3, or 4 depending on the instrument mode.</param>

        public override void SetTriggerDelayState(PwrMtrChannel channel, OnOff state)
        {
            unique.SetTriggerDelayState(channel, state);
        }

        /// <summary>
        /// This initiates the trigger system for the specified channel. This command causes the "wait-for-trigger" 
        /// state for the channel to be cleared. 
        /// </summary>
        /// <param name="channel"> Power meter channel. 1,2,3,4 depending on instrument model.</param>

        public override void SetTriggerImmediate(PwrMtrChannel channel)
        {

            Errors dllError = 0;
            StringBuilder command = new StringBuilder("TRIGger");

            common.LogDebugInfo(LogVerbosityEnum.High, common.createLogMessage("Sending the Trigger Immediate command..."));

            // Builds "TRIGger<channel>:IMMediate". The channel text must sit between the header
            // and the node.
            command.Append(unique.ConvertChannelEnum(channel));

            command.Append(":IMMediate");
            dllError = common.WriteDevice(command.ToString());

            if (dllError != 0) 		// A non zero result indicates an error has occurred. 
            {
                common.LogDebugInfo(LogVerbosityEnum.Error3, common.createLogMessage("An error occurred while attempting to send the Trigger Immediate command."));
            }
        }



        /// <summary>
        /// Set the source passed into the trigger subsystem. 
        /// </summary>
        /// <param name="channel"> Power meter channel. 1,2,3,4 depending on instrument model.</param>
        /// <param name="trigger"> Type of trigger source to set.</param>
        public override void SetTriggerSource(PwrMtrChannel channel, PwrMtrTriggerSource trigger)
        {
            unique.SetTriggerSource(channel, trigger);
        }


        #endregion
    }



}
