/*
 * Exposes four arithmetic operations as synchronous SOAP request-response calls through the
 * inherited SoapClient. Each method sends its request object under the action URN on its
 * attribute, waits for the reply envelope and turns its body into the typed response.
 */
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Messaging;
using MessagingSample;

namespace MessagingSample {
	public class MathClient: SoapClient {
		
		public MathClient() {
		}
		
		public MathClient(Microsoft.Web.Services2.Addressing.EndpointReference er):
				base(er) {
		}
		
		[SoapMethodAttribute("urn:math:add")]
		public AddResponse Add(AddRequest req) {
			// The name string matches this method, so the action comes from its attribute.
			SoapEnvelope resEnv = SendRequestResponse("Add", req);
			return (AddResponse) resEnv.GetBodyObject(typeof(AddResponse));
		}
		
		[SoapMethodAttribute("urn:math:sub")]
		public SubResponse Sub(SubRequest req) {
			SoapEnvelope resEnv = SendRequestResponse("Sub", req);
			return (SubResponse) resEnv.GetBodyObject(typeof(SubResponse));
		}
		
		[SoapMethodAttribute("urn:math:mul")]
		public MulResponse Mul(MulRequest req) {
			SoapEnvelope resEnv = SendRequestResponse("Mul", req);
			return (MulResponse) resEnv.GetBodyObject(typeof(MulResponse));
		}
		
		[SoapMethodAttribute("urn:math:div")]
		public DivResponse Div(DivRequest req) {
			SoapEnvelope resEnv = SendRequestResponse("Div", req);
			// The cast relies on the reply body holding a DivResponse.
			return (DivResponse) resEnv.GetBodyObject(typeof(DivResponse));
		}
	}
}
