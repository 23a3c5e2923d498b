/*
 * Hosts 002's MathService at an endpoint of its own, sends it x and y through 002's MathClient and
 * prints the four results: Example.exe x y
 */
extern alias Part002;
using System;
using Microsoft.Web.Services2.Addressing;
using Microsoft.Web.Services2.Messaging;
using Part002::MessagingSample;

class Example {
	static void Main(string[] args) {
		double x = double.Parse(args[0]), y = double.Parse(args[1]);
		EndpointReference endpoint = new EndpointReference(new Uri("soap.tcp://localhost:8082/math"));
		SoapReceivers.Add(endpoint, typeof(MathService));
		MathClient client = new MathClient(endpoint);
		Console.WriteLine("add " + client.Add(new AddRequest { x = x, y = y }).result);
		Console.WriteLine("sub " + client.Sub(new SubRequest { x = x, y = y }).result);
		Console.WriteLine("mul " + client.Mul(new MulRequest { x = x, y = y }).result);
		Console.WriteLine("div " + client.Div(new DivRequest { x = x, y = y }).result);
	}
}
