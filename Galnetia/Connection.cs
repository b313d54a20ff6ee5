/*
 * Drives a serial-port device by writing single bytes and waiting for its replies, using a small
 * step language that Sequence runs. SerialPortDataReceivedEH handles every arriving byte: it
 * records it as the last byte, may copy it into a 256-byte configuration capture, pushes it onto a
 * synchronized queue and raises OnByteOnPort. WriteByteToPort raises the same event for sent
 * bytes. Sequence writes bytes and then spins on Application.DoEvents until the queue has a byte,
 * a timer elapses or InterruptWaitingForByte sets a flag. UI events, including an interrupt,
 * therefore still run during a wait. The Seq* methods and SequenceGenerator build the step
 * strings, and Open must be called before any of them write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;

namespace Galnetia
{
    /// <summary>
    /// Both the waiting loops in Sequence and the receive handler read and write the flag fields
    /// below.
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// When true, the RTSPinState setter, Sequence and SeqGoToConfigurationMode leave RtsEnable
        /// unchanged; InitializeAll still sets it to false directly.
        /// </summary>
        private bool lockRTSLine;                       
        public bool LockRTSLine 
        {
            get { return lockRTSLine; }
            set { lockRTSLine = value; }
        }
        /// <summary>
        /// The handler overwrites this for every byte it reads, so it holds the newest byte on the
        /// line, not necessarily the one a wait step consumed.
        /// </summary>
        private byte lastReceivedByte;                  public byte LastReceivedByte { get { return lastReceivedByte; } }
        /// <summary>
        /// Only the '#.' step sets this, taking the byte at the head of the queue.
        /// </summary>
        private byte awaitedByte;                       public byte AwaitedByte { get { return awaitedByte; } }
        /// <summary>
        /// The setter writes through to the open port at once, and Open copies the field again; it
        /// stays 0 until set, and SerialPort rejects a baud rate of 0, so set it before Open.
        /// </summary>
        private int baudRate;                           public int BaudRate { get { return baudRate; } set { baudRate = value; serialPort.BaudRate = value; } }
        /// <summary>
        /// Values of 0 or below are ignored and the previous timeout (3000 ms by default) is kept;
        /// Sequence overloads without a timeout use this value.
        /// </summary>
        private int timeoutByte;                        public int TimeoutByte { get { return timeoutByte; } set { if (value > 0) { timeoutByte = value; } } }
        /// <summary>
        /// Same rule as TimeoutByte, with a default of 4000 ms; SeqLoadConfigurationMemory uses it
        /// as the per-step timeout.
        /// </summary>
        private int timeoutConfiguration;               public int TimeoutConfiguration { get { return timeoutConfiguration; } set { if (value > 0) { timeoutConfiguration = value; } } }
        /// <summary>
        /// The setter only stores the name; it takes effect at the next Open, and it stays null
        /// until set.
        /// </summary>
        private string portName;                        public string PortName { get { return portName; } set { portName = value; } }
        /// <summary>
        /// RTS is reported inverted: RtsEnable true reads as LOW and false reads as HIGH, and the
        /// setter maps the values back the same way.
        /// </summary>
        public PinState RTSPinState { 
            get 
            {
                try
                {
                    if (serialPort.RtsEnable == true)
                    {
                        return PinState.LOW;
                    }
                    else
                    {
                        return PinState.HIGH;
                    }
                }
                catch (Exception e)
                {
                    // Any exception while reading RtsEnable is reported as LOW.
                    return PinState.LOW;
                }
            }
            set 
            {
                // While the line is locked, the assignment is dropped without effect.
                if (lockRTSLine == true)
                {                    
                }                
                else
                {
                    if (value == PinState.HIGH)
                    {
                        serialPort.RtsEnable = false;
                    }
                    else
                    {
                        serialPort.RtsEnable = true;
                    }
                }
            }        
        }
        /// <summary>
        /// This buffer is replaced as a whole only when a capture completes, so readers see either
        /// the previous complete buffer or the new one; it is null until the first capture.
        /// </summary>
        private byte[] configurationMemoryBuffer;       public byte[] ConfigurationMemoryBuffer { get { return configurationMemoryBuffer; } }
        /// <summary>
        /// This is the target of the capture in progress; each capture allocates a fresh 256-byte
        /// array.
        /// </summary>
        private byte[] captureConfigurationMemoryBuffer;        
        public event ByteOnPortEventHandler OnByteOnPort;
        private SerialPort serialPort;        
        private bool flagCaptureConfigurationStart;
        private bool flagSomeDataReceived;
        private bool flagIsWaitingForByte;
        private bool flagInterruptWaitingForByte;
        private bool flagCaptureConfigurationInProgress;
        /// <summary>
        /// Holds every received byte until a wait step removes it; the 'd' and 'a' steps clear it
        /// before writing.
        /// </summary>
        private Queue bytesToHandleQueue;
        /// <summary>
        /// Being static, this write index into the capture buffer is shared by every Connection
        /// instance.
        /// </summary>
        private static int bytesReceivedInConfigurationCapture;
        /// <summary>
        /// Each Mono reader thread compares its own number with this count, so a later Open makes
        /// older readers exit.
        /// </summary>
        private int openingsCount;

        private void InitializeAll()
        {
            serialPort = new SerialPort();            
            serialPort.BaudRate = 19200;
            serialPort.StopBits = StopBits.One;
            serialPort.RtsEnable = false;
            serialPort.WriteTimeout = 1000;
            serialPort.PortName = "COM1";
            serialPort.Parity = Parity.None;
            serialPort.ReadTimeout = 1000;
            serialPort.Handshake = Handshake.None;
            serialPort.ReadBufferSize = 256;
            serialPort.WriteBufferSize = 256;
            // The handler runs on a SerialPort worker thread, not the UI thread, so the flags are
            // shared across threads without locks and the queue is synchronized.
            serialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPortDataReceivedEH);            
            flagCaptureConfigurationStart = false;
            flagCaptureConfigurationInProgress = false;
            flagIsWaitingForByte = false;
            flagInterruptWaitingForByte = false;
            bytesToHandleQueue = Queue.Synchronized(new Queue());
            lockRTSLine = false;
            timeoutByte =  3000;
            timeoutConfiguration = 4000;
        }
        
        /// <summary>
        /// Drains all bytes currently available in one call, handling them one at a time in arrival
        /// order.
        /// </summary>
        private void SerialPortDataReceivedEH(object sender, SerialDataReceivedEventArgs e)
        {
            while (serialPort.BytesToRead > 0)
            {
                lastReceivedByte = (byte)serialPort.ReadByte();
                // The '#0' step sets this flag before it writes; the first byte read afterwards
                // resets the index and allocates a new buffer, so the capture starts with the
                // first reply byte.
                if (flagCaptureConfigurationStart == true)
                {
                    flagCaptureConfigurationStart = false;
                    bytesReceivedInConfigurationCapture = 0x00;                    
                    captureConfigurationMemoryBuffer = new byte[256];
                }
                if (flagCaptureConfigurationInProgress == true)
                {
                    captureConfigurationMemoryBuffer[bytesReceivedInConfigurationCapture] = lastReceivedByte;
                    bytesReceivedInConfigurationCapture++;                    
                    // The capture completes after 256 bytes, or after 129 bytes when the 129th is
                    // 62, the byte SeqGoToConfigurationMode treats as the prompt. For example, 128
                    // data bytes followed by 62 end the capture at count 129. The 256 limit also
                    // keeps the index inside the array.
                    if (bytesReceivedInConfigurationCapture == 256 || (bytesReceivedInConfigurationCapture == 129  && lastReceivedByte == 62))
                    {
                        // Publishes the finished buffer; clearing the in-progress flag is what
                        // ends the wait loop in the '#0' step.
                        configurationMemoryBuffer = captureConfigurationMemoryBuffer;                        
                        flagCaptureConfigurationInProgress = false;
                    }
                }
                // Every byte is queued, captured configuration bytes included.
                bytesToHandleQueue.Enqueue(lastReceivedByte);
                // Copying the delegate to a local means an unsubscribe between the null check and
                // the call cannot leave it null.
                ByteOnPortEventHandler handler = OnByteOnPort;
                if (handler != null)
                {
                    handler(this, new ByteOnPortEventArgs(lastReceivedByte, ByteOnPortDirection.RECEIVED));
                }
                flagSomeDataReceived = true;
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        // Constructors
        ///////////////////////////////////////////////////////////////////////////
        public Connection()
        {
            InitializeAll();        
        }
        ///////////////////////////////////////////////////////////////////////////
        public string[] GetAvailablePorts()
        {         
            return SerialPort.GetPortNames();
        }
        ///////////////////////////////////////////////////////////////////////////
        public void Reset()
        {
            try
            {
                // Failures such as a closed port are ignored so that ResetWithoutX still runs.
                WriteByteToPort(88);
            }
            catch (Exception e)
            {
            }
            ResetWithoutX();
        }

        ///////////////////////////////////////////////////////////////////////////
        public void Open()
        {
            // Precaution: it may be a self-reconnect            
            serialPort.BaudRate = baudRate;
            // Reapplies the stored name, since PortName only takes effect here.
            serialPort.PortName = portName;
            serialPort.Open();            
            // Mono's SerialPort never raises DataReceived, so under Mono a background thread hands
            // waiting bytes to the handler while this opening of the port lasts.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Each Open increments the count and the thread keeps its own value, so only the
                // reader for the latest opening keeps running after the port is reopened.
                int _opening = ++openingsCount;
                Thread _reader = new Thread(delegate()
                {
                    while (serialPort.IsOpen && _opening == openingsCount)
                    {
                        try
                        {
                            if (serialPort.BytesToRead > 0)
                            {
                                // Passes null event args; the handler does not read its arguments.
                                SerialPortDataReceivedEH(serialPort, null);
                            }
                        }
                        catch (Exception e)
                        {
                        }
                        // Polls the port every 2 ms; exceptions from a single poll are ignored and
                        // the loop continues.
                        Thread.Sleep(2);
                    }
                });
                _reader.IsBackground = true;
                _reader.Start();
            }
        }
        ///////////////////////////////////////////////////////////////////////////
        public void Close()
        {            
            // Under Mono, closing also ends the reader thread, whose loop checks IsOpen.
            serialPort.Close();            
        }
        ///////////////////////////////////////////////////////////////////////////
        public void Sequence(string _sequence, int _timeout, bool _downWithRTS)
        {
            // Runs each step in order. A 'd' step writes its decimal argument as one byte, an 'a'
            // step writes the code of its single character, '#.' waits for a byte and stores it in
            // AwaitedByte, '#>' waits for a byte and discards it, and '#0' sends '0' and waits for
            // a configuration capture. Any other step throws IllegalSequenceException, and the
            // steps before it have already run.
            System.Timers.Timer captureTimer;
            System.Timers.Timer waitingForByteTimer;
            string stepArgument;
            string[] sequenceSteps;
            char type;

            string[] whiteCharacters = { "\n", " ", "\t", "\r" };
            // Splitting on newline, space, tab and carriage return means that "aC #> d5 #>" and
            // the newline-separated output of SequenceGenerator parse the same way.
            sequenceSteps = _sequence.Split(whiteCharacters, StringSplitOptions.RemoveEmptyEntries);
            flagSomeDataReceived = false;
            // RTS is raised for the whole sequence only when requested; Sequence never lowers it
            // again, but SeqGoToConfigurationMode does.
            if (_downWithRTS == true && lockRTSLine != true)
            {
                serialPort.RtsEnable = true;
            }
            foreach (string sequenceStep in sequenceSteps)
            {
                if (sequenceStep.Length == 0)
                {
                    continue;
                }
                // The first character selects the step type and the rest is its argument; for
                // example, "d200" gives type d and argument "200".
                stepArgument = sequenceStep.Substring(1);
                type = sequenceStep[0];
                switch (type)
                {
                    case 'd':
                        // Clearing the queue before writing stops stale bytes from satisfying the
                        // following wait step.
                        ClearBytesToHandle();
                        // Convert.ToByte throws on non-numeric text or on values outside 0..255;
                        // for example, "d300" throws OverflowException.
                        WriteByteToPort(Convert.ToByte(stepArgument));                        
                        break;

                    case 'a':           
                        ClearBytesToHandle();
                        // Convert.ToChar requires exactly one character; "aC" writes the code of
                        // 'C', and a character above 255 makes Convert.ToByte throw.
                        WriteByteToPort(Convert.ToByte(Convert.ToChar(stepArgument)));
                        break;

                    case '#':
                        switch (Convert.ToChar(stepArgument)) 
                        {
                            case '.':
                                // With AutoReset false, Enabled turns false once the timer
                                // elapses. The loop below therefore exits on a queued byte, an
                                // elapsed timer or an interrupt.
                                waitingForByteTimer = new System.Timers.Timer(_timeout);
                                waitingForByteTimer.AutoReset = false;
                                flagInterruptWaitingForByte = false;
                                flagIsWaitingForByte = true;
                                waitingForByteTimer.Start();
                                while (bytesToHandleQueue.Count <= 0 && waitingForByteTimer.Enabled == true && flagInterruptWaitingForByte == false)
                                {
                                    // DoEvents keeps UI messages running, which is how
                                    // InterruptWaitingForByte can be called while this loop waits.
                                    Application.DoEvents();                            
                                }
                                waitingForByteTimer.Stop();
                                flagIsWaitingForByte = false;
                                // A queued byte wins even if the timer elapsed or an interrupt
                                // arrived at the same moment.
                                if (bytesToHandleQueue.Count > 0)
                                {                             
                                    flagSomeDataReceived = false;                            
                                    awaitedByte = GetByteToHandle();
                                }
                                else
                                {
                                    // Tells an interrupt apart from a timeout by the exception
                                    // type thrown.
                                    if (flagInterruptWaitingForByte == false)
                                    {
                                        throw new WaitingForByteTimeoutException();
                                    }
                                    else
                                    {
                                        throw new WaitingInterruptedException();
                                    }
                                }
                                break;
                            
                            case '0':  
                                captureTimer = new System.Timers.Timer(_timeout);
                                captureTimer.AutoReset = false;
                                // Both flags are set before '0' is written, so the first reply
                                // byte opens a new capture buffer.
                                flagCaptureConfigurationStart = true;
                                flagCaptureConfigurationInProgress = true;
                                flagInterruptWaitingForByte = false;
                                flagIsWaitingForByte = true;
                                WriteByteToPort(Convert.ToByte('0'));                                                
                                captureTimer.Start();
                                if (flagCaptureConfigurationInProgress == true)
                                {
                                    while (captureTimer.Enabled == true && flagInterruptWaitingForByte == false)
                                    {                                    
                                        Application.DoEvents();
                                        // The loop ends as soon as the handler completes the
                                        // capture.
                                        if (flagCaptureConfigurationInProgress == false)
                                        {
                                            break;
                                        }
                                    }
                                }
                                flagIsWaitingForByte = false;
                                // Clearing the flag on every exit stops a late byte after a
                                // timeout from being stored into the capture buffer.
                                flagCaptureConfigurationInProgress= false;                                
                                // A still-enabled timer means the wait ended early, either because
                                // the capture completed or because of an interrupt. The interrupt
                                // takes precedence even if the capture also finished.
                                if (captureTimer.Enabled)
                                {
                                    if (flagInterruptWaitingForByte == false)
                                    {
                                        captureTimer.Stop();
                                    }
                                    else
                                    {
                                        throw new WaitingInterruptedException();                                                   
                                    }
                                }
                                else
                                {                                    
                                    throw new WaitingForByteTimeoutException();
                                }                                
                                // The captured bytes also remain in the queue; the next 'd' or 'a'
                                // step clears them.
                                break;

                            case '>':
                                waitingForByteTimer = new System.Timers.Timer(_timeout);
                                waitingForByteTimer.AutoReset = false;
                                flagInterruptWaitingForByte = false;
                                flagIsWaitingForByte = true;                                                        
                                waitingForByteTimer.Start();
                                while (bytesToHandleQueue.Count <= 0  && waitingForByteTimer.Enabled == true && flagInterruptWaitingForByte == false)
                                {                            
                                    Application.DoEvents();                            
                                }
                                waitingForByteTimer.Stop();                                                
                                flagIsWaitingForByte = false;
                                // While a capture is still in progress, this step ends without
                                // consuming a byte or raising an error.
                                if (flagCaptureConfigurationInProgress == true)
                                {
                                    break;
                                }
                                // Only one byte is consumed; any extra bytes stay queued until the
                                // next write step clears them.
                                if (bytesToHandleQueue.Count > 0)
                                {                                 
                                    flagSomeDataReceived = false;
                                    GetByteToHandle();
                                }
                                else
                                {
                                    if (flagInterruptWaitingForByte == false)
                                    {
                                        throw new WaitingForByteTimeoutException();                                
                                    }
                                    else
                                    {
                                        throw new WaitingInterruptedException();                                                   
                                    }                            
                                }
                                break;
                            
                            default:
                                throw new IllegalSequenceException(sequenceStep);                                
                        }
                        break;

                    default:
                        throw new IllegalSequenceException(sequenceStep);                        
                }
            }
        }
        ///////////////////////////////////////////////////////////////////////////
        public void Sequence(string _sequence, int _timeout)
        {            
            Sequence(_sequence, _timeout, false);
        }
        ///////////////////////////////////////////////////////////////////////////
        public void Sequence(string _sequence)
        {
            Sequence(_sequence, timeoutByte, false);            
        }
        ///////////////////////////////////////////////////////////////////////////
        public void SeqGoToConfigurationMode(int _timeout)
        {            
            Exception myException = null;
            try
            {
                // Clearing the queue first means only bytes arriving after this call count as the
                // prompt.
                flagSomeDataReceived = false;                
                ClearBytesToHandle();
                // Passing true keeps RtsEnable set while waiting for the prompt.
                Sequence(SEQUENCES.WAIT_FOR_PROMPT, _timeout, true);                
                // Checks the newest byte read by the handler against 62, the prompt byte.
                if (lastReceivedByte != 62)
                {
                    throw new OtherCharacterThanPromptReceivedException();
                }
            }
            catch (Exception e)
            {
                myException = e;
                throw myException;
            }
            finally
            {
                // RTS is released on success or failure unless the line is locked; the caught
                // exception is rethrown after this runs.
                if (lockRTSLine == false)
                {
                    serialPort.RtsEnable = false;
                }
            }                        
        }
        ///////////////////////////////////////////////////////////////////////////
        public void SeqGoToConfigurationMode()
        {
            SeqGoToConfigurationMode(timeoutByte);            
        }
        ///////////////////////////////////////////////////////////////////////////
        public void SeqLoadConfigurationMemory()
        {
            Sequence(SEQUENCES.LOAD_CONFIG_MEMORY, timeoutConfiguration, false);
        }   
        ///////////////////////////////////////////////////////////////////////////
        public void SeqSendVolatileMemory(byte _channel, byte _power, byte _destid)
        {            
            Sequence(SequenceGenerator.GenerateSequenceForVM(_channel, _power, _destid), timeoutByte, false);
        }       
        ///////////////////////////////////////////////////////////////////////////
        public int SeqSendNonVolatileMemoryChanges(ConfigurationMemory _cmLoaded, ConfigurationMemory _cmToLoad, byte[] _lockedCells)
        {                                            
            int i;            
            int mismatch = 0;  
            // Counts differences across all indices, locked cells included; _cmLoaded must have at
            // least as many cells as _cmToLoad.
            for (i = 0; i < _cmToLoad.Length; i++) {   
                if (_cmLoaded[i] != _cmToLoad[i]) {               
                    mismatch += 1;
                }
            }            
            // Returns 0 without sending anything when both memories match.
            if (mismatch == 0) {
                return 0;
            }                      
            // The generator skips locked cells. If only locked cells differ, the sequence is
            // empty, Sequence runs no steps, and the nonzero count is still returned. For example,
            // a single difference in a locked cell sends nothing and returns 1.
            string seq = SequenceGenerator.GenerateSequenceForNonVMChanges(_cmLoaded, _cmToLoad, _lockedCells);                        
            Sequence(seq, timeoutByte, false);
            return mismatch;
        }   
        ///////////////////////////////////////////////////////////////////////////
        public void SeqSendNonVolatileMemory(ConfigurationMemory _cmToLoad, byte[] _lockedCells)
        {            
            Sequence(SequenceGenerator.GenerateSequenceForNonVM(_cmToLoad, _lockedCells), timeoutByte, false);
        }        
        ///////////////////////////////////////////////////////////////////////////  
        public void SeqChangeCurrentChannel(byte _channel)
        {            
            // For example, channel 7 gives "aC #> d7 #>": send 'C', wait for a reply, send 7, wait
            // again.
            string seq = "aC #> d" + Convert.ToString(_channel) + " #>";
            Sequence(seq, timeoutByte, false);            
        }        
        ///////////////////////////////////////////////////////////////////////////
        public void SeqGetRSSI()
        {
            // Sends 'S', keeps the first reply in AwaitedByte, then waits for one more byte and
            // discards it.
            Sequence("aS #. #>", timeoutByte, false);
        }
        ///////////////////////////////////////////////////////////////////////////
        public void ResetWithoutX()
        {
            try
            {
                // Through the property this clears RtsEnable, unless the line is locked.
                RTSPinState = PinState.HIGH;                
                flagSomeDataReceived = false;
                // Ends any wait step running in Sequence, which then throws
                // WaitingInterruptedException.
                InterruptWaitingForByte();
                // Drops bytes still in the port buffers; the handler's queue is not cleared here.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();                              
            }
            catch (Exception e)
            {
            }
        }
        ///////////////////////////////////////////////////////////////////////////
        // Public methods (SEND and RECEIVED)
        ///////////////////////////////////////////////////////////////////////////        
        public void WriteByteToPort(byte _byte)
        {            
            byte[] bytes = new byte[1];
            bytes[0] = _byte;            
            // The event fires before Write, so listeners see the byte even if the write then
            // throws, for example on a closed port or after the 1000 ms write timeout.
            ByteOnPortEventHandler handler = OnByteOnPort;
            if (handler != null)
            {
                handler(this, new ByteOnPortEventArgs(_byte, ByteOnPortDirection.SENT));
            }
            serialPort.Write(bytes, 0, 1);
        }
        ///////////////////////////////////////////////////////////////////////////
        public void InterruptWaitingForByte()
        {
            // Has an effect only during a wait step, and each wait step resets the flag when it
            // starts, so a call between waits changes nothing.
            if (flagIsWaitingForByte == true)
            {
                flagInterruptWaitingForByte = true;
            }
        }
        ///////////////////////////////////////////////////////////////////////////
        // Private methods
        ///////////////////////////////////////////////////////////////////////////
        private byte GetByteToHandle()
        {
            if (bytesToHandleQueue.Count > 0)
            {                
                // The queue holds boxed bytes, which the cast unboxes.
                return (byte)bytesToHandleQueue.Dequeue();
            }
            else
            {                
                // Returns 0 on an empty queue, which cannot be told apart from a received zero
                // byte, so callers check Count first.
                return 0;
            }
        }
        ///////////////////////////////////////////////////////////////////////////
        private bool IsByteToHandle()
        {                        
            return (bytesToHandleQueue.Count > 0);
        }
        ///////////////////////////////////////////////////////////////////////////
        private void ClearBytesToHandle()
        {
            bytesToHandleQueue.Clear();
        }
    }
}
