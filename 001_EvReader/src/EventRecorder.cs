/*
 * Talks to a recorder over a serial port and saves what it sends to a temporary file. Connect
 * opens either the given COM port or each available port in turn, waits one second for incoming
 * text, and identifies the recorder from a marker character or the text "RES800". ReceiveData then
 * waits until an end marker arrives or CancelReceivingData is set, and writes the collected text
 * to DataFilePath. portDataReceived runs on the serial port's thread and appends to buffer.
 * Connect, DetectRecorder and ReceiveData read and reset buffer on the caller's thread.
 * ReceiveData does nothing unless Connect has left the port open.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using ExtLibrary;
using System.Reflection;

namespace EvReader
{
    class EventRecorder //Klasa odpowiedzialna za komunikację z rejestratorem
    {
        private SerialPort port;

        /// <summary>
        /// Marker characters sent by the recorders. The code of the one found becomes
        /// centralNumber, so (char)4 gives 4, which GetRecorderName maps to "RECES3".
        /// </summary>
        public static readonly char[] CentralNumberList = { (char)2, (char)4, (char)6 };
        public static readonly char EndOfDataChar = (char)3;
        /// <summary>
        /// Evaluated once when the class is first used. The folder under the temp path, named after
        /// the executing assembly, is created at that point.
        /// </summary>
        public static readonly string DataFilePath = Directory.CreateDirectory(Path.GetTempPath() + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name).FullName + "\\data.dat";
        public static readonly int BufferMinValue = 0;
        public static readonly int BufferMaxValue = 2031616;

        /// <summary>
        /// 0 while no recorder has been identified. 2, 4 or 6 come from a marker character, and 5
        /// comes from the text "RES800".
        /// </summary>
        private int centralNumber;

        private string buffer = String.Empty;
        /// <summary>
        /// Guards every change of buffer, which the serial port's thread appends to.
        /// </summary>
        private readonly object bufferLock = new object();

        /// <summary>
        /// Set by portDataReceived on the port's thread and polled by ReceiveData's wait loop.
        /// </summary>
        private Boolean endOfData;

        /// <summary>
        /// Set from outside to stop the port scan in Connect or the wait in ReceiveData. Both
        /// methods reset it to false when they start.
        /// </summary>
        public Boolean CancelReceivingData { get; set; }

        public EventRecorder()
        {
            CancelReceivingData = false;
        }

        private void CreatePort(String portName)
        {
            // 9600 baud, no parity, 8 data bits and one stop bit. RTS is raised after the port is
            // created.
            port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
            port.DataReceived += portDataReceived;
            port.RtsEnable = true;
        }

        /// <summary>
        /// Markers are tested in list order, so the first one present wins even if several arrived.
        /// Trim strips markers only from the ends of buffer. The RES800 case clears the whole
        /// buffer, and a false result leaves buffer unchanged.
        /// </summary>
        private Boolean DetectRecorder()
        {
            if (buffer.IndexOfAny(CentralNumberList) != -1)
            {
                foreach (char c in CentralNumberList)
                {
                    if (buffer.IndexOf(c) != -1)
                    {
                        centralNumber = c;
                        lock (bufferLock)
                        {
                            buffer = buffer.Trim(CentralNumberList);
                        }
                        return true;
                    }
                }
            }
            else
            {
                if (buffer.IndexOf("RES800") != -1)
                {
                    centralNumber = 5;
                    lock (bufferLock)
                    {
                        buffer = String.Empty;
                    }
                    return true;
                }
            }
            return false;
        }

        public Boolean Connect(Int32 commPortNumber)
        {
            // Clears the previous session's text and recorder number, so detection sees only this
            // session's data.
            this.buffer = String.Empty;
            this.centralNumber = 0;
            this.endOfData = this.CancelReceivingData = false;
            if (commPortNumber != 0)
            {
                CreatePort("COM" + commPortNumber.ToString());
                Boolean portFailed = false;
                try { port.Open(); }
                catch (Exception) { portFailed = true; }
                if (!portFailed)
                {
                    // Detection looks only at what arrived during this one-second wait.
                    Thread.Sleep(1000);
                    if (!DetectRecorder())
                    {
                        // Closing the port makes the IsOpen check below return false.
                        port.Close();
                    }
                }

            }
            else
            {
                String[] portNames = SerialPort.GetPortNames();
                Logger.Information("Available ports", portNames);
                foreach (String portName in portNames)
                {
                    if (CancelReceivingData)
                    {
                        // Returning true here does not mean a port is open. A caller can tell this
                        // case apart by checking CancelReceivingData.
                        return true; //Metoda została zakończona ze względu na anulowanie przez usera
                    }
                    Logger.Information("Creating port " + portName);
                    CreatePort(portName);
                    Logger.Information("Opening port " + portName);
                    try { port.Open(); }
                    catch (Exception e) { Logger.Warning("Problem with opening port", e); continue; }
                    Logger.Information("Pinging device");
                    Thread.Sleep(1000);
                    if (DetectRecorder())
                    {
                        Logger.Information("Found recorder no. " + this.centralNumber);
                        // Leaves this port open. All earlier ports in the scan were closed.
                        break;
                    }
                    else
                    {
                        Logger.Information("Device not found");
                        port.Close();
                    }
                }
            }
            if (port != null && centralNumber == 2)
            {
                // Text from recorder 2 is decoded with code page 852 in every later ReadExisting
                // call.
                port.Encoding = Encoding.GetEncoding("cp852");
            }
            // After a scan that finds nothing, the last port has been closed, so this returns
            // false. It also returns false when no port object was ever created.
            if (port != null && port.IsOpen)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Boolean Disconnect()
        {
            if (port != null)
            {
                port.Close();
            }
            return true;
        }

        public String GetRecorderName()
        {
            switch (centralNumber)
            {
                case 2:
                    return "FP2000REC";
                case 4:
                    return "RECES3";
                case 5:
                    return "RES800";
                case 6:
                    return "SMART";
                default:
                    return "";
            }
        }

        public int GetCentralNumber()
        {
            return this.centralNumber;
        }

        /// <summary>
        /// Length of the text received so far. ReceiveData sets it back to zero once the text is
        /// saved.
        /// </summary>
        public int GetBufferLength()
        {
            return buffer.Length;
        }

        private void portDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            String read = port.ReadExisting();
            lock (bufferLock)
            {
                buffer += read;
            }
            // The single end character is checked only in the new chunk. "RES800 KONIEC" is
            // searched in the whole buffer because it can arrive split across chunks.
            if (read.IndexOf(EndOfDataChar) != -1)
            {
                this.endOfData = true;
            }
            if (buffer.Contains("RES800 KONIEC"))
            {
                endOfData = true;
            }
        }

        /// <summary>
        /// Blocks the calling thread and checks once per second. If cancelled, it still saves
        /// whatever text has arrived.
        /// </summary>
        public void ReceiveData()
        {
            if (port == null || !port.IsOpen)
            {
                return;
            }
            this.endOfData = this.CancelReceivingData = false;
            if (File.Exists(DataFilePath))
            {
                File.Delete(DataFilePath);
            }
            while (!endOfData && !CancelReceivingData)
            {
                Thread.Sleep(1000);
            }
            lock (bufferLock)
            {
                // Strips end characters only at the ends, so "abc\x03" becomes "abc". The buffer
                // is then cleared so the next read starts empty.
                File.WriteAllText(DataFilePath, buffer.Trim(EndOfDataChar));
                this.buffer = String.Empty;
            }
        }
    }
}
