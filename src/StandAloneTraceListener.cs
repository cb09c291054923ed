/*
 * Trace listener that prints to the console only the LogInfo entries requested by the object it
 * was built with, or, when that object is a CommonLibrary_xx, by its DIO.
 */
using System;
using System.Diagnostics;

using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;


namespace Agilent.Etms.Drivers
{
    public class StandAloneTraceListener : TraceListener
    {
        object mInstance;
        #region Constructor
        public StandAloneTraceListener(object instance)
        {
            this.mInstance = instance;
        }
        #endregion


        public override void Write(object o)
        {
            if (o is LogInfo)
            {
                LogInfo info = (LogInfo)o;
                if (info.Requestor == mInstance ||
                   ((mInstance is CommonLibrary_xx) && (((CommonLibrary_xx)mInstance).DIO == info.Requestor)))
                    Console.WriteLine("{0} {1}", info.Verbosity, info.Text);


            }
        }

        /// <summary>
        /// Plain string messages are ignored, so only LogInfo objects produce output.
        /// </summary>
        public override void WriteLine(string message)
        {
        }

        public override void Write(string s)
        {
        }
    }
}
