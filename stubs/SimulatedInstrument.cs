// Stand-in for the instrument: a plain simulated SCPI device behind IDirectIO, so the drivers run
// without hardware. It stores what is set and answers queries; it has no per-instrument logic.
using System;
using System.Collections.Generic;
using System.Text;
using Agilent.Etms.Drivers.Interfaces;

namespace Stubs
{
    /// <summary>
    /// A simulated instrument: records every command, keeps what was set under its header and
    /// answers queries from the loaded replies, the stored settings or a few common defaults.
    /// </summary>
    public class SimulatedInstrument : IDirectIO
    {
        string mIdentity;
        Dictionary<string, string> mSettings = new Dictionary<string, string>();
        Queue<string> mPending = new Queue<string>();
        int mPartRead;

        public List<string> Sent = new List<string>();
        public Dictionary<string, string> Replies = new Dictionary<string, string>();

        public SimulatedInstrument(string identity)
        {
            mIdentity = identity;
        }

        public double TimeOutmSec { get; set; }

        public void WriteDevice(string command)
        {
            Sent.Add(command);
            foreach (string part in command.Split(';'))
            {
                string text = part.Trim().TrimStart(':');
                if (text.Length == 0)
                    continue;
                int space = text.IndexOf(' ');
                string header = (space < 0 ? text : text.Substring(0, space)).ToUpperInvariant();
                if (header.EndsWith("?"))
                    mPending.Enqueue(Answer(text.ToUpperInvariant(), header));
                else
                    mSettings[header] = space < 0 ? "" : text.Substring(space + 1).Trim();
            }
        }

        string Answer(string query, string header)
        {
            string reply;
            if (Replies.TryGetValue(query, out reply) || Replies.TryGetValue(header, out reply))
                return reply;
            if (header == "*OPC?")
                return "1";
            if (mSettings.TryGetValue(header.TrimEnd('?'), out reply))
                return reply;
            if (header == "*IDN?")
                return mIdentity;
            if (header == "*TST?")
                return "+0";
            if (header.Contains("ERR"))
                return "+0,\"No error\"";
            // An unknown query gets "0" here, while a real SCPI instrument sends no reply and
            // queues an undefined-header error instead.
            return "0";
        }

        public void ReadDevice(ref string reply)
        {
            if (mPending.Count == 0)
                throw new TimeoutException("No reply is pending.");
            reply = mPending.Dequeue().Substring(mPartRead);
            mPartRead = 0;
        }

        public void ReadDevice(string query, ref string reply)
        {
            WriteDevice(query);
            ReadDevice(ref reply);
        }

        public void WriteBytes(byte[] bytes)
        {
            WriteDevice(Encoding.GetEncoding("ISO-8859-1").GetString(bytes));
        }

        public byte[] ReadBytes(int count)
        {
            if (mPending.Count == 0)
                throw new TimeoutException("No reply is pending.");
            string reply = mPending.Peek();
            int length = Math.Min(count, reply.Length - mPartRead);
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(reply.Substring(mPartRead, length));
            mPartRead += length;
            if (mPartRead == reply.Length)
            {
                mPending.Dequeue();
                mPartRead = 0;
            }
            return bytes;
        }
    }
}
