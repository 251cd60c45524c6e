/*
 * Asks SQL Server Browser services (UDP 1434) for the instances they serve (SSRP: CLNT_UCAST_EX to
 * one host, CLNT_BCAST_EX to the local network).
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace AlraLio.Utility.DB
{
    public static class SqlBrowserClient
    {
        public const int BROWSER_PORT = 1434;
        private const byte CLNT_BCAST_EX = 0x02;
        private const byte CLNT_UCAST_EX = 0x03;
        private const byte SVR_RESP = 0x05;

        /// <summary>
        /// The instances that the host's Browser service lists, each as its key/value pairs
        /// (ServerName, InstanceName, tcp, ...). No answer within the timeout gives an empty list.
        /// </summary>
        public static List<Dictionary<String, String>> AskHost(String host, int timeoutMs)
        {
            List<Dictionary<String, String>> result = new List<Dictionary<String, String>>();
            foreach (IPAddress address in Dns.GetHostAddresses(host))
            {
                if (address.AddressFamily != AddressFamily.InterNetwork)
                    continue;
                result.AddRange(Ask(new IPEndPoint(address, BROWSER_PORT), CLNT_UCAST_EX, false, timeoutMs));
                if (result.Count > 0)
                    break;
            }
            return result;
        }

        /// <summary>
        /// The instances that answer a broadcast on the local network within the timeout.
        /// </summary>
        public static List<Dictionary<String, String>> AskNetwork(int timeoutMs)
        {
            return Ask(new IPEndPoint(IPAddress.Broadcast, BROWSER_PORT), CLNT_BCAST_EX, true, timeoutMs);
        }

        private static List<Dictionary<String, String>> Ask(IPEndPoint target, byte request, bool broadcast, int timeoutMs)
        {
            List<Dictionary<String, String>> instances = new List<Dictionary<String, String>>();
            using (UdpClient client = new UdpClient())
            {
                client.EnableBroadcast = broadcast;
                client.Client.ReceiveTimeout = timeoutMs;
                try
                {
                    client.Send(new byte[] { request }, 1, target);
                    DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
                    do
                    {
                        IPEndPoint from = null;
                        byte[] answer = client.Receive(ref from);
                        if (answer.Length > 3 && answer[0] == SVR_RESP)
                            instances.AddRange(Parse(Encoding.ASCII.GetString(answer, 3, answer.Length - 3)));
                    } while (broadcast && DateTime.Now < end);
                }
                catch (SocketException)
                {
                    // No (more) answers within the timeout, or the network refuses the request.
                }
            }
            return instances;
        }

        /// <summary>
        /// "ServerName;A;InstanceName;B;...;;ServerName;..." with ";;" ending each instance.
        /// </summary>
        private static List<Dictionary<String, String>> Parse(String text)
        {
            List<Dictionary<String, String>> instances = new List<Dictionary<String, String>>();
            foreach (String record in text.Split(new String[] { ";;" }, StringSplitOptions.RemoveEmptyEntries))
            {
                String[] parts = record.Split(';');
                Dictionary<String, String> instance = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i + 1 < parts.Length; i += 2)
                    instance[parts[i]] = parts[i + 1];
                if (instance.ContainsKey("InstanceName"))
                    instances.Add(instance);
            }
            return instances;
        }
    }
}
