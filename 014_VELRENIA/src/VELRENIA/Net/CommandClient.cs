using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using VELRENIA.Net.Commands;

namespace VELRENIA.Net
{
    public class CommandClient : IDisposable
    {
        private Socket Socket { get; set; }

        private CommandClient(Socket socket, CommandClientSettings settings)
        {
            this.Socket   = socket;
            this.Settings = settings;
        }
        
        public CommandClientSettings Settings { get; private set; }

        public static CommandClient Connect(IPEndPoint remoteEndPoint)
        {
            CommandClientSettings settings = new CommandClientSettings();
            return CommandClient.Connect(remoteEndPoint, settings);
        }
        
        public static CommandClient Connect(IPEndPoint remoteEndPoint, int receiveTimeoutMs)
        {
            CommandClientSettings settings = new CommandClientSettings { ReceiveTimeout = receiveTimeoutMs };
            return CommandClient.Connect(remoteEndPoint, settings);
        }
        
        public static CommandClient Connect(IPEndPoint remoteEndPoint, int connectTimeoutMs, int receiveTimeoutMs)
        {
            CommandClientSettings settings = new CommandClientSettings { ConnectTimeout = connectTimeoutMs, ReceiveTimeout = receiveTimeoutMs };
            return CommandClient.Connect(remoteEndPoint, settings);
        }

        public static CommandClient Connect(IPEndPoint remoteEndPoint, CommandClientSettings settings)
        {
            Socket socket = new Socket(remoteEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            IAsyncResult result = socket.BeginConnect(remoteEndPoint, null, null);
            if (!result.AsyncWaitHandle.WaitOne(settings.ConnectTimeout, false))
            {
                socket.Close();
                throw new ApplicationException("Connect operation timed out.");
            }
            if (!socket.Connected)
            {
                socket.Close();
                throw new ApplicationException("Connect operation failed.");
            }
            return new CommandClient(socket, settings);
        }

        public Command Invoke(CommandBuilder message)
        {
            return Invoke(message, null);
        }

        public Command Invoke(CommandBuilder message, CommandProgressHandler progressHandler)
        {
            CommandStream stream = new CommandStream(this.Socket, Settings.Encoding, Settings.TraceLog);

            int tickCountBeforeSend = Environment.TickCount;
            stream.Send(message, this.Settings, progressHandler);
            int tickCountAfterSend = Environment.TickCount;

            Command command = stream.Receive(this.Settings.GetEffectiveReceiveTimeout(tickCountAfterSend - tickCountBeforeSend));

            if (command != null)
            {
                return command;
            }
            else
            {
                throw new TimeoutException();
            }
        }

        public void Dispose()
        {
            this.Socket.Close();
        }
    }
}
