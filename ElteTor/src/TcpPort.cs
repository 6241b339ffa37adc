/*
 * Offers a serial-port-style interface over a TCP connection, with a background thread moving
 * bytes between the socket and two in-memory buffers. Open connects and starts the worker. Write
 * calls append to outBuffer, and the worker sends all of it, then queues received bytes into
 * inBuffer for the Read methods to drain. Both buffers are shared between caller threads and the
 * worker, so the read and write methods lock the buffer they touch. Close only clears the open
 * flag; the worker sees it on its next pass, then closes the client and ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace ElteTor {
    public class TcpPort : MySerialPort {

        /// <summary>
        /// Defaults used when the parameterless constructor is chosen.
        /// </summary>
        public string HostName { get; set; } = "192.168.0.30";
        public int Port { get; set; } = 1234;

        public TcpPort() {
        }

        /// <summary>
        /// a constructor which assignes hostname and port
        /// </summary>
        /// <param name="hostName">hostname, e.g. 192.168.0.5"</param>
        /// <param name="port">port</param>
        public TcpPort(string hostName, int port) {
            HostName = hostName;
            Port = port;
        }

        TcpClient tcpClient;
        Thread workingThread;

        /// <summary>
        /// Follows the flag rather than the socket, so it reads true from the start of a connect
        /// attempt in Open.
        /// </summary>
        public override bool IsOpen { get { return closed == false; } }

        bool closed = true;

        // create the buffers
        List<byte> outBuffer = new List<byte>();
        Queue<byte> inBuffer = new Queue<byte>();

        /// <summary>
        /// Cleared when a connect attempt times out; this file never sets it back, so after that
        /// Open does nothing.
        /// </summary>
        bool okToConnect = true;

        public override int BytesToRead { get => inBuffer.Count; }

        public override void Open() {
            if (closed && okToConnect) {
                // A worker from before the last Close still holds the old client until it ends.
                workingThread?.Join(1000);
                try {
                    // try to open the port
                    closed = false;

                    tcpClient = new TcpClient();

                    // Blocks until connected or failed; a failure lands in the catches below,
                    // which reset closed so IsOpen reads false again.
                    tcpClient.Connect(HostName, Port);

                    // start a worker thread for port task
                    workingThread = new Thread(threadWorker);
                    workingThread.Start();

                }catch(SocketException x) {
                    // Only a timeout blocks later attempts; any other error leaves Open free to
                    // retry.
                    if (x.SocketErrorCode == SocketError.TimedOut) {
                        okToConnect = false;
                    }
                    closed = true;
                }catch(Exception) {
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
                // With offset 2 and count 3 on a 10-byte array this queues bytes 2 to 4; a range
                // past the end queues fewer bytes without error.
                outBuffer.AddRange(buffer.Skip(offset).Take(count));
            }
        }

        public override void Write(char[] buffer, int offset, int count) {
            // The whole array is encoded before the offset is applied; ASCII gives one byte per
            // char, so the offsets still line up, and non-ASCII chars become '?'.
            byte[] ba = Encoding.ASCII.GetBytes(buffer);
            lock (outBuffer) {
                outBuffer.AddRange(ba.Skip(offset).Take(count));
            }
        }

        public override int Read(byte[] buffer, int offset, int count) {
            int cnt = 0;

            lock (inBuffer) {
                // Returns only what is already queued, without waiting: asking for 5 with 3 queued
                // returns 3, and an empty queue returns 0.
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
                string txt = Encoding.ASCII.GetString(inBuffer.ToArray());
                inBuffer.Clear();
                return txt;
            }

        }

        public override int ReadByte() {
            // Polls for up to ReadTimeout ms, or 60000 ms when ReadTimeout is zero or negative; on
            // timeout the result is 0, the same as a received zero byte.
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
                    if (tcpClient.Client.Available > 0) {
                        // Called only when Available is above zero, so it returns without waiting;
                        // it takes at most 300 bytes, leaving the rest for the next pass.
                        int cnt = tcpClient.Client.Receive(buffer);
                        lock (inBuffer) {
                            for (int i = 0; i < cnt; i++) {
                                inBuffer.Enqueue(buffer[i]);
                            }
                        }
                    }

                    // send data
                    if (outBuffer.Count > 0) {
                        byte[] data;
                        // The whole buffer is copied and cleared under the lock, so the worker
                        // drains every pending write in one send and none written meanwhile is lost.
                        lock (outBuffer) {
                            data = outBuffer.ToArray();
                            outBuffer.Clear();
                        }
                        // Sent outside the lock, so writers are not held up by the network send.
                        tcpClient.Client.Send(data);
                    }

                    // give the processor a rest
                    Thread.Sleep(1);

                }
            }
            catch {
                // A socket error ends the loop and marks the port closed, so IsOpen turns false
                // without any call to Close; the client is closed either way below.
                closed = true;
            }

            // close the port before leaving
            tcpClient.Close();
            tcpClient.Dispose();


        }

    }
}
