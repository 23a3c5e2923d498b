/*
 * Sends x and y to the Tcp Service (or the endpoint URI given third) through 001's MathClient and
 * prints the four results: Example.exe x y [uri]
 */
using System;
using Microsoft.Web.Services2.Addressing;

namespace MessagingSample {
	class Example {
		static void Main(string[] args) {
			double x = double.Parse(args[0]), y = double.Parse(args[1]);
			MathClient client = new MathClient(new EndpointReference(new Uri(args.Length > 2 ? args[2] : "soap.tcp://localhost/request")));
			Console.WriteLine("add " + client.Add(new AddRequest { x = x, y = y }).result);
			Console.WriteLine("sub " + client.Sub(new SubRequest { x = x, y = y }).result);
			Console.WriteLine("mul " + client.Mul(new MulRequest { x = x, y = y }).result);
			Console.WriteLine("div " + client.Div(new DivRequest { x = x, y = y }).result);
		}
	}
}
