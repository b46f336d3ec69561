/*
 * Each test wraps one operation's method description in a service object and runs WebServiceCaller
 * over it with string arguments. It then parses the envelope text the service keeps and reads the
 * operation element back in the tempuri.org namespace.
 */
using System.Linq;
using System.Xml.Linq;
using com.dalterix.V2.Utility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WebServiceCaller fills an operation's envelope: the operation name, then each argument in
    /// its element, escaped.
    /// </summary>
    public class EnvelopeTests : IClassFixture<Services>
    {
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        public EnvelopeTests(Services services) { }

        [Fact]
        public void ArgumentsGoEscapedIntoTheirElementsUnderTheOperation()
        {
            var service = new MemberService(new MemberServiceMethod.SelectMemberInfo());
            new WebServiceCaller<MemberService>(service).Run(new[] { "A&B", "<p>\"'" });

            // Parsing fails if an argument went in unescaped, and reading an element as a string
            // unescapes it. An exact match therefore shows that the ampersand, angle brackets and
            // quotes made the round trip.
            var operation = XDocument.Parse(service._SoapEnvelopeFormated).Descendants(Tempuri + "SelectMemberInfo").Single();
            Assert.Equal("A&B", (string)operation.Element(Tempuri + "userID"));
            Assert.Equal("<p>\"'", (string)operation.Element(Tempuri + "password"));
            Assert.Equal("http://tempuri.org/SelectMemberInfo", service._Action);
        }

        [Fact]
        public void ATrailingSpaceInAnOperationNameStaysOutOfTheElementName()
        {
            var service = new BookingService(new com.dalterix.V2.Utility.BookingServiceMethod.CancelOrderInfo());
            // The five arguments map, in order, onto the five element names checked below.
            new WebServiceCaller<BookingService>(service).Run(new[] { "A1", "2026-12-20 19:30", "0301001", "0301", "1001" });

            // Single demands exactly one element named CancelOrderInfoForCB, so a match shows the
            // name went in without its trailing space.
            var operation = XDocument.Parse(service._SoapEnvelopeFormated).Descendants(Tempuri + "CancelOrderInfoForCB").Single();
            Assert.Equal(new[] { "memberID", "orderDateTime", "checkNo", "storeID", "orderID" }, operation.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("0301001", (string)operation.Element(Tempuri + "checkNo"));
        }
    }
}
