// Stand-in for the MQTTnet 4 client (not served for .NET Framework): the message, option and
// result types that frmOBMENO uses, with only the members it calls.
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MQTTnet.Client;

namespace MQTTnet
{
    public class MqttFactory
    {
        public IMqttClient CreateMqttClient() => new MqttClient();

        public MqttClientSubscribeOptionsBuilder CreateSubscribeOptionsBuilder() => new MqttClientSubscribeOptionsBuilder();
    }

    public class MqttApplicationMessage
    {
        public string Topic { get; internal set; }

        /// <summary>The payload, starting at offset 0 of its array.</summary>
        public ArraySegment<byte> PayloadSegment { get; internal set; }
    }

    public class MqttApplicationMessageBuilder
    {
        private readonly MqttApplicationMessage message = new MqttApplicationMessage { PayloadSegment = new ArraySegment<byte>(new byte[0]) };

        public MqttApplicationMessageBuilder WithTopic(string topic)
        {
            message.Topic = topic;
            return this;
        }

        public MqttApplicationMessageBuilder WithPayload(string payload)
        {
            message.PayloadSegment = new ArraySegment<byte>(Encoding.UTF8.GetBytes(payload));
            return this;
        }

        /// <summary>
        /// Build hands back the builder's single message object, so a later With call also changes
        /// a message already built. MQTTnet's Build makes a new message on each call.
        /// </summary>
        public MqttApplicationMessage Build() => message;
    }

    public class MqttTopicFilterBuilder
    {
        internal string Topic { get; private set; }

        public MqttTopicFilterBuilder WithTopic(string topic)
        {
            Topic = topic;
            return this;
        }

        /// <summary>No Local is an MQTT 5 option; over MQTT 3.1.1 it is not sent.</summary>
        public MqttTopicFilterBuilder WithNoLocal(bool noLocal) => this;
    }
}

namespace MQTTnet.Client
{
    public class MqttClientOptions
    {
        internal string Host { get; set; }
        internal int? Port { get; set; }
        /// <summary>
        /// ClientId starts empty in this stub, so a client built without WithClientId sends an
        /// empty identifier in CONNECT. MQTTnet's options start with a new random GUID string
        /// instead.
        /// </summary>
        internal string ClientId { get; set; } = "";
        internal MqttClientTlsOptions TlsOptions { get; set; }
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions options = new MqttClientOptions();

        /// <summary>Without a port, 8883 is used with TLS and 1883 without.</summary>
        public MqttClientOptionsBuilder WithTcpServer(string host, int? port = null)
        {
            options.Host = host;
            options.Port = port;
            return this;
        }

        public MqttClientOptionsBuilder WithClientId(string clientId)
        {
            options.ClientId = clientId;
            return this;
        }

        public MqttClientOptionsBuilder WithTlsOptions(MqttClientTlsOptions tlsOptions)
        {
            options.TlsOptions = tlsOptions;
            return this;
        }

        public MqttClientOptions Build() => options;
    }

    public class MqttClientTlsOptions
    {
        internal List<X509Certificate2> ClientCertificates { get; set; } = new List<X509Certificate2>();
    }

    public class MqttClientTlsOptionsBuilder
    {
        private readonly MqttClientTlsOptions options = new MqttClientTlsOptions();

        public MqttClientTlsOptionsBuilder WithClientCertificates(IEnumerable<X509Certificate2> certificates)
        {
            options.ClientCertificates = certificates.ToList();
            return this;
        }

        public MqttClientTlsOptions Build() => options;
    }

    public class MqttClientSubscribeOptions
    {
        internal List<string> Topics { get; } = new List<string>();
    }

    public class MqttClientSubscribeOptionsBuilder
    {
        private readonly MqttClientSubscribeOptions options = new MqttClientSubscribeOptions();

        public MqttClientSubscribeOptionsBuilder WithTopicFilter(Action<MqttTopicFilterBuilder> topicFilterBuilder)
        {
            var filter = new MqttTopicFilterBuilder();
            topicFilterBuilder(filter);
            options.Topics.Add(filter.Topic);
            return this;
        }

        public MqttClientSubscribeOptions Build() => options;
    }

    /// <summary>The MQTT 5 reason codes that the MQTT 3.1.1 CONNACK return codes 0 to 5 stand for.</summary>
    public enum MqttClientConnectResultCode
    {
        Success = 0,
        UnsupportedProtocolVersion = 132,
        ClientIdentifierNotValid = 133,
        BadUserNameOrPassword = 134,
        NotAuthorized = 135,
        ServerUnavailable = 136
    }

    public class MqttClientConnectResult
    {
        public MqttClientConnectResultCode ResultCode { get; internal set; }
    }

    public class MqttClientPublishResult
    {
        public bool IsSuccess { get; internal set; }
    }

    public class MqttApplicationMessageReceivedEventArgs
    {
        public MqttApplicationMessage ApplicationMessage { get; internal set; }
    }
}
