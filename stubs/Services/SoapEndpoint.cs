// Part of the stand-in for the courier relay server and the licence web service.
// Answers SOAP 1.1 document/literal calls exactly as a SoapHttpClientProtocol proxy sends them: the
// messages are mapped from the proxy's own attributes (binding namespace, SoapDocumentMethod, WebMethod
// MessageName, parameter style) the way the proxy maps them, and each call goes to the target's method
// of the same name and parameter types.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Services
{
	public class SoapEndpoint
	{
		private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

		private class Operation
		{
			public MethodInfo Target;
			public XmlSerializer Request;
			public XmlSerializer Response;	// null for a one-way method
		}

		private object m_target;
		private Hashtable m_operations = new Hashtable();	// by SOAPAction

		public SoapEndpoint(Type proxyType, object target)
		{
			m_target = target;
			WebServiceBindingAttribute binding = (WebServiceBindingAttribute)Attribute.GetCustomAttribute(proxyType, typeof(WebServiceBindingAttribute));
			XmlReflectionImporter importer = new XmlReflectionImporter(binding.Namespace);
			importer.IncludeTypes(proxyType);

			foreach (MethodInfo method in proxyType.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				SoapDocumentMethodAttribute soap = (SoapDocumentMethodAttribute)Attribute.GetCustomAttribute(method, typeof(SoapDocumentMethodAttribute));
				ParameterInfo[] parameters = method.GetParameters();
				Type[] types = new Type[parameters.Length];
				for (int i = 0; i < parameters.Length; i++)
					types[i] = parameters[i].ParameterType;
				MethodInfo implementation = target.GetType().GetMethod(method.Name, types);
				// A proxy method that the target does not implement with the same name and
				// parameter types is not registered, so a call to it gets the fault for an unknown
				// SOAPAction below, where a real service would run it.
				if (soap == null || implementation == null)
					continue;

				importer.IncludeTypes(method);
				LogicalMethodInfo info = new LogicalMethodInfo(method);
				WebMethodAttribute web = (WebMethodAttribute)Attribute.GetCustomAttribute(method, typeof(WebMethodAttribute));
				string name = (web != null && web.MessageName.Length > 0) ? web.MessageName : method.Name;
				bool wrapped = soap.ParameterStyle != SoapParameterStyle.Bare;

				XmlMembersMapping request = importer.ImportMembersMapping(
					soap.RequestElementName.Length > 0 ? soap.RequestElementName : name,
					soap.RequestNamespace != null ? soap.RequestNamespace : binding.Namespace,
					Members(info.InParameters, null), wrapped, false, false, XmlMappingAccess.Read);

				Operation operation = new Operation();
				operation.Target = implementation;
				if (soap.OneWay)
					operation.Request = XmlSerializer.FromMappings(new XmlMapping[] { request })[0];
				else
				{
					XmlReflectionMember result = null;
					if (method.ReturnType != typeof(void))
					{
						result = new XmlReflectionMember();
						result.MemberName = name + "Result";
						result.MemberType = method.ReturnType;
						result.IsReturnValue = true;
						result.XmlAttributes = new XmlAttributes(info.ReturnTypeCustomAttributeProvider);
						result.XmlAttributes.XmlRoot = null;
					}
					XmlMembersMapping response = importer.ImportMembersMapping(
						soap.ResponseElementName.Length > 0 ? soap.ResponseElementName : name + "Response",
						soap.ResponseNamespace != null ? soap.ResponseNamespace : binding.Namespace,
						Members(info.OutParameters, result), wrapped, false, false, XmlMappingAccess.Write);
					XmlSerializer[] serializers = XmlSerializer.FromMappings(new XmlMapping[] { request, response });
					operation.Request = serializers[0];
					operation.Response = serializers[1];
				}
				m_operations[soap.Action] = operation;
			}
		}

		// One member a parameter, as the proxy maps them; the return value, if any, comes first.
		private static XmlReflectionMember[] Members(ParameterInfo[] parameters, XmlReflectionMember result)
		{
			ArrayList members = new ArrayList();
			if (result != null)
				members.Add(result);
			foreach (ParameterInfo parameter in parameters)
			{
				XmlReflectionMember member = new XmlReflectionMember();
				member.MemberName = parameter.Name;
				member.MemberType = parameter.ParameterType.IsByRef ? parameter.ParameterType.GetElementType() : parameter.ParameterType;
				member.XmlAttributes = new XmlAttributes(parameter);
				members.Add(member);
			}
			return (XmlReflectionMember[])members.ToArray(typeof(XmlReflectionMember));
		}

		public void Handle(HttpListenerContext context)
		{
			string action = context.Request.Headers["SOAPAction"];
			// Calls are matched only by the SOAPAction header; an ASP.NET service can also be set
			// to route by the body's first element, which this endpoint never does.
			Operation operation = (Operation)m_operations[action == null ? "" : action.Trim('"')];
			if (operation == null)
			{
				Fault(context, "No operation for SOAPAction " + action);
				return;
			}

			// A caller that stops sending its request (an issuer's transfer thread aborted in the
			// middle of a call) is cut off after a while, as a real server would, which frees its
			// connection.
			MemoryStream received = new MemoryStream();
			if (!context.Request.InputStream.CopyToAsync(received).Wait(TimeSpan.FromSeconds(10)))
			{
				context.Response.Abort();
				return;
			}
			received.Position = 0;
			object[] values;
			using (XmlReader reader = XmlReader.Create(received))
			{
				// Any soap:Header in the request is skipped unread, so a member the service binds
				// with a SoapHeader attribute would stay unset here, unlike an ASP.NET web
				// service, which fills such members from the envelope's header.
				reader.ReadToFollowing("Body", SoapNs);
				reader.ReadStartElement("Body", SoapNs);
				reader.MoveToContent();
				values = (object[])operation.Request.Deserialize(reader);
			}

			// In values fill the parameters that are not out; ref and out ones are sent back after the call.
			ParameterInfo[] parameters = operation.Target.GetParameters();
			object[] args = new object[parameters.Length];
			int next = 0;
			for (int i = 0; i < parameters.Length; i++)
				if (!parameters[i].IsOut)
					args[i] = values[next++];

			object returned;
			try
			{
				returned = operation.Target.Invoke(m_target, args);
			}
			catch (TargetInvocationException ex)
			{
				Fault(context, ex.InnerException.Message);
				return;
			}

			if (operation.Response == null)
			{
				context.Response.StatusCode = 202;
				context.Response.Close();
				return;
			}

			ArrayList reply = new ArrayList();
			if (operation.Target.ReturnType != typeof(void))
				reply.Add(returned);
			for (int i = 0; i < parameters.Length; i++)
				if (parameters[i].ParameterType.IsByRef)
					reply.Add(args[i]);

			MemoryStream body = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter writer = XmlWriter.Create(body, settings))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("soap", "Envelope", SoapNs);
				writer.WriteAttributeString("xmlns", "xsi", null, XmlSchema.InstanceNamespace);
				writer.WriteAttributeString("xmlns", "xsd", null, XmlSchema.Namespace);
				writer.WriteStartElement("Body", SoapNs);
				operation.Response.Serialize(writer, reply.ToArray());
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			Send(context, 200, body.ToArray());
		}

		private static void Fault(HttpListenerContext context, string message)
		{
			MemoryStream body = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter writer = XmlWriter.Create(body, settings))
			{
				writer.WriteStartElement("soap", "Envelope", SoapNs);
				writer.WriteStartElement("Body", SoapNs);
				writer.WriteStartElement("Fault", SoapNs);
				writer.WriteStartElement("faultcode", "");
				writer.WriteQualifiedName("Server", SoapNs);
				writer.WriteEndElement();
				writer.WriteElementString("faultstring", "", message);
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			Send(context, 500, body.ToArray());
		}

		private static void Send(HttpListenerContext context, int status, byte[] body)
		{
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
