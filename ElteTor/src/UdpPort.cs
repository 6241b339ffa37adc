/*
 * Offers the same buffered serial-port-style interface over UDP, with a background thread moving
 * datagrams between the socket and two in-memory buffers. Open binds a local port, sets the remote
 * end and starts the worker. Write calls append to outBuffer and the Read methods drain inBuffer,
 * each under a lock on that buffer, while the worker sends queued bytes and enqueues received
 * ones. Close only clears the open flag; the worker notices it on its next pass and disposes the
 * client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ElteTor {
    /// <summary>
    /// UDP variant of the same buffered port.
    /// </summary>
    public class UdpPort : MySerialPort {


        /// <summary>
        /// Defaults used when the parameterless constructor is chosen.
        /// </summary>
        public string HostName { get; set; } = "192.168.1.90";
        public int Port { get; set; } = 1234;

        public UdpPort() {

        }

        /// <summary>
        /// a constructor which assignes hostname and port
        /// </summary>
        /// <param name="hostName">hostname, e.g. 192.168.0.5"</param>
        /// <param name="port">port</param>
        public UdpPort(string hostName, int port) {
            HostName = hostName;
            Port = port;

            // Only this constructor sets these, so ReadByte here gives up after about 100 ms
            // instead of the 60000 ms used when ReadTimeout is not positive.
            ReadTimeout = 100;
            WriteTimeout = 100;
        }

        UdpClient udpClient;
        Thread workingThread;

        /// <summary>
        /// Follows the flag rather than the socket.
        /// </summary>
        public override bool IsOpen { get { return closed == false; } }

        bool closed = true;

        // create the buffers
        List<byte> outBuffer = new List<byte>();
        Queue<byte> inBuffer = new Queue<byte>();

        public override int BytesToRead { get => inBuffer.Count; }

        public override void Open() {
            if (closed) {
                try {
                    // try to open the port
                    closed = false;

                    // Binds the local port to the same number as the remote Port; Connect then
                    // sets the default remote so the worker's Send needs no target.
                    udpClient = new UdpClient(Port);
                    udpClient.Connect(HostName, Port);

                    // start a worker thread for port task
                    workingThread = new Thread(threadWorker);
                    // closed is already false here, which the worker's loop requires in order to
                    // run.
                    workingThread.Start();

                }
                catch {
                    // Any error, including a bad host name or a local port already in use, leaves
                    // the port closed without raising, and frees the local port if it was bound.
                    udpClient?.Dispose();
                    closed = true;
                }
            }
        }

        public override void Close() {
            closed = true;
        }

        public override void Write(string txt) {
            lock (outBuffer) {
                outBuffer.AddRange(Encoding.ASCII.GetBytes(txt));
            }
        }

        public override void Write(byte[] buffer, int offset, int count) {
            lock (outBuffer) {
                // Skip and Take copy count bytes from offset; a range past the end copies fewer
                // without error.
                outBuffer.AddRange(buffer.Skip(offset).Take(count));
            }
        }

        public override void Write(char[] buffer, int offset, int count) {
            // The whole array is encoded first; ASCII yields one byte per char, so offset and
            // count still match, and non-ASCII chars become '?'.
            byte[] ba = Encoding.ASCII.GetBytes(buffer);
            lock (outBuffer) {
                outBuffer.AddRange(ba.Skip(offset).Take(count));
            }
        }

        public override int Read(byte[] buffer, int offset, int count) {
            int cnt = 0;

            lock (inBuffer) {
                // Never waits: it returns however many bytes are queued, up to count, and 0 when
                // none are.
                while (cnt < count && inBuffer.Count > 0) {
                    buffer[offset + cnt] = inBuffer.Dequeue();
                    cnt++;
                }
            }

            return cnt;
        }

        public override int Read(char[] buffer, int offset, int count) {
            int cnt = 0;

            lock (inBuffer) {
                while (cnt < count && inBuffer.Count > 0) {
                    buffer[offset + cnt] = (char)inBuffer.Dequeue();
                    cnt++;
                }
            }

            return cnt;
        }

        public override string ReadExisting() {
            lock (inBuffer) {
                // Bytes above 127 decode as '?'.
                string txt =  Encoding.ASCII.GetString(inBuffer.ToArray());
                inBuffer.Clear();
                return txt;
            }

        }

        public override int ReadByte() {
            // Polls until a byte arrives or the timeout passes, then returns 0, the same value as
            // a received zero byte.
            int timeOut = ReadTimeout > 0 ? ReadTimeout : 60000;

            DateTime endOfWaiting = DateTime.Now.AddMilliseconds(timeOut);
            while (endOfWaiting > DateTime.Now) {
                lock (inBuffer) {
                    if (inBuffer.Count > 0) {
                        return inBuffer.Dequeue();
                    }
                }

                // release processor
                Thread.SpinWait(1);
            }

            // nothing was received while waiting for time to elapse
            return 0;

        }

        void threadWorker() {

            byte[] buffer = new byte[300];

            try {

                while (closed == false) {
                    // read bytes
                    if (udpClient.Available > 0) {
                        // Reached only when data is waiting, so it does not block; each pass reads
                        // into the 300-byte buffer.
                        int cnt = udpClient.Client.Receive(buffer);
                        lock (inBuffer) {
                            for (int i = 0; i < cnt; i++) {
                                inBuffer.Enqueue(buffer[i]);
                            }
                        }
                    }

                    // send data
                    if(outBuffer.Count > 0) {
                        byte[] data;
                        lock (outBuffer) {
                            // Everything written since the last pass goes out as one datagram:
                            // Write("AB") then Write("CD") before a pass give a single 4-byte
                            // datagram.
                            data = outBuffer.ToArray();
                            outBuffer.Clear();
                        }

                        udpClient.Send(data, data.Length);

                    }

                    // give the processor a rest
                    Thread.Sleep(1);

                }
            }
            catch(Exception) {
                // Any error ends the loop and marks the port closed; the client is disposed either
                // way, which frees the local port so a later Open can bind it again.
                closed = true;
            }

            // close the port before leaving
            udpClient.Dispose();
            

        }


    }
}
