/*
 * Runs the math samples over loopback SOAP-over-TCP. While a shown Form1 reports its endpoint,
 * 001's MathClient must get correct answers there. MathService division must follow IEEE double
 * rules. 002's MathService, once registered with SoapReceivers, must answer 002's MathClient.
 */
extern alias Part001;
extern alias Part002;
using System;
using MessagingSample;
using Microsoft.Web.Services2.Addressing;
using Microsoft.Web.Services2.Messaging;
using Xunit;

public class MathTests {
	[Fact]
	public void TcpServiceShowsItsEndpointAndAnswersMathClient() {
		using (Form1 form = new Form1()) {
			form.Show();
			Assert.Equal("Receiving on... soap.tcp://localhost/request", form.Controls["label1"].Text);
			// The URI names no port, so SoapReceivers.PortOf makes the client connect to 8081.
			Part001::MessagingSample.MathClient client = new Part001::MessagingSample.MathClient(
				new EndpointReference(new Uri("soap.tcp://localhost/request")));
			Assert.Equal(9, client.Add(new AddRequest { x = 6, y = 3 }).result);
			Assert.Equal(3, client.Sub(new SubRequest { x = 6, y = 3 }).result);
			Assert.Equal(18, client.Mul(new MulRequest { x = 6, y = 3 }).result);
			Assert.Equal(2, client.Div(new DivRequest { x = 6, y = 3 }).result);
		}
	}

	[Fact]
	public void DivisionByZeroGivesInfinityAndZeroByZeroNaN() {
		MathService service = new MathService();
		Assert.Equal(double.PositiveInfinity, service.Div(new DivRequest { x = 1, y = 0 }).result);
		// Checked with IsNaN because NaN never equals itself under ==.
		Assert.True(double.IsNaN(service.Div(new DivRequest { x = 0, y = 0 }).result));
	}

	[Fact]
	public void Part002ServiceAnswersPart002Client() {
		EndpointReference endpoint = new EndpointReference(new Uri("soap.tcp://localhost:8083/math002"));
		// A listener on 8083 starts only the first time that port is registered; a later Add just
		// maps the URI to the type.
		SoapReceivers.Add(endpoint, typeof(Part002::MessagingSample.MathService));
		Part002::MessagingSample.MathClient client = new Part002::MessagingSample.MathClient(endpoint);
		Assert.Equal(10, client.Add(new AddRequest { x = 8, y = 2 }).result);
		Assert.Equal(6, client.Sub(new SubRequest { x = 8, y = 2 }).result);
		Assert.Equal(16, client.Mul(new MulRequest { x = 8, y = 2 }).result);
		Assert.Equal(4, client.Div(new DivRequest { x = 8, y = 2 }).result);
	}
}
