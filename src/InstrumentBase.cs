/*
 * Gives a VISA instrument driver its common IEEE 488.2 and SCPI operations on top of the IDirectIO
 * link passed to the base class. Every string command goes out through WriteDevice, ReadDevice or
 * QueryDevice, which hand the text straight to DirectIO. The identity, option, reset, error and
 * operation-complete helpers are all built on those three methods. The *IDN? and *OPT? replies are
 * fetched once and cached for the life of the object, while the model, serial and firmware
 * properties re-split the cached identity string on every read. OperationComplete(int) shortens
 * the shared DirectIO timeout for its polling and puts it back before returning.
 */
using System;
using System.Collections.Generic;

using Agilent.Apa.MfgTools.MfgUtils;
using Agilent.Etms.Drivers.Interfaces;
using System.ComponentModel;
using System.Globalization;


namespace Agilent.Etms.Drivers
{
    public class InstrumentBase : StandAloneVisaInstrumentBase, Agilent.Etms.MeasurementDrivers.Interfaces.IInstrument
    {
        #region Constructor
        /// <summary>
        /// This is the InstrumentBase class constructor. It takes a reference to an IDirectIO
        /// interface, which is responsible for communicating or 'talking' with the instrument.
        /// </summary>
        public InstrumentBase(IDirectIO directIO)
            : base(directIO)
        {
        }
        #endregion

        #region Declarations
        string mModelNumber;
        string mSerialNumber;
        string mFWRev;
        /// <summary>
        /// Holds the raw *IDN? reply once IdnString has queried it; null means it has not been
        /// asked yet.
        /// </summary>
        string mIdnString;
        List<string> mOptions;
        #endregion

        #region Properties

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected string IdnString
        {
            get
            {
                // Only the first read talks to the instrument; later reads return the cached
                // reply, so a changed reply on the device is not seen.
                if (this.mIdnString == null)
                    this.mIdnString = this.QueryDevice("*IDN?");
                return this.mIdnString;
            }
        }

        [BrowsableAttribute(false),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual string ModelNumber
        {
            get
            {
                // A reply such as "Maker,M1,S42,1.0" splits into four fields, giving M1 here, S42
                // for SerialNumber and 1.0 for FWRev.
                string[] s = IdnString.Split(',');
                // A reply with fewer than two fields throws IndexOutOfRangeException, which is
                // caught so the property yields "0" instead.
                try
                {
                    this.mModelNumber = s[1].Trim();
                }
                catch
                {
                    this.mModelNumber = "0";
                }
                return this.mModelNumber;
            }
        }


        [BrowsableAttribute(false),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual string SerialNumber
        {
            get
            {
                string[] s = IdnString.Split(',');
                // With fewer than three fields the index throws and the serial number falls back
                // to "0".
                try
                {
                    this.mSerialNumber = s[2].Trim();
                }
                catch
                {
                    this.mSerialNumber = "0";
                }
                return this.mSerialNumber;
            }
        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual List<string> Options
        {
            get
            {
                // The *OPT? reply is queried once and cached, and its comma-separated entries are
                // kept exactly as split, without trimming.
                if (mOptions == null)
                {
                    string buf = this.QueryDevice("*OPT?");
                    this.mOptions = new List<string>(buf.Split(','));
                }
                return this.mOptions;
            }
        }

        [BrowsableAttribute(false),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual string FWRev
        {
            get
            {
                string[] s = IdnString.Split(',');
                // With fewer than four fields the index throws and the firmware revision falls
                // back to "0".
                try
                {
                    this.mFWRev = s[3].Trim();
                }
                catch
                {
                    this.mFWRev = "0";
                }
                return this.mFWRev;
            }
        }

        #endregion

        #region properties that are internal only

        [BrowsableAttribute(false),
         DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual int TimeOut_ms
        {
            get
            {
                // Reads and writes the timeout of the shared DirectIO link, so a change here
                // affects every later read and write on this instrument.
                return Convert.ToInt32(this.DirectIO.TimeOutmSec);
            }
            set
            {
                this.DirectIO.TimeOutmSec = value;
            }
        }


        #endregion


        #region Methods

        public virtual void ClearStatus()
        {
            this.WriteDevice("*CLS");
        }

        /// <summary>
        /// Sends *RST, then writes *OPC? and reads its reply so the reset has finished before the
        /// method returns; the reply itself is not used.
        /// </summary>
        public virtual void Reset()
        {
            this.WriteDevice("*RST");
            this.WriteDevice("*OPC?");
            string s = this.ReadDevice();
        }

        public virtual string GetError()
        {
            string buf = "";

            buf = QueryDevice(":SYST:ERR?");
            return buf;
        }

        /// <summary>
        /// Returns the text after the first comma of the :SYST:ERR? reply, or an empty string when
        /// the reply has no comma.
        /// </summary>
        public virtual string GetErrorText()
        {
            string buf = "";
            string message = "";

            buf = GetError();
            try
            {
                message = buf.Split(',')[1];
            }
            catch
            {
            }
            return message;
        }

        /// <summary>
        /// Parses the number before the first comma; a reply that is not an integer gives 0, the
        /// same value as no error.
        /// </summary>
        public virtual int GetErrorNumber()
        {
            string buf = "";
            int response = 0;

            buf = GetError();
            try
            {
                response = Convert.ToInt32(buf.Split(',')[0]);
            }
            catch
            {
            }
            return response;
        }

        /// <summary>
        /// Queries :SYST:ERR? repeatedly until it reports code 0, removing one queued error per
        /// query, so replies of -113 and then 0 take two queries. A reply that cannot be parsed
        /// also counts as 0 and ends the loop.
        /// </summary>
        public virtual void ClearErrorQueue()
        {
            string buf;
            int code = 0;
            do
            {
                buf = GetError();
                try
                {
                    code = Convert.ToInt32(buf.Split(',')[0]);
                }
                catch
                {
                    code = 0;
                }
            }
            while (code != 0);
        }


        /// <summary>
        /// Returns true as soon as the *OPC? query returns, and false, after logging, when the
        /// query throws, such as on an IO timeout.
        /// </summary>
        public virtual bool OperationComplete()
        {
            try
            {
                string result = "";
                result = this.QueryDevice("*OPC?");
                return true;
            }
            catch
            {
                LoggingUtils.logErrorMessage("InstrumentDriverBase.cs", this.mModelNumber + " timeout occured in *OPC? query");
                return false;
            }
        }


        /// <summary>
        /// Wraps the *OPC? call with a Polling loop until the IO comes back complete or
        /// we timeout.
        /// </summary>
        /// <param name="timeout_ms">
        /// the time in milliseconds before a timeout is generated.
        /// </param>
        public virtual bool OperationComplete(int timeout_ms)
        {
            DateTime start = System.DateTime.Now;
            TimeSpan span = new TimeSpan();

            bool opcStarted = false;
            bool opcComplete = false;
            bool foundError = false;
            int oldTimeOutmsec = this.TimeOut_ms;
            // A short 100 ms IO timeout turns each read into a brief poll so the loop can check
            // the overall deadline; with timeout_ms 1000 and every read waiting its full 100 ms,
            // the loop makes about ten read attempts.
            this.TimeOut_ms = 100;
            while (!opcComplete &&
                   span.TotalMilliseconds < timeout_ms)
            {
                try
                {
                    string response = "";
                    // *OPC? is written only once; later passes only read again, waiting for that
                    // one reply.
                    if (!opcStarted)
                    {
                        this.WriteDevice("*OPC?");
                        opcStarted = true;
                    }
                    response = this.ReadDevice();
                    opcComplete = true;
                }
                catch
                {
                    // A failed read is remembered so the instrument's error is queried afterwards,
                    // and the loop keeps polling until the deadline.
                    foundError = true;
                }
                span = System.DateTime.Now - start;
            }
            // restore original timeout
            this.TimeOut_ms = oldTimeOutmsec;
            if (span.TotalMilliseconds > timeout_ms)
            {
                LoggingUtils.logErrorMessage("InstrumentDriverBase.cs", this.mModelNumber + " timeout occured in *OPC? query");
            }
            // One :SYST:ERR? query is made after any failed read, and its reply is discarded.
            if (foundError) this.GetError();
            // This returns whether the query completed before the timeout.
            return opcComplete;
        }



        public virtual void WriteDeviceBytes(byte[] bytes)
        {
            this.DirectIO.WriteBytes(bytes);
        }

        public virtual byte[] ReadDeviceBytes(int length)
        {
            byte[] writeBuf = new byte[length];
            // The returned array is the one that DirectIO.ReadBytes gives back, so its length is
            // whatever that call returns.
            writeBuf = this.DirectIO.ReadBytes(length);
            return writeBuf;
        }

        public virtual void WriteDevice(string command)
        {
            this.DirectIO.WriteDevice(command);
        }

        public virtual string ReadDevice()
        {
            string readBuf = "";
            this.DirectIO.ReadDevice(ref readBuf);
            return readBuf;
        }

        /// <summary>
        /// Writes the command and reads one reply on the DirectIO link; the typed overloads below
        /// all build on this method.
        /// </summary>
        public virtual string QueryDevice(string command)
        {
            string readBuf = "";
            this.DirectIO.WriteDevice(command);
            this.DirectIO.ReadDevice(ref readBuf);
            return readBuf;
        }

        public virtual void QueryDevice(string command, out int readBuf)
        {
            // Convert.ToInt32 accepts a reply in the full int range; a larger value throws
            // OverflowException.
            readBuf = Convert.ToInt32(this.QueryDevice(command));
        }

        public virtual void QueryDevice(string command, out double readBuf)
        {
            // InvariantCulture parses the reply with a dot as the decimal separator, so "1.5E+01"
            // reads as 15 whatever the machine's regional settings.
            readBuf = Convert.ToDouble(this.QueryDevice(command), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Overwrites readBuf element by element from the comma-separated reply, so the list must
        /// already hold at least as many elements as the reply has values; it is not resized, and
        /// elements past the reply's count keep their old values.
        /// </summary>
        public virtual void QueryDevice(string command, ref List<double> readBuf)
        {
            string response = this.QueryDevice(command);
            string[] arrayResponse = response.Split(',');

            int index = 0;
            foreach (string value in arrayResponse)
            {
                readBuf[index] = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                index++;
            }
        }


       #endregion
    }
}
