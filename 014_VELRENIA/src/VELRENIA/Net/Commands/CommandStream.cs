/*
 * Sends and receives commands on a connected socket. On the wire a command is its operation and parameters, each
 * encoded with the settings' encoding and joined by '|', ended by a line feed; a '|', line feed or backslash inside
 * the data is escaped with a backslash (EscapeBytes). Bytes read past the end of one command are kept for the next.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VELRENIA.General;
using VELRENIA.General.Serialization;

namespace VELRENIA.Net.Commands
{
    internal sealed class CommandStream
    {
        private const byte TERMINATOR = (byte)'\n';
        private const byte SEPARATOR = (byte)'|';
        private const byte ESCAPE = (byte)'\\';

        private readonly Socket FSocket;
        private readonly Encoding FEncoding;
        private readonly ILogging FTraceLog;
        private byte[] FReceived = new byte[0];

        internal CommandStream(Socket socket, Encoding encoding, ILogging traceLog)
        {
            FSocket = socket;
            FEncoding = encoding;
            FTraceLog = traceLog;
        }

        /// <summary>
        /// Sends a command in blocks of the settings' buffer size, pausing between blocks as the settings say, and
        /// reports the bytes sent so far after each block.
        /// </summary>
        internal void Send(CommandBuilder command, CommandClientSettings settings, CommandProgressHandler progressHandler)
        {
            List<byte[]> fields = new List<byte[]>();
            fields.Add(FEncoding.GetBytes(command.Operation ?? ""));
            foreach (string parameter in command.Parameters)
            {
                fields.Add(FEncoding.GetBytes(parameter ?? ""));
            }
            byte[] payload = EscapeBytes.EscapeJoin(fields, SEPARATOR, ESCAPE);
            byte[] data = EscapeBytes.EscapeChain(new List<byte[]> { payload }, TERMINATOR, ESCAPE);
            Trace("Send", command.Operation, command.Parameters);

            FSocket.SendTimeout = settings.GetEffectiveSendTimeout();
            int sent = 0;
            while (sent < data.Length)
            {
                sent += FSocket.Send(data, sent, Math.Min(settings.BufferSize, data.Length - sent), SocketFlags.None);
                if (progressHandler != null)
                {
                    progressHandler(sent);
                }
                if (settings.InterBufferDelay > 0 && sent < data.Length)
                {
                    Thread.Sleep(settings.InterBufferDelay);
                }
            }
        }

        /// <summary>
        /// Waits up to timeout milliseconds (-1: without limit) for a whole command. Returns null when the time runs
        /// out or the other side closes the connection first.
        /// </summary>
        internal Command Receive(int timeout)
        {
            int deadline = Environment.TickCount + timeout;
            byte[] buffer = new byte[4096];
            while (!EscapeBytes.UnchainUnescapeHasOne(FReceived, TERMINATOR, ESCAPE))
            {
                int wait = timeout < 0 ? -1 : (int)Math.Min(Math.Max(0L, deadline - Environment.TickCount) * 1000L, int.MaxValue);
                if (!FSocket.Poll(wait, SelectMode.SelectRead))
                {
                    return null;
                }
                int count = FSocket.Receive(buffer);
                if (count == 0)
                {
                    return null;
                }
                FReceived = EscapeBytes.Concat(FReceived, EscapeBytes.SubByte(buffer, 0, count));
            }

            byte[] payload = EscapeBytes.UnchainUnescapeGetOne(FReceived, TERMINATOR, ESCAPE, out FReceived);
            List<byte[]> fields = EscapeBytes.SplitUnescape(payload, SEPARATOR, ESCAPE);
            string[] parameters = new string[fields.Count - 1];
            for (int i = 0; i < parameters.Length; i++)
            {
                parameters[i] = FEncoding.GetString(fields[i + 1]);
            }
            Command command = new Command(FEncoding.GetString(fields[0]), parameters);
            Trace("Receive", command.Operation, command.Parameters);
            return command;
        }

        private void Trace(string direction, string operation, string[] parameters)
        {
            if (FTraceLog != null)
            {
                FTraceLog.WriteLog(direction + ": " + operation + "(" + string.Join(", ", parameters) + ")");
            }
        }
    }
}
