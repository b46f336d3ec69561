namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// One web service operation: its name, SOAP action and request envelope, as
    /// PromoServiceMethod spells them out. WebServiceCaller.Run fills {0} with the operation name
    /// and {1}, {2}, ... with the arguments, in the order of the argument names given here.
    /// </summary>
    public class ServiceMethod
    {
        private readonly string[] _Arguments;

        public ServiceMethod(string op, params string[] arguments)
        {
            OP = op;
            _Arguments = arguments;
        }

        /// <summary>
        /// OP_Name
        /// </summary>
        public string OP { get; private set; }

        public string Action { get { return string.Format("http://tempuri.org/{0}", this.OP); } }

        public string SoapEnvelope
        {
            get
            {
                string body = "";
                for (int i = 0; i < _Arguments.Length; i++)
                    body += "<" + _Arguments[i] + ">{" + (i + 1) + "}</" + _Arguments[i] + ">";

                return
            @"<?xml version=""1.0"" encoding=""utf-8""?>
                        <soap:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
                            <soap:Header>
                                <Authentication xmlns=""http://tempuri.org/"">
                                    <User>YOUR_SERVICE_USER</User>
                                    <Password>YOUR_SERVICE_PASSWORD</Password>
                                </Authentication>
                            </soap:Header>
                            <soap:Body>
                                <{0} xmlns=""http://tempuri.org/"">" + body + @"</{0}>
                            </soap:Body>
                        </soap:Envelope>";
            }
        }
    }
}
