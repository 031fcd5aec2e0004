/*
 * Lets the user pick an open work order for one vehicle and publish its brake efficiency results
 * to it over MQTT with TLS. The constructor fills the labels and starts SubscribeOBMENO, which
 * connects with a client certificate, subscribes to the incoming work-order topic and only then
 * shows the form modally. MQTT_Message_Received adds matching work orders to the combo box as
 * messages arrive. btnPublish_Click sends Create_WorkOrder_Response's JSON for the chosen work
 * order on the outgoing topic. Indexes 0, 1, 4 and 5 of the certificate property list are read, so
 * it needs at least six entries.
 */
using MQTTnet;
using MQTTnet.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace MiniPlusOBMENO
{
    public partial class frmOBMENO : Form
    {
        /// <summary>
        /// Registration to match against each incoming vehicle's "vrm"; the comparison is exact and
        /// case-sensitive.
        /// </summary>
        string rego;
        /// <summary>
        /// Index 0 is the broker host, 1 is the client id and also the site number sent back, and 5
        /// and 4 form the topics, e.g. "a" and "b" give "a/in/b" and "a/out/b".
        /// </summary>
        List<String> certificateProperties;
        /// <summary>
        /// One factory makes both the client and the subscribe options.
        /// </summary>
        MqttFactory mqttFactory = new MqttFactory();

        X509Certificate2 certificate;
        /// <summary>
        /// An efficiency of -1 means no result: the label shows N/A and that brake is left out of
        /// the published data.
        /// </summary>
        double serviceEff;
        double parkingEff;

        IMqttClient mqttClient;

        public frmOBMENO(string vrn, List<String> certProperties, X509Certificate2 cert, double serviceEfficiency, double parkingEfficiency)
        {
            InitializeComponent();

            serviceEff = serviceEfficiency;
            parkingEff = parkingEfficiency;

            lblRego.Text = Globals.languages.Translate(Phrases.LSTR_VEHICLE_REGISTRATION) + ": " + vrn;
            // A value of 72.5 shows as ": 72.5"; -1 shows as ": N/A".
            if (serviceEff != -1)
            {
                lblServiceBrake.Text = Globals.languages.Translate(Phrases.LSTR_SERVICE_EFFICIENCY) + ": " + serviceEff.ToString();
            }
            else
            {
                lblServiceBrake.Text = Globals.languages.Translate(Phrases.LSTR_SERVICE_EFFICIENCY) + ": N/A";
            }
            if (parkingEff != -1)
            {
                lblParkingBrake.Text = Globals.languages.Translate(Phrases.LSTR_PARKING_EFFICIENCY) + ": " + parkingEff.ToString();
            }
            else
            {
                lblParkingBrake.Text = Globals.languages.Translate(Phrases.LSTR_PARKING_EFFICIENCY) + ": N/A";
            }

            rego = vrn;
            certificateProperties = certProperties;
            certificate = cert;

            mqttClient = mqttFactory.CreateMqttClient();

            Translate();
            // The form is not shown here; SubscribeOBMENO opens it with ShowDialog only after
            // connecting, or closes it on failure.
            SubscribeOBMENO();
        }

        /// <summary>
        /// Declared async void so the constructor can start it without waiting; it returns to the
        /// caller at the first await.
        /// </summary>
        private async void SubscribeOBMENO()
        {
            try
            {
                // The client certificate is rebuilt from its PFX export, so the TLS options get
                // their own certificate object.
                var mqttClientOptions = new MqttClientOptionsBuilder()
                    .WithTcpServer(certificateProperties[0])
                    .WithClientId(certificateProperties[1])
                    .WithTlsOptions(new MqttClientTlsOptionsBuilder()
                    .WithClientCertificates(new List<X509Certificate2>() { new X509Certificate2(certificate.Export(X509ContentType.Pfx)) })
                    .Build())
                    .Build();

                try
                {
                    // One three-second token covers both connecting and subscribing, so together
                    // they must finish within that time.
                    using (var timeoutToken = new CancellationTokenSource(TimeSpan.FromSeconds(3)))
                    {
                        // The handler is attached before connecting, so no message delivered after
                        // the subscription can arrive without it.
                        mqttClient.ApplicationMessageReceivedAsync += MQTT_Message_Received;
                        var mqttClientConnectResult = await mqttClient.ConnectAsync(mqttClientOptions, timeoutToken.Token);

                        if (mqttClientConnectResult.ResultCode == MqttClientConnectResultCode.Success)
                        {
                            var mqttSubOptions = mqttFactory.CreateSubscribeOptionsBuilder()
                                .WithTopicFilter(
                                    f =>
                                    {
                                        f.WithTopic(certificateProperties[5] + "/in/" + certificateProperties[4]);
                                        f.WithNoLocal(false);
                                    })
                                .Build();

                            await mqttClient.SubscribeAsync(mqttSubOptions, timeoutToken.Token);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // A timeout gets its own message; any other failure falls through to the outer
                    // catch.
                    MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_ERROR_TIMEOUT) + "\r\n\r\n" + Globals.languages.Translate(Phrases.LSTR_COULD_NOT_CONNECT),
                            Globals.languages.Translate(Phrases.LSTR_CONNECTION_ERROR),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    Close();
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_COULD_NOT_CONNECT),
                                Globals.languages.Translate(Phrases.LSTR_CONNECTION_ERROR),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                Close();
                return;
            }

            // Blocks this method until the dialog closes, so the client is disposed only
            // afterwards.
            ShowDialog();
            // The dialog is closed, by Cancel or after a publish: its broker connection ends.
            mqttClient.Dispose();
        }

        /// <summary>
        /// Called on the MQTT client's thread for every message on the subscribed topic; it ignores
        /// messages that fail any check and always returns a completed task.
        /// </summary>
        private Task MQTT_Message_Received(MqttApplicationMessageReceivedEventArgs e)
        {
            // The payload is the segment's own UTF-8 bytes, from its offset.
            string payload = System.Text.Encoding.UTF8.GetString(e.ApplicationMessage.PayloadSegment.Array, e.ApplicationMessage.PayloadSegment.Offset, e.ApplicationMessage.PayloadSegment.Count);

            JObject workOrderData = JObject.Parse(payload);

            if (workOrderData.TryGetValue("vehicle", out _))
            {
                if (workOrderData.TryGetValue("workOrderState", out _))
                {
                    // Lowercasing makes "Complete" and "COMPLETE" both count as finished, so those
                    // orders are skipped.
                    if (workOrderData.GetValue("workOrderState").ToString().ToLower() != "complete")
                    {
                        // The nested "vehicle" object is read by parsing its string form again.
                        JObject vehicleData = JObject.Parse(workOrderData.GetValue("vehicle").ToString());
                        if (vehicleData.TryGetValue("vrm", out _))
                        {
                            if (vehicleData.GetValue("vrm").ToString() == rego)
                            {
                                // Items must be added on the UI thread, so a call from the MQTT
                                // thread is marshalled with Invoke.
                                if (cbWorkOrders.InvokeRequired)
                                {
                                    cbWorkOrders.Invoke(new Action(() =>
                                    {
                                        // Each matching message adds one entry; an existing test
                                        // number is not looked for first.
                                        cbWorkOrders.Items.Add(workOrderData.GetValue("testNumber").ToString());
                                    }));

                                }
                                else
                                {
                                    cbWorkOrders.Items.Add(workOrderData.GetValue("testNumber").ToString());
                                }
                            }
                        }
                    }

                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Publishing needs a selected work order; on success the dialog closes, on failure it
        /// stays open so the user can try again.
        /// </summary>
        private async void btnPublish_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbWorkOrders.SelectedIndex >= 0)
                {
                    // Publishes on the "/out/" counterpart of the subscribed "/in/" topic.
                    var applicationMessage = new MqttApplicationMessageBuilder()
                        .WithTopic(certificateProperties[5] + "/out/" + certificateProperties[4])
                        .WithPayload(Create_WorkOrder_Response())
                        .Build();

                    if ((await mqttClient.PublishAsync(applicationMessage)).IsSuccess)
                    {
                        MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_TEST_NUMBER) + " " + cbWorkOrders.Text + Globals.languages.Translate(Phrases.LSTR_HAS_BEEN_PUBLISHED),
                            Globals.languages.Translate(Phrases.LSTR_PUBLISH_SUCCESS), MessageBoxButtons.OK);

                        Close();
                    }
                    else
                    {
                        MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_TEST_NUMBER) + " " + cbWorkOrders.Text + Globals.languages.Translate(Phrases.LSTR_COULD_NOT_PUBLISH),
                                Globals.languages.Translate(Phrases.LSTR_PUBLISH_FAIL), MessageBoxButtons.OK);
                    }
                }
                else
                {
                    MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_SELECT_WORK_ORDER),
                            Globals.languages.Translate(Phrases.LSTR_NO_WORK_ORDER),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
                // Exceptions from building or sending show the same message as a refused publish.
                MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_TEST_NUMBER) + " " + cbWorkOrders.Text + Globals.languages.Translate(Phrases.LSTR_COULD_NOT_PUBLISH),
                        Globals.languages.Translate(Phrases.LSTR_PUBLISH_FAIL), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Serialized as-is, so the JSON property names match these names exactly.
        /// </summary>
        private class OBMENOResult
        {
            public string siteNumber { get; set; }
            public string testNumber { get; set; }
            public BrakeResult brakeTestResult { get; set; }
        }

        private class BrakeResult
        {
            public string serviceBrakeTestType { get; set; }
            public double serviceBrakeEfficiency { get; set; }
            public string parkingBrakeTestType { get; set; }
            public double parkingBrakeEfficiency { get; set; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// For example, serviceEff 72.5 and parkingEff -1 yield a brakeTestResult with
        /// serviceBrakeTestType "DECELEROMETER", serviceBrakeEfficiency 72.5, parkingBrakeTestType
        /// null and parkingBrakeEfficiency 0.0.
        /// </summary>
        private string Create_WorkOrder_Response()
        {
            OBMENOResult result = new OBMENOResult();
            result.siteNumber = certificateProperties[1];
            // With the drop-down list style, Text is the selected test number.
            result.testNumber = cbWorkOrders.Text;
            result.brakeTestResult = new BrakeResult();

            if (serviceEff != -1)
            {
                result.brakeTestResult.serviceBrakeTestType = "DECELEROMETER";
                result.brakeTestResult.serviceBrakeEfficiency = serviceEff;
            }

            if (parkingEff != -1)
            {
                result.brakeTestResult.parkingBrakeTestType = "DECELEROMETER";
                result.brakeTestResult.parkingBrakeEfficiency = parkingEff;
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Replaces the designer texts of the fixed labels and buttons; the vehicle and brake
        /// labels are set in the constructor.
        /// </summary>
        private void Translate()
        {
            lblWorkOrders.Text = Globals.languages.Translate(Phrases.LSTR_WORKORDER_NUMBER);
            btnPublish.Text = Globals.languages.Translate(Phrases.LSTR_PUBLISH);
            btnCancel.Text = Globals.languages.Translate(Phrases.LSTR_CANCEL);
        }
    }
}
