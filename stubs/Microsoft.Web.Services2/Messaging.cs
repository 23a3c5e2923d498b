/*
 * Stand-in for the Microsoft.Web.Services2 messaging library, which no registry here serves: only
 * the members the parts call. It does real SOAP request-response messaging over TCP on loopback;
 * on the wire each envelope is its XML, length-prefixed by BinaryWriter.Write(string).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace Microsoft.Web.Services2.Xml {
	public class OpenAttributeUriElement {
		public OpenAttributeUriElement(Uri value) { Value = value; }
		public Uri Value { get; }
	}
}

namespace Microsoft.Web.Services2.Addressing {
	public class EndpointReference {
		public EndpointReference(Uri address) { Address = new Xml.OpenAttributeUriElement(address); }
		public Xml.OpenAttributeUriElement Address { get; }
	}
}

namespace Microsoft.Web.Services2.Messaging {
	[AttributeUsage(AttributeTargets.Method)]
	public class SoapMethodAttribute : Attribute {
		public SoapMethodAttribute(string action) { Action = action; }
		public string Action { get; }
	}

	/// <summary>
	/// The envelope holds the action and the destination in its header and one element in its body.
	/// </summary>
	public class SoapEnvelope : XmlDocument {
		const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";

		SoapEnvelope() { }

		SoapEnvelope(string action, Uri to) {
			LoadXml($"<s:Envelope xmlns:s='{Soap}'><s:Header><Action/><To/></s:Header><s:Body/></s:Envelope>");
			Header["Action"].InnerText = action;
			Header["To"].InnerText = Convert.ToString(to);
		}

		internal SoapEnvelope(string action, Uri to, object body) : this(action, to) {
			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
				new XmlSerializer(body.GetType()).Serialize(writer, body);
			Body.InnerXml = text.ToString();
		}

		XmlNode Header => DocumentElement.FirstChild;
		XmlNode Body => DocumentElement.LastChild;
		internal string Action => Header["Action"].InnerText;
		internal string To => Header["To"].InnerText;
		internal XmlElement Fault => Body["Fault", Soap];

		internal static SoapEnvelope ForFault(string text) {
			SoapEnvelope envelope = new SoapEnvelope(null, null);
			XmlElement fault = envelope.CreateElement("s", "Fault", Soap);
			fault.AppendChild(envelope.CreateElement("faultcode")).InnerText = "s:Server";
			fault.AppendChild(envelope.CreateElement("faultstring")).InnerText = text;
			envelope.Body.AppendChild(fault);
			return envelope;
		}

		public object GetBodyObject(Type type) {
			return new XmlSerializer(type).Deserialize(new XmlNodeReader(Body.FirstChild));
		}

		internal void Send(Stream stream) {
			new BinaryWriter(stream).Write(OuterXml);
		}

		internal static SoapEnvelope Receive(Stream stream) {
			SoapEnvelope envelope = new SoapEnvelope();
			envelope.LoadXml(new BinaryReader(stream).ReadString());
			return envelope;
		}
	}

	public class SoapClient {
		readonly Addressing.EndpointReference destination;

		public SoapClient() { }
		public SoapClient(Addressing.EndpointReference destination) { this.destination = destination; }

		/// <summary>
		/// Sends the request under the action of this client's method named methodName and waits for
		/// the reply; a fault in the reply is thrown as a SoapException with the fault's text.
		/// </summary>
		protected SoapEnvelope SendRequestResponse(string methodName, object request) {
			Uri to = destination.Address.Value;
			string action = GetType().GetMethod(methodName).GetCustomAttribute<SoapMethodAttribute>().Action;
			using (TcpClient tcp = new TcpClient(to.Host, SoapReceivers.PortOf(to))) {
				new SoapEnvelope(action, to, request).Send(tcp.GetStream());
				SoapEnvelope reply = SoapEnvelope.Receive(tcp.GetStream());
				if (reply.Fault != null)
					throw new SoapException(reply.Fault["faultstring"].InnerText, SoapException.ServerFaultCode);
				return reply;
			}
		}
	}

	public class SoapService {
		/// <summary>
		/// Answers with what the method whose action is the message's returns, or with a fault when
		/// there is no such method or it throws.
		/// </summary>
		internal SoapEnvelope Answer(SoapEnvelope message) {
			MethodInfo method = GetType().GetMethods()
				.FirstOrDefault(m => m.GetCustomAttribute<SoapMethodAttribute>()?.Action == message.Action);
			if (method == null)
				return SoapEnvelope.ForFault("No method answers the action " + message.Action);
			try {
				object request = message.GetBodyObject(method.GetParameters()[0].ParameterType);
				return new SoapEnvelope(message.Action + "Response", null, method.Invoke(this, new[] { request }));
			} catch (Exception e) {
				return SoapEnvelope.ForFault((e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>
	/// Listens on loopback at the port of each soap.tcp endpoint (8081 where its URI names none) and
	/// hands each message to a new instance of the type registered for the message's destination.
	/// </summary>
	public static class SoapReceivers {
		static readonly Dictionary<string, Type> receivers = new Dictionary<string, Type>();
		static readonly HashSet<int> ports = new HashSet<int>();

		internal static int PortOf(Uri uri) => uri.Port < 0 ? 8081 : uri.Port;

		public static void Add(Addressing.EndpointReference endpoint, Type type) {
			Uri uri = endpoint.Address.Value;
			lock (receivers) {
				receivers[uri.ToString()] = type;
				if (!ports.Add(PortOf(uri)))
					return;
			}
			TcpListener listener = new TcpListener(IPAddress.Loopback, PortOf(uri));
			listener.Start();
			new Thread(() => {
				while (true) {
					TcpClient client = listener.AcceptTcpClient();
					ThreadPool.QueueUserWorkItem(_ => Serve(client));
				}
			}) { IsBackground = true }.Start();
		}

		static void Serve(TcpClient client) {
			using (client) {
				SoapEnvelope message = SoapEnvelope.Receive(client.GetStream());
				Type type;
				lock (receivers)
					receivers.TryGetValue(message.To, out type);
				SoapEnvelope reply = type == null
					? SoapEnvelope.ForFault("No receiver at " + message.To)
					: ((SoapService) Activator.CreateInstance(type)).Answer(message);
				reply.Send(client.GetStream());
			}
		}
	}
}
