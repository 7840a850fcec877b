/*
 * Serves the public instance methods that a target object declares as commands over TCP. Each connection is served
 * on its own thread: every command received is handed to the CommandHandler of the method with the command's
 * operation name (case-insensitive), and the handler's result is sent back. An unknown operation is answered
 * with "NOk" and a message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace VELRENIA.Net.Commands
{
    public sealed class CommandServer : IDisposable
    {
        private readonly object FTarget;
        private readonly Dictionary<string, CommandHandler> FHandlers = new Dictionary<string, CommandHandler>(StringComparer.OrdinalIgnoreCase);
        private readonly TcpListener FListener;
        private readonly CommandClientSettings FSettings = new CommandClientSettings();

        public CommandServer(object target, IPEndPoint localEndPoint)
        {
            FTarget = target;
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (!method.IsSpecialName)
                {
                    FHandlers[method.Name] = new CommandHandler(method);
                }
            }
            FListener = new TcpListener(localEndPoint);
        }

        /// <summary>
        /// The address the server listens on, once started.
        /// </summary>
        public IPEndPoint LocalEndPoint
        {
            get { return (IPEndPoint)FListener.LocalEndpoint; }
        }

        public void Start()
        {
            FListener.Start();
            new Thread(AcceptConnections) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            FListener.Stop();
        }

        private void AcceptConnections()
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = FListener.AcceptSocket();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                new Thread(() => Serve(socket)) { IsBackground = true }.Start();
            }
        }

        private void Serve(Socket socket)
        {
            using (socket)
            {
                CommandStream stream = new CommandStream(socket, FSettings.Encoding, FSettings.TraceLog);
                try
                {
                    Command request;
                    while ((request = stream.Receive(CommandClientSettings.TIMEOUT_INFINITE)) != null)
                    {
                        CommandBuilder response;
                        CommandHandler handler;
                        if (FHandlers.TryGetValue(request.Operation, out handler))
                        {
                            CommandContext.Current = new CommandContext(request);
                            try
                            {
                                response = handler.Invoke(FTarget, CommandContext.Current);
                            }
                            finally
                            {
                                CommandContext.Current = null;
                            }
                        }
                        else
                        {
                            response = new CommandBuilder(request.Operation, "NOk", "Unknown command '" + request.Operation + "'");
                        }
                        stream.Send(response, FSettings, null);
                    }
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>
        /// The command being handled. A command method may set <see cref="Response"/> (through
        /// <see cref="Current"/>) to answer with it instead of its return value.
        /// </summary>
        public sealed class CommandContext
        {
            [ThreadStatic]
            private static CommandContext FCurrent;

            internal CommandContext(Command request)
            {
                Request = request;
            }

            /// <summary>
            /// The context of the command that this thread is handling, or null.
            /// </summary>
            public static CommandContext Current
            {
                get { return FCurrent; }
                internal set { FCurrent = value; }
            }

            public Command Request { get; private set; }

            public CommandBuilder Response { get; set; }
        }
    }
}
