/*
 * Adds Connect overloads to Socket that give up after a timeout. Each overload starts BeginConnect
 * with its own address form and passes the pending attempt to AsyncConnect, which waits for it and
 * then completes it.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace VELRENIA.General.FTP
{
    public static class SocketExtensions
    {
        public static void Connect(this Socket socket, string host, int port, TimeSpan timeout)
        {
            AsyncConnect(socket, (s, a, o) => s.BeginConnect(host, port, a, o), timeout);
        }

        public static void Connect(this Socket socket, IPEndPoint nIPEndPoint, TimeSpan timeout)
        {
            AsyncConnect(socket, (s, a, o) => s.BeginConnect(nIPEndPoint, a, o), timeout);
        }

        public static void Connect(this Socket socket, IPAddress[] addresses, int port, TimeSpan timeout)
        {
            AsyncConnect(socket, (s, a, o) => s.BeginConnect(addresses, port, a, o), timeout);
        }

        private static void AsyncConnect(Socket socket, Func<Socket, AsyncCallback, object, IAsyncResult> connect, TimeSpan timeout)
        {
            var ar = connect(socket, null, null);
            // If the wait handle is not signalled within timeout, a plain Exception is thrown and
            // EndConnect is not called. Otherwise EndConnect raises any SocketException from the
            // attempt, while an ObjectDisposedException is caught and the method returns normally.
            if (!ar.AsyncWaitHandle.WaitOne(timeout))
                throw new Exception("Timed out waiting on server to respond.");

            try
            {
                socket.EndConnect(ar);
            }
            catch (SocketException)
            {
                throw;
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
