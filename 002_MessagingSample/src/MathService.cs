/*
 * Answers four SOAP actions, each routed by its urn:math action to one method. Each method
 * combines the request's x and y and returns the value in a new response object.
 */
namespace MessagingSample{
    public class MathService : Microsoft.Web.Services2.Messaging.SoapService
    {
        /// <summary>
        /// These action strings must match those on the client's methods, or a request finds no
        /// handler here.
        /// </summary>
        [Microsoft.Web.Services2.Messaging.SoapMethod("urn:math:add")]
        public AddResponse Add(AddRequest req){
            AddResponse  res = new AddResponse();
            res.result = req.x + req.y;
            return res;
        }
        [Microsoft.Web.Services2.Messaging.SoapMethod("urn:math:sub")]
        public SubResponse Sub(SubRequest req){
            SubResponse res = new SubResponse();
            res.result = req.x - req.y;
            return res;
        }
        [Microsoft.Web.Services2.Messaging.SoapMethod("urn:math:mul")]
        public MulResponse Mul(MulRequest req){
            MulResponse res = new MulResponse();
            res.result = req.x * req.y;
            return res;
        }

        [Microsoft.Web.Services2.Messaging.SoapMethod("urn:math:div")]
        public DivResponse Div(DivRequest req){
            DivResponse res = new DivResponse();
            // Operand order matters here as in Sub: x is the dividend and y the divisor, so x=6,
            // y=3 gives 2.
            res.result = req.x / req.y;
            return res;
        }
    }
}
