/*
 * Sends each arithmetic request to the service as a SOAP message and waits for the reply. It then
 * reads the typed result from the reply body, and the endpoint given to the constructor sets where
 * messages go.
 */
namespace MessagingSample{
public class MathClient : Microsoft.Web.Services2.Messaging.SoapClient
    {
    public MathClient()
        {
        }
        public MathClient(Microsoft.Web.Services2.Addressing.EndpointReference er):base(er)
        {
        }
        [Microsoft.Web.Services2.Messaging.SoapMethod("urn:math:add")]
        public AddResponse Add(AddRequest req)
        {
            // The name passed here picks which method's SoapMethod action goes on the outgoing
            // message, so it must match this method's name exactly.
            Microsoft.Web.Services2.Messaging.SoapEnvelope respEnv = SendRequestResponse("Add",req);
            // The reply body is read as an AddResponse, the type the service's Add returns.
            return (AddResponse)respEnv.GetBodyObject(typeof(AddResponse));
        }
        
        [Microsoft.Web.Services2.Messaging.SoapMethod("urn:math:sub")]
        public SubResponse Sub(SubRequest req)
        {
            Microsoft.Web.Services2.Messaging.SoapEnvelope respEnv = SendRequestResponse("Sub",req);
            return (SubResponse)respEnv.GetBodyObject(typeof(SubResponse));
        }
        [Microsoft.Web.Services2.Messaging.SoapMethod("urn:math:mul")]
        public MulResponse Mul(MulRequest req)
        {
            Microsoft.Web.Services2.Messaging.SoapEnvelope respEnv = SendRequestResponse("Mul",req);
            return (MulResponse)respEnv.GetBodyObject(typeof(MulResponse));
        }
        [Microsoft.Web.Services2.Messaging.SoapMethod("urn:math:div")]
        public DivResponse Div(DivRequest req)
        {
            Microsoft.Web.Services2.Messaging.SoapEnvelope respEnv = SendRequestResponse("Div",req);
            return (DivResponse)respEnv.GetBodyObject(typeof(DivResponse));
        }
    }
}
