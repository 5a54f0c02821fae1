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
        /// Static and shared across instances; Receive clears it first, so a receive that fails
        /// or ends with the connection's close before any data returns null.
        /// </summary>
        static string response = String.Empty;
        /// <summary>
        /// Set by SendCallback: true only when the send completed.
        /// </summary>
        static bool sendCompleted = false;
        static Socket client = null;

        //---------------------------------------------------------------------
        public string Receive()
        {
            // Reset before starting the read so a Set left over from an earlier receive cannot
            // release the wait below at once.
            receiveDone.Reset();
            response = null;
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
                receiveDone.Set();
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
                // Reads go on while more of the reply has already arrived; then, or at the close
                // (zero bytes), the waiter is released with what was collected.
                if (bytesRead > 0)
                {
                    state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));
                    response = state.sb.ToString();
                    if (client.Available > 0)
                    {
                        client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                            new AsyncCallback(ReceiveCallback), state);
                        return;
                    }
                }
                receiveDone.Set();
            }
            catch (Exception e)
            {
                // Errors are written to the console and release the waiter.
                Console.WriteLine(e.ToString());
                receiveDone.Set();
            }
        }

        //---------------------------------------------
        public bool Send(string message)
        {
            // Convert the string data to byte data using ASCII encoding.
            byte[] byteData = Encoding.ASCII.GetBytes(message);

            // Reset first so the wait below is released only by this send's callback.
            sendDone.Reset();
            sendCompleted = false;
            try
            {
                // Begin sending the data to the remote device.
                client.BeginSend(byteData, 0, byteData.Length, 0,
                    new AsyncCallback(SendCallback), client);
            }
            catch (Exception)
            {
                // A socket that is closed or not connected sends nothing.
                return false;
            }
            // Blocks until SendCallback runs; the result tells whether the send completed.
            sendDone.WaitOne();
            return sendCompleted;
        }

        //----------------------------------------------
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                Socket client = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                client.EndSend(ar);

                sendCompleted = true;
                sendDone.Set();
            }
            catch (Exception e)
            {
                // Errors are written to the console and release Send, which then returns false.
                Console.WriteLine(e.ToString());
                sendDone.Set();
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
                // On failure the error is logged and the unconnected socket closed, so Send
                // returns false and Receive null.
                Console.WriteLine(e.ToString());
                if (client != null)
                    client.Close();
            }
        }
        //-------------------------------
        public void StopClient()
        {
            // Shut down both directions before Close so the connection ends in an orderly way; a
            // socket that is not connected, or already reset, has nothing to shut down.
            try
            {
                client.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            client.Close();
        }

    } //end MsgInterface class

}   //end Nursery namespace
