/*
 * Defines the XML message types of the urn:math calculator and the service that answers them.
 * Every request carries x and y and every response carries result, all as namespace-qualified
 * elements. Each subclass only fixes the root element name, such as add or addResponse, which ties
 * one body element to one operation. MathService inherits SoapService. The action string on each
 * method selects it, its request type is read from the message body, and its returned response is
 * written back.
 */
using System.Xml.Serialization;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Messaging;

	[XmlRoot(Namespace="urn:math", IsNullable=false)]
	[XmlType(Namespace="urn:math")]
	public class MathRequest {
		/// <summary>
		/// Qualified form means x and y must carry the urn:math namespace; an unqualified element
		/// will not bind, and the field stays 0.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public double x;
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public double y;
	}
	/// <summary>
	/// The add root name maps the body element to AddRequest; the subclass adds no fields of its
	/// own.
	/// </summary>
	[XmlRoot("add", Namespace="urn:math", IsNullable=false), XmlType(Namespace="urn:math")]
	public class AddRequest : MathRequest { } 
	[XmlRoot("sub", Namespace="urn:math", IsNullable=false), XmlType(Namespace="urn:math")]
	public class SubRequest : MathRequest { } 
	[XmlRoot("mul", Namespace="urn:math", IsNullable=false), XmlType(Namespace="urn:math")]
	public class MulRequest : MathRequest { }
	[XmlRoot("div", Namespace="urn:math", IsNullable=false), XmlType(Namespace="urn:math")]
	public class DivRequest : MathRequest { }

	[XmlRoot(Namespace="urn:math", IsNullable=false)]
	[XmlType(Namespace="urn:math")]
	public class MathResponse {
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public double result;
	}
	/// <summary>
	/// Each response type names its root after its request, so add is answered by addResponse.
	/// </summary>
	[XmlRoot("addResponse", Namespace="urn:math", IsNullable=false), XmlType(Namespace="urn:math")]
	public class AddResponse : MathResponse { } 
	[XmlRoot("subResponse", Namespace="urn:math", IsNullable=false), XmlType(Namespace="urn:math")]
	public class SubResponse : MathResponse { } 
	[XmlRoot("mulResponse", Namespace="urn:math", IsNullable=false), XmlType(Namespace="urn:math")]
	public class MulResponse : MathResponse { }
	[XmlRoot("divResponse", Namespace="urn:math", IsNullable=false), XmlType(Namespace="urn:math")]
	public class DivResponse : MathResponse { }

namespace MessagingSample {
	public class MathService : SoapService {

		/// <summary>
		/// The action urn:math:add routes a message to Add; the other three methods follow the same
		/// pattern.
		/// </summary>
		[SoapMethod("urn:math:add")]
		public AddResponse Add(AddRequest req) {
			AddResponse resp = new AddResponse();
			// For example, x=2 and y=3 give a result of 5.
			resp.result=req.x+req.y;
			return resp;
		}//end method.

		[SoapMethod("urn:math:sub")]
		public SubResponse Sub(SubRequest req) {
			SubResponse resp = new SubResponse();
			resp.result=req.x-req.y;
			return resp;
		}//end method.

		[SoapMethod("urn:math:mul")]
		public MulResponse Mul(MulRequest req) {
			MulResponse resp = new MulResponse();
			resp.result=req.x*req.y;
			return resp;
		}//end method.

		[SoapMethod("urn:math:div")]
		public DivResponse Div(DivRequest req) {
			DivResponse resp = new DivResponse();
			// This is double division, so it throws no exception: x=1 and y=0 give positive
			// infinity, and 0/0 gives NaN.
			resp.result=req.x/req.y;
			return resp;
		}//end method.
	}//end class.
}//end namespace
