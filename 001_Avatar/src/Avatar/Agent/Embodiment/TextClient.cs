/*
 * Creates users on a server through an XML-RPC admin_create_user call sent over a raw HTTP/1.0
 * socket, and also provides a line-oriented TCP client. createNewUser builds the XML payload and
 * hands it to SendRequest, which wraps it in a POST, sends it asynchronously, waits on a
 * SocketState event, then gathers the reply until the connection closes; TestUserCreated and
 * GetUserUUID then read that raw reply text. Host and port are static fields set through SetIPA
 * and SetPort, so they are shared by every instance and must be set before a request. TCPPipe
 * connects to an address, reads the stream byte by byte as UTF-8, and raises OnReceiveLine for
 * each complete non-blank line and OnDisconnected when the stream ends or fails.
 */
using System;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Avatar;
using Avatar.Agent.Embodiment;
using OpenMetaverse;
using OpenMetaverse.Voice;

namespace Avatar.Agent.Embodiment
{
    public class XMLRPCHttpClient
    {
        /// <summary>
        /// Shared by all instances; requests go here only after SetIPA replaces it.
        /// </summary>
        static string host = "0.0.0.0";  // need to be assigned
        /// <summary>
        /// Set by SetPort; every instance sees the same value.
        /// </summary>
        static int port = 0;  //assigned in SetPort
        /// <summary>
        /// In milliseconds; it bounds only the wait for the send, not the wait for the reply.
        /// </summary>
        private const int TIMEOUT = 5000; //5 seconds
        // The admin's password and the one every created user gets come from App.config.
        private static readonly string PASSWORD = ConfigurationManager.AppSettings["ADMIN_PASSWORD"];
        private static readonly string USER_PASSWORD = ConfigurationManager.AppSettings["USER_PASSWORD"];
        private const string USER_EMAIL = "none@email.com";

        public XMLRPCHttpClient()
        {
        }

        /// <summary>
        /// Returns the raw HTTP reply text, or null if any step of the request throws, so pass the
        /// result to TestUserCreated or GetUserUUID rather than parsing it directly.
        /// </summary>
        public static string createNewUser(string user_firstname, string user_lastname, int start_region_x, int start_region_y)
        {
            string method = "admin_create_user";
            string payload = XMLCreateUserString(PASSWORD, user_firstname, user_lastname, USER_PASSWORD, USER_EMAIL, start_region_x, start_region_y);
            return SendRequest(host, port, TIMEOUT, payload, method);
        }
        /// <summary>
        /// A null reply, as SendRequest returns on failure, reads as not created, as does any reply
        /// without a true boolean value.
        /// </summary>
        public static bool TestUserCreated(string hostResponse)
        {
            bool result = false;
            if (hostResponse != null)
            {
                if(hostResponse.Contains("<boolean>1</boolean>"))
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns UUID.Zero only when the zero UUID appears inside two nested string tags;
        /// otherwise it takes the text of the first string element in the reply and parses it as
        /// the UUID.
        /// </summary>
        public static UUID GetUserUUID(string sample)
        {
            // tagged and untagged creation response
            string zero = "<string>00000000-0000-0000-0000-000000000000</string>";
            if(sample.Contains("<string>" + zero + "</string>"))
                        return UUID.Zero;
            
            // this comes in as raw <name> data value
            // <member> <name> Tag Name </name> <value> <string>Tag Value</string></value></member>
            // let pulling out the required fields work towards the appropriate service packet
            int start_index = 0;
            int end_index = 0;
            // first get the start index
            start_index = sample.IndexOf("<string>", start_index);
            // skip past the <string> tag
            start_index += 8;
            // The search starts after the opening tag, so it finds the closing tag of that same
            // element.
            end_index = sample.IndexOf("</string>", start_index);
            // okay the strings should be ready for transfer
            String value = "";
            value = sample.Substring(start_index, end_index - start_index);
            return new UUID(value);
        }
        private static string BuildRequestString(string method, string host, int port, string payload)
        {
            string request_host = host + ":" + port.ToString();
            string request = "";
            // Connection: close makes the server end the connection after its reply, which is what
            // lets the receive loop finish.
            request = string.Format("POST {0} HTTP/1.0\r\nHost: {1}\r\nContent-type: text/xml\r\nContent-Length: {2}\r\n" +
                                            "Connection: close\r\n\r\n{3}", method, request_host, payload.Length.ToString(), payload);

            return request;
        }
        /// <summary>
        /// Values are concatenated into the XML as they are, without escaping, and the two region
        /// coordinates go in as int members.
        /// </summary>
        private static string XMLCreateUserString(string password, string user_firstname, string user_lastname, string user_password, 
                                                    string user_email, int start_region_x, int start_region_y)
        {
            // Build the XMLString with the new bot variables
            string xmlstring = "<?xml version=\"1.0\"?>\r\n" +
             "<methodCall>\r\n" +
            "\t<methodName>admin_create_user</methodName>\r\n" +
	        "\t\t<params>\r\n" +
	        "\t\t\t<param>\r\n" +
		    "\t\t\t\t<value>\r\n" +
		    "\t\t\t\t\t<struct>\r\n" +
			"\t\t\t\t\t\t<member>\r\n" +
			"\t\t\t\t\t\t\t<name>password</name>\r\n" +
			"\t\t\t\t\t\t\t<value><string>"+password+"</string></value>\r\n" +
			"\t\t\t\t\t\t</member>\r\n" +
			"\t\t\t\t\t\t<member>\r\n" +
			"\t\t\t\t\t\t\t<name>user_firstname</name>\r\n" +
			"\t\t\t\t\t\t\t<value><string>"+user_firstname+"</string></value>\r\n" +
			"\t\t\t\t\t\t</member>\r\n" +
			"\t\t\t\t\t\t<member>\r\n" +
			"\t\t\t\t\t\t\t<name>user_lastname</name>\r\n" +
			"\t\t\t\t\t\t\t<value><string>"+user_lastname+"</string></value>\r\n" +
			"\t\t\t\t\t\t</member>\r\n" +
			"\t\t\t\t\t\t<member>\r\n" +
			"\t\t\t\t\t\t\t<name>user_password</name>\r\n" +
			"\t\t\t\t\t\t\t<value><string>"+user_password+"</string></value>\r\n" +
			"\t\t\t\t\t\t</member>\r\n" +
			"\t\t\t\t\t\t<member>\r\n" +
			"\t\t\t\t\t\t\t<name>user_email</name>\r\n" +
			"\t\t\t\t\t\t\t<value><string>"+user_email+"</string></value>\r\n" +
			"\t\t\t\t\t\t</member>\r\n" +
			"\t\t\t\t\t\t<member>\r\n" +
			"\t\t\t\t\t\t\t<name>start_region_x</name>\r\n" +
			"\t\t\t\t\t\t\t<value><int>"+start_region_x+"</int></value>\r\n" +
			"\t\t\t\t\t\t</member>\r\n" +
			"\t\t\t\t\t\t<member>\r\n" +
			"\t\t\t\t\t\t\t<name>start_region_y</name>\r\n" +
			"\t\t\t\t\t\t\t<value><int>"+start_region_y+"</int></value>\r\n" +
			"\t\t\t\t\t\t</member>\r\n" +
			"\t\t\t\t\t</struct>\r\n" +
			"\t\t\t\t</value>\r\n" +
			"\t\t\t</param>\r\n" +
			"\t\t</params>\r\n" +
			"</methodCall>";
            return xmlstring;
        }
        /// <summary>
        /// Blocks the caller throughout: the connect is synchronous and both asynchronous steps are
        /// awaited on the same SocketState event.
        /// </summary>
        public static string SendRequest(string host, int port, int timeOut, string payload, string method)
        {
            // first setup the socket for xmlrpc
            Socket xmlrpcSocket = null;
            try
            {
                xmlrpcSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                xmlrpcSocket.Blocking = true;
                // Connect resolves a host name or accepts an address string.
                xmlrpcSocket.Connect(host, port);
                SocketState state = new SocketState(xmlrpcSocket);
                string request;
                request = BuildRequestString(method, host, port, payload);
                Send(state, request);
                // Waits up to timeOut for SendCallback to set Done; if the time runs out, the code
                // goes on to receive anyway.
                state.Done.WaitOne(timeOut, false);
                // Done is a manual-reset event, so it must be cleared here or the next wait would
                // return at once.
                state.Done.Reset();

                StartReceive(state);
                // This wait has no timeout and returns only when OnReceiveData sets Done, after
                // the server closes or resets the connection.
                state.Done.WaitOne();

                // The reply includes the HTTP status line and headers as well as the XML body.
                string response = state.Data.ToString();
                return response;
            }
            catch
            {
                // Connect, send or receive errors all end here and the caller gets null.
                Console.WriteLine("ERROR: XMLRPCHttpClient.SendRequest");
                return null;
            }
            finally
            {
                // OnReceiveData closes the socket itself on completion; a socket still connected is
                // disconnected first, and one that never connected is closed too.
                if (xmlrpcSocket != null)
                {
                    if (xmlrpcSocket.Connected == true)
                        xmlrpcSocket.Disconnect(false);
                    xmlrpcSocket.Close();
                }
            }
        }

        /// <summary>
        /// Encodes as ASCII, so Content-Length, counted in characters, matches the bytes sent only
        /// while the text is ASCII.
        /// </summary>
        private static void Send(SocketState state, string data)
        {
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            state.Socket.BeginSend(buffer, 0, buffer.Length, 0, new AsyncCallback(SendCallback), state);
        }

        /// <summary>
        /// Signals SendRequest once the send completes; on an error Done stays unset and
        /// SendRequest waits out its timeout.
        /// </summary>
        private static void SendCallback(IAsyncResult ar)
        {
            SocketState state = null;
            Socket socket = null;
            try
            {
                state = ar.AsyncState as SocketState;
                socket = state.Socket;
                socket.EndSend(ar);
                state.Done.Set();
            }
            catch
            {
                Console.WriteLine("ERROR: XMLRPCHttpClient.SendCallBack");
            }
        }
        /// <summary>
        /// Writes the static host, so the change applies to every instance.
        /// </summary>
        public void SetIPA(string newHost)
        {
            host = newHost;
        }
        /// <summary>
        /// Parses the text as an int; non-numeric text throws FormatException.
        /// </summary>
        public void SetPort(string newPort)
        {
            port = int.Parse(newPort);
        }

        /// <summary>
        /// A null state starts nothing.
        /// </summary>
        private static void StartReceive(SocketState state)
        {
            if (null == state)
                return;
            state.Socket.BeginReceive(state.ReadBuffer, 0, state.ReadBuffer.Length, 0, new AsyncCallback(OnReceiveData), state);
        }

        /// <summary>
        /// Receives a chunk at a time into the shared buffer, appends it to Data and reissues the
        /// receive until a read returns zero bytes.
        /// </summary>
        private static void OnReceiveData(IAsyncResult result)
        {
            SocketState state = null;
            Socket active_socket = null;
            int bytes_read = 0;

            if (null == result)
                return;

            if (null == (state = result.AsyncState as SocketState))
                return;

            active_socket = state.Socket;

            try
            {
                bytes_read = active_socket.EndReceive(result);
            }
            catch
            {
                // A reset ends the receive as a close does, with what has arrived so far.
            }
            // Each chunk is decoded as ASCII on its own, since the read buffer is reused for the
            // next receive.
            if (0 != bytes_read)
            {
                state.Data.Append(Encoding.ASCII.GetString(state.ReadBuffer, 0, bytes_read));
                // Chains the next receive with the same state, so Data keeps growing until the
                // close.
                active_socket.BeginReceive(state.ReadBuffer, 0, state.ReadBuffer.Length, 0, new AsyncCallback(OnReceiveData), state);
            }
            else
            {
                // Done is set at the close, with or without data received.
                state.Socket.Close();
                state.Done.Set();
            }
        }
        private void Template()
        {
        }

    }

 
    // SocketState is just a class to hold the connection
    // socket and synchronization information
    class SocketState
    {
        /// <summary>
        /// Size of each receive chunk; replies longer than this arrive over several callbacks.
        /// </summary>
        public const int BUFFER_SIZE = 1024;
        public Socket Socket = null;
        public byte[] ReadBuffer;
        public StringBuilder Data;
        /// <summary>
        /// Starts unset; SendRequest waits on it twice, once for the send and once for the end of
        /// the reply.
        /// </summary>
        public ManualResetEvent Done;

        /// <summary>
        /// Every state gets its own buffer, text builder and event, so concurrent requests do not
        /// share them.
        /// </summary>
        public SocketState()
        {
            Socket = null;
            ReadBuffer = new byte[BUFFER_SIZE];
            Data = new StringBuilder();
            Done = new ManualResetEvent(false);
        }
        public SocketState(Socket socket) : this()
        {
            Socket = socket;
        }
        private void Template()
        {
        }

    }



}

namespace OpenMetaverse.Voice
{
    /// <summary>
    /// Once connected, keeps one receive outstanding at a time and turns incoming bytes into line
    /// events.
    /// </summary>
    public class TCPPipe
    {
        protected class SocketPacket
        {
            public System.Net.Sockets.Socket TCPSocket;
            /// <summary>
            /// One byte per receive, so each callback decodes at most one byte.
            /// </summary>
            public byte[] DataBuffer = new byte[1];
        }

        /// <summary>
        /// Separator for cutting off the zero characters left at the end of each decoded chunk.
        /// </summary>
        private static char[] splitNull = new char[1] { (char)0 };
        /// <summary>
        /// With any of these as line ends, a \r\n pair splits into a line and an empty piece, and
        /// empty pieces are never raised.
        /// </summary>
        private static string[] splitLines = new string[] { "\r", "\n", "\r\n" };

        protected System.Net.Sockets.Socket _TCPSocket;
        protected IAsyncResult _Result;
        protected System.AsyncCallback _Callback;
        /// <summary>
        /// Holds the text of the current line until a line break arrives.
        /// </summary>
        protected string _Buffer = String.Empty;
        /// <summary>
        /// One decoder for the pipe keeps the first bytes of a character until the rest arrive.
        /// </summary>
        protected System.Text.Decoder _Decoder = System.Text.Encoding.UTF8.GetDecoder();

        public delegate void OnReceiveLineCallback(string line);
        public event OnReceiveLineCallback OnReceiveLine;

        public delegate void OnDisconnectedCallback(System.Net.Sockets.SocketException se);
        public event OnDisconnectedCallback OnDisconnected;

        /// <summary>
        /// False before the first Connect and after the socket drops or disconnects.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (_TCPSocket != null && _TCPSocket.Connected)
                    return true;
                else
                    return false;
            }
        }

        public TCPPipe()
        {
        }

        #region Public methods

        /// <summary>
        /// Returns null on success and otherwise returns the SocketException rather than throwing
        /// it.
        /// </summary>
        public System.Net.Sockets.SocketException Connect(string address, int port)
        {
            // Reconnecting first disconnects and closes the current socket.
            if (_TCPSocket != null && _TCPSocket.Connected)
                Disconnect();
            if (_TCPSocket != null)
                _TCPSocket.Close();

            try
            {
                System.Net.IPAddress ip;
                // Text that is not a literal address goes through DNS, and the first address
                // returned is used.
                if (!System.Net.IPAddress.TryParse(address, out ip))
                {
                    System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(address);
                    ip = ips[0];
                }

                // The socket matches the address family of the chosen address, so IPv4 and IPv6
                // both work.
                _TCPSocket = new System.Net.Sockets.Socket(ip.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                System.Net.IPEndPoint ipEnd = new System.Net.IPEndPoint(ip, port);
                _TCPSocket.Connect(ipEnd);

                if (_TCPSocket.Connected)
                {
                    // Starts the receive loop only after a successful connect.
                    WaitForData();
                    return null;
                }
                else
                {
                    // Reached when Connect returns without an exception but the socket reports it
                    // is not connected.
                    return new System.Net.Sockets.SocketException(10000);
                }
            }
            catch (System.Net.Sockets.SocketException se)
            {
                return se;
            }
        }

        /// <summary>
        /// Passes true so the socket may be reused; it throws if Connect never created one.
        /// </summary>
        public void Disconnect()
        {
            _TCPSocket.Disconnect(true);
        }

        /// <summary>
        /// Sends the bytes unchanged; throws InvalidOperationException while not connected.
        /// </summary>
        public void SendData(byte[] data)
        {
            if (Connected)
                _TCPSocket.Send(data);
            else
                throw new InvalidOperationException("socket is not connected");
        }

        /// <summary>
        /// Appends a single \n and encodes as ASCII, so characters outside ASCII become replacement
        /// bytes.
        /// </summary>
        public void SendLine(string message)
        {
            if (Connected)
            {
                byte[] data = System.Text.Encoding.ASCII.GetBytes(message + '\n');
                _TCPSocket.Send(data);
            }
            else
            {
                throw new InvalidOperationException("socket is not connected");
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Called after a connect and after each received byte, so only one receive is ever
        /// pending.
        /// </summary>
        private void WaitForData()
        {
            try
            {
                // The delegate is created once and reused for every receive.
                if (_Callback == null)
                    _Callback = new System.AsyncCallback(OnDataReceived);

                // A new one-byte packet each time carries the socket and buffer to the callback.
                SocketPacket theSocPkt = new SocketPacket();
                theSocPkt.TCPSocket = _TCPSocket;

                // Start listening to the data asynchronously
                _Result = _TCPSocket.BeginReceive(theSocPkt.DataBuffer,
                    0, theSocPkt.DataBuffer.Length,
                    System.Net.Sockets.SocketFlags.None,
                    _Callback, theSocPkt);
            }
            catch (System.Net.Sockets.SocketException se)
            {
                Console.WriteLine(se.Message);
                if (OnDisconnected != null)
                    OnDisconnected(se);
            }
        }

        /// <summary>
        /// Appends the decoded text to _Buffer and raises a line for each complete piece before the
        /// last line break.
        /// </summary>
        private void ReceiveData(string data)
        {
            // With no subscriber the text is discarded rather than buffered.
            if (OnReceiveLine == null)
                return;

            // The received message is often not terminated by null, if that is the case,
            // remove the zeros.
            string[] nulls = data.Split(splitNull);
            // Keeps only the text before the first zero character, e.g. a received "A" decodes to
            // "A\0" and adds "A"; an incomplete character decodes to zeros and adds nothing.
            _Buffer += nulls[0];

            // Check to see if any messages can be parsed
            string[] lines = _Buffer.Split(splitLines, StringSplitOptions.None);

            // A single piece means no line break yet, so the whole buffer waits.
            if (lines.Length > 1)
            {
                // Unless a few special cases, the last part is the start of a new
                // incomplete message, so that should be kept in the buffer.
                int i;
                // E.g. "abc\r" splits into "abc" and "", raising "abc"; a following "\n" then
                // gives two empty pieces and raises nothing.
                for (i = 0; i < lines.Length - 1; i++)
                {
                    // Ignore empty lines, only send ones with atleast a character
                    if (lines[i].Trim().Length > 0)
                        OnReceiveLine(lines[i]);
                }

                // After the loop i indexes the last piece, the unfinished line, which becomes the
                // new buffer.
                _Buffer = lines[i];
            }
        }

        /// <summary>
        /// Runs for each received byte: decodes it, passes the text on, then asks for the next
        /// byte.
        /// </summary>
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {
                SocketPacket theSockId = (SocketPacket)asyn.AsyncState;

                // End the data waiting for the connection
                int iBytesRead = theSockId.TCPSocket.EndReceive(asyn);
                // Zero bytes: the remote end closed the connection, which carries no error.
                if (iBytesRead == 0)
                {
                    // A null argument tells subscribers the close came with no socket error; the
                    // receive loop stops here.
                    if (OnDisconnected != null)
                        OnDisconnected(null);
                    return;
                }

                // Create a buffer to store the data
                char[] charBuffer = new char[iBytesRead + 1];

                // The character array has one more slot than the bytes read, so decoded text is
                // always followed by at least one zero that ReceiveData cuts off.
                _Decoder.GetChars(theSockId.DataBuffer, 0, iBytesRead, charBuffer, 0);
                string data = new string(charBuffer);
                ReceiveData(data);
                // Continue receiving
                WaitForData();
            }
            catch (ObjectDisposedException)
            {
                // The loop ends here without raising OnDisconnected.
                System.Console.WriteLine("WARNING: Socket closed unexpectedly");
            }
            catch(System.Net.Sockets.SocketException se)
            {
                // Subscribers hear of the error only when the socket no longer reports a
                // connection; otherwise the loop simply stops.
                if (!_TCPSocket.Connected)
                {
                    if (OnDisconnected != null)
                        OnDisconnected(se);
                }
            }
        }


        #endregion
    }
}
