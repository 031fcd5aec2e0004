// Stand-in for the MQTTnet 4 client (not served for .NET Framework): an MQTT 3.1.1 client over
// TCP, through TLS when TLS options are given, with QoS 0 publish and subscribe.
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace MQTTnet.Client
{
    public interface IMqttClient : IDisposable
    {
        /// <summary>Raised, off the caller's thread, for each PUBLISH the broker sends.</summary>
        event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;

        Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default);

        Task SubscribeAsync(MqttClientSubscribeOptions options, CancellationToken cancellationToken = default);

        Task<MqttClientPublishResult> PublishAsync(MqttApplicationMessage applicationMessage, CancellationToken cancellationToken = default);
    }

    internal sealed class MqttClient : IMqttClient
    {
        private const byte Connect = 1, ConnAck = 2, Publish = 3, Subscribe = 8, SubAck = 9;

        private TcpClient tcp;
        private Stream stream;
        private readonly SemaphoreSlim writeLock = new SemaphoreSlim(1, 1);
        private readonly Dictionary<ushort, TaskCompletionSource<bool>> pendingSubscriptions = new Dictionary<ushort, TaskCompletionSource<bool>>();
        private ushort lastPacketId;

        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;

        public async Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default)
        {
            tcp = new TcpClient();
            // Cancelling closes the socket, which ends whatever connect, handshake or read is waiting.
            using (cancellationToken.Register(() => tcp.Close()))
            {
                try
                {
                    int port = options.Port ?? (options.TlsOptions != null ? 8883 : 1883);
                    await tcp.ConnectAsync(options.Host, port).ConfigureAwait(false);
                    stream = tcp.GetStream();
                    if (options.TlsOptions != null)
                    {
                        // No validation callback: the server's certificate is checked as SslStream
                        // does by default, its chain and its name.
                        var tls = new SslStream(stream, false);
                        var clientCertificates = new X509CertificateCollection(options.TlsOptions.ClientCertificates.ToArray());
                        await tls.AuthenticateAsClientAsync(options.Host, clientCertificates, SslProtocols.Tls12, false).ConfigureAwait(false);
                        stream = tls;
                    }

                    // Protocol "MQTT" level 4 (3.1.1), clean session, no keep-alive.
                    var connect = new List<byte>();
                    AddString(connect, "MQTT");
                    // A keep-alive of 0 means the client never sends PINGREQ and the broker
                    // applies no idle timeout. MQTTnet's options default to a nonzero keep-alive.
                    connect.AddRange(new byte[] { 4, 0x02, 0, 0 });
                    AddString(connect, options.ClientId);
                    await WritePacketAsync(Connect << 4, connect).ConfigureAwait(false);

                    var (type, body) = await ReadPacketAsync().ConfigureAwait(false);
                    if (type != ConnAck || body.Length < 2)
                        throw new IOException("The broker did not answer CONNECT with CONNACK.");
                    var resultCode = body[1] switch
                    {
                        0 => MqttClientConnectResultCode.Success,
                        1 => MqttClientConnectResultCode.UnsupportedProtocolVersion,
                        2 => MqttClientConnectResultCode.ClientIdentifierNotValid,
                        4 => MqttClientConnectResultCode.BadUserNameOrPassword,
                        5 => MqttClientConnectResultCode.NotAuthorized,
                        _ => MqttClientConnectResultCode.ServerUnavailable
                    };
                    if (resultCode == MqttClientConnectResultCode.Success)
                        _ = Task.Run(ReceiveAsync);
                    return new MqttClientConnectResult { ResultCode = resultCode };
                }
                catch (Exception) when (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }
        }

        public async Task SubscribeAsync(MqttClientSubscribeOptions options, CancellationToken cancellationToken = default)
        {
            ushort packetId = NextPacketId();
            var subAck = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (pendingSubscriptions)
                pendingSubscriptions[packetId] = subAck;

            var subscribe = new List<byte> { (byte)(packetId >> 8), (byte)packetId };
            foreach (string topic in options.Topics)
            {
                AddString(subscribe, topic);
                subscribe.Add(0);   // QoS 0
            }
            using (cancellationToken.Register(() => subAck.TrySetCanceled()))
            {
                await WritePacketAsync(Subscribe << 4 | 0x02, subscribe).ConfigureAwait(false);
                await subAck.Task.ConfigureAwait(false);
            }
        }

        public async Task<MqttClientPublishResult> PublishAsync(MqttApplicationMessage applicationMessage, CancellationToken cancellationToken = default)
        {
            // The cancellation token is never used, so cancelling does not stop a publish, unlike
            // in MQTTnet.
            var publish = new List<byte>();
            AddString(publish, applicationMessage.Topic);
            publish.AddRange(applicationMessage.PayloadSegment);
            await WritePacketAsync(Publish << 4, publish).ConfigureAwait(false);
            // At QoS 0 the broker sends no acknowledgement: a message written is a message sent.
            return new MqttClientPublishResult { IsSuccess = true };
        }

        private async Task ReceiveAsync()
        {
            try
            {
                while (true)
                {
                    var (type, body) = await ReadPacketAsync().ConfigureAwait(false);
                    if (type == Publish)
                    {
                        // The body is read as a QoS 0 PUBLISH, with no packet identifier, and the
                        // QoS and retain bits of the first byte are dropped. The subscriptions
                        // here ask for QoS 0; MQTTnet reads those bits and acknowledges QoS 1 and
                        // 2.
                        int topicLength = body[0] << 8 | body[1];
                        string topic = Encoding.UTF8.GetString(body, 2, topicLength);
                        var payload = body.Skip(2 + topicLength).ToArray();
                        var args = new MqttApplicationMessageReceivedEventArgs
                        {
                            ApplicationMessage = new MqttApplicationMessage { Topic = topic, PayloadSegment = new ArraySegment<byte>(payload) }
                        };
                        foreach (Func<MqttApplicationMessageReceivedEventArgs, Task> handler in ApplicationMessageReceivedAsync?.GetInvocationList() ?? new Delegate[0])
                        {
                            // As in MQTTnet, a handler that throws does not end the connection.
                            try { await handler(args).ConfigureAwait(false); }
                            catch (Exception) { }
                        }
                    }
                    else if (type == SubAck)
                    {
                        ushort packetId = (ushort)(body[0] << 8 | body[1]);
                        TaskCompletionSource<bool> subAck;
                        lock (pendingSubscriptions)
                        {
                            pendingSubscriptions.TryGetValue(packetId, out subAck);
                            pendingSubscriptions.Remove(packetId);
                        }
                        // A refused filter (code 0x80) makes SubscribeAsync throw IOException
                        // here. MQTTnet's SubscribeAsync instead returns a result that lists each
                        // filter's reason code.
                        if (body.Skip(2).Any(code => code == 0x80))
                            subAck?.TrySetException(new IOException("The broker refused the subscription."));
                        else
                            subAck?.TrySetResult(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // The connection is gone: whatever still waits for an answer fails.
                lock (pendingSubscriptions)
                {
                    // Nothing else reports the lost connection: this stub has no counterpart of
                    // MQTTnet's DisconnectedAsync event.
                    foreach (var subAck in pendingSubscriptions.Values)
                        subAck.TrySetException(ex);
                    pendingSubscriptions.Clear();
                }
            }
        }

        /// <summary>Closes the connection, which ends the receiving loop.</summary>
        public void Dispose()
        {
            stream?.Dispose();
            tcp?.Close();
        }

        private ushort NextPacketId()
        {
            lock (pendingSubscriptions)
            {
                lastPacketId = (ushort)(lastPacketId % ushort.MaxValue + 1);
                return lastPacketId;
            }
        }

        private static void AddString(List<byte> packet, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            packet.Add((byte)(bytes.Length >> 8));
            packet.Add((byte)bytes.Length);
            packet.AddRange(bytes);
        }

        private async Task WritePacketAsync(int firstByte, List<byte> body)
        {
            var packet = new List<byte> { (byte)firstByte };
            // Remaining length: seven bits a byte, the high bit set while more bytes follow.
            int length = body.Count;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                packet.Add(length > 0 ? (byte)(digit | 0x80) : digit);
            } while (length > 0);
            packet.AddRange(body);

            await writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                await stream.WriteAsync(packet.ToArray(), 0, packet.Count).ConfigureAwait(false);
                await stream.FlushAsync().ConfigureAwait(false);
            }
            finally
            {
                writeLock.Release();
            }
        }

        private async Task<(int Type, byte[] Body)> ReadPacketAsync()
        {
            byte[] first = await ReadExactlyAsync(1).ConfigureAwait(false);
            int length = 0, multiplier = 1;
            byte digit;
            do
            {
                digit = (await ReadExactlyAsync(1).ConfigureAwait(false))[0];
                length += (digit & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((digit & 0x80) != 0);
            return (first[0] >> 4, await ReadExactlyAsync(length).ConfigureAwait(false));
        }

        private async Task<byte[]> ReadExactlyAsync(int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = await stream.ReadAsync(buffer, read, count - read).ConfigureAwait(false);
                if (n == 0)
                    throw new IOException("The broker closed the connection.");
                read += n;
            }
            return buffer;
        }
    }
}
