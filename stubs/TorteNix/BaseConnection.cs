// Stand-in for the TorteNix keypad base station: the vendor's COM connection object and the
// radio base station behind it, which are not available here. Instead of a base station, this
// object listens on 127.0.0.1:<port> and takes keypad presses as text lines, one press a line:
//   key <KeyID> <value> [<seconds>]   a keypad press: to Sin if started, else Cho if started
//   chair <KeyID> <code>              the teacher's remote: Req.ChairControl (ReqInfo = code)
// e.g.  echo "key 12 A 3.5" > /dev/tcp/127.0.0.1/<port>
// Malformed lines are ignored. Events are raised on the thread that created this object (its
// SynchronizationContext, the UI thread when a form creates it), else on the reading thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TorteNix
{
    public class BaseConnection
    {
        /// <summary>The one base station this stand-in simulates.</summary>
        public const int BaseID = 1;

        private readonly SynchronizationContext context;
        private readonly object sync = new object();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private TcpListener listener;
        internal SignIn Sin;
        internal Choice Cho;
        internal ChairRequest Req;

        /// <summary>BaseState 1 = on line (listening), 0 = not connected.</summary>
        public event IBaseConnectionEvents_BaseOnLineEventHandler BaseOnLine;

        public BaseConnection() { context = SynchronizationContext.Current; }

        /// <summary>Listens on 127.0.0.1:port, then reports base 1 on line (1) or, when the
        /// port is 0/out of range or cannot be opened, not connected (0).</summary>
        public void Open(int port)
        {
            Close();
            int state = 0;
            if (port > 0 && port <= 65535)
            {
                try
                {
                    var l = new TcpListener(IPAddress.Loopback, port);
                    l.Start();
                    lock (sync) listener = l;
                    var t = new Thread(() => AcceptLoop(l)) { IsBackground = true, Name = "TorteNix base" };
                    t.Start();
                    state = 1;
                }
                catch (SocketException) { }
            }
            Post(() => BaseOnLine?.Invoke(BaseID, state));
        }

        /// <summary>Stops listening and drops the connected senders; no press is delivered after.</summary>
        public void Close()
        {
            lock (sync)
            {
                if (listener != null) listener.Stop();
                listener = null;
                foreach (var c in clients) c.Close();
                clients.Clear();
            }
        }

        private void AcceptLoop(TcpListener l)
        {
            while (true)
            {
                TcpClient c;
                try { c = l.AcceptTcpClient(); }
                catch (Exception) { return; }   // Stop() ends the loop
                lock (sync)
                {
                    if (listener != l) { c.Close(); return; }
                    clients.Add(c);
                }
                new Thread(() => ReadLoop(c)) { IsBackground = true, Name = "TorteNix keypad" }.Start();
            }
        }

        private void ReadLoop(TcpClient c)
        {
            try
            {
                using (var r = new StreamReader(c.GetStream(), Encoding.UTF8))
                {
                    string line;
                    while ((line = r.ReadLine()) != null)
                    {
                        string one = line;
                        Post(() => Dispatch(one));
                    }
                }
            }
            catch (Exception) { }   // sender gone or Close()
            finally
            {
                lock (sync) clients.Remove(c);
                c.Close();
            }
        }

        private void Post(Action a)
        {
            if (context != null) context.Post(_ => a(), null);
            else a();
        }

        // Runs on the UI thread (when there is one), so Start/Stop there and the checks here do
        // not race: a press never reaches an object that is not started at that moment.
        private void Dispatch(string line)
        {
            lock (sync) if (listener == null) return;
            string[] p = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int keyId;
            if (p.Length < 3 || !int.TryParse(p[1], NumberStyles.None, CultureInfo.InvariantCulture, out keyId) || keyId <= 0)
                return;
            string tag = BaseID.ToString(CultureInfo.InvariantCulture);
            if (string.Equals(p[0], "key", StringComparison.OrdinalIgnoreCase) && p.Length <= 4)
            {
                double seconds = 0;
                if (p.Length == 4 && !double.TryParse(p[3], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    return;
                if (Sin != null && Sin.Started) Sin.Press(tag, keyId, p[2]);
                else if (Cho != null && Cho.Started) Cho.Press(tag, keyId, p[2], seconds);
            }
            else if (string.Equals(p[0], "chair", StringComparison.OrdinalIgnoreCase) && p.Length == 3)
            {
                if (Req != null) Req.Press(tag, keyId, p[2]);
            }
        }
    }
}
