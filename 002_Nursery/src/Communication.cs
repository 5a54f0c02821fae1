using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Nursery
{
    /// <summary>
    /// Holds the state of one receive: the socket and a buffer that takes at most 2048 bytes per
    /// read.
    /// </summary>
    public class StateObject        //   Receiving operation
    {
        public const int BufferSize = 2048;           //   Size of receive buffer
        public Socket workSocket = null;        //   Client socket
        public byte[] buffer = new byte[BufferSize];                   //   Receive buffer
        public StringBuilder sb = new StringBuilder();  //   Received data string  
    }

    //========================================================================================
    public class MsgInterface
    {
        private static readonly string IPA = Properties.Settings.Default.IPA;         //  IP address of remote computer
        private const int PORT = 1013;                //  Port of remote computer

        /// <summary>
        /// These events are static, so all MsgInterface instances share them and only one send or
        /// receive can be waited on at a time.
        /// </summary>
        private static ManualResetEvent connectDone =
            new ManualResetEvent(false);
        private static ManualResetEvent sendDone =
            new ManualResetEvent(false);
        private static ManualResetEvent receiveDone =
            new ManualResetEvent(false);

        static IPAddress ipAddress = null;
        static IPEndPoint remoteEP = null;
        /// <summary>
        /// Static and shared across instances; Receive returns whatever the last completed read
        /// stored here.
        /// </summary>
        static string response = String.Empty;
        static Socket client = null;

        //---------------------------------------------------------------------
        public string Receive()
        {
            // Reset before starting the read so a Set left over from an earlier receive cannot
            // release the wait below at once.
            receiveDone.Reset();
            try
            {
                // Create the state object.
                StateObject state = new StateObject();
                state.workSocket = client;

                // Begin receiving the data from the remote device.
                client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                    new AsyncCallback(ReceiveCallback), state);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            // Blocks the calling thread until ReceiveCallback signals, then returns the shared
            // response.
            receiveDone.WaitOne();
            return response;
        }

        //---------------------------------------------------------------------
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                StateObject state = (StateObject)ar.AsyncState;
                Socket client = state.workSocket;

                // Read data from the remote device.
                int bytesRead = client.EndReceive(ar);
                // A single read fills the response and releases the waiter; bytes beyond this one
                // read are not collected by this call.
                if (bytesRead > 0)
                {
                    state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));
                    response = state.sb.ToString();
                    receiveDone.Set();
                }
            }
            catch (Exception e)
            {
                // Errors are only written to the console, and the event is not set on this path.
                Console.WriteLine(e.ToString());
            }
        }

        //---------------------------------------------
        public bool Send(string message)
        {
            // Convert the string data to byte data using ASCII encoding.
            byte[] byteData = Encoding.ASCII.GetBytes(message);

            // Reset first so the wait below is released only by this send's callback.
            sendDone.Reset();
            // Begin sending the data to the remote device.
            client.BeginSend(byteData, 0, byteData.Length, 0,
                new AsyncCallback(SendCallback), client);
            // Blocks until SendCallback runs; the result is true whatever happened inside the
            // callback.
            sendDone.WaitOne();
            return true;
        }

        //----------------------------------------------
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                Socket client = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                int bytesSent = client.EndSend(ar);

                sendDone.Set();
            }
            catch (Exception e)
            {
                // Errors are only written to the console, and sendDone is not set on this path.
                Console.WriteLine(e.ToString());
            }
        }
        //------------------------------------------------
        public void StartClient()
        {
            // Connect to a remote device.
            try
            {
                // Establish the remote endpoint for the socket.
                ipAddress = IPAddress.Parse(IPA);
                // The host comes from the IPA setting and the port from the PORT constant above.
                remoteEP = new IPEndPoint(ipAddress, PORT);

                // Create a TCP/IP socket.
                client = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);

                // Connect to the remote endpoint.
                client.Connect(remoteEP);

                // Wait for connect.
                connectDone.WaitOne(1000);

            }
            catch (Exception e)
            {
                // On failure the error is only logged, and client may still be null or
                // unconnected.
                Console.WriteLine(e.ToString());
            }
        }
        //-------------------------------
        public void StopClient()
        {
            // Shut down both directions before Close so the connection ends in an orderly way.
            client.Shutdown(SocketShutdown.Both);
            client.Close();
        }

    } //end MsgInterface class

}   //end Nursery namespace
