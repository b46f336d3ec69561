/*
 * Describes the SelectMealPromotionByMobileType web method for PromoService: its operation name, a
 * SOAP action built from that name, and a SOAP envelope template.
 */
using System;

namespace com.dalterix.V2.Utility
{
    public class PromoServiceMethod
    {
        /// <summary>
        /// PromoService's constructor reads OP, Action and SoapEnvelope from an instance of this
        /// class.
        /// </summary>
        public class SelectMealPromotionByMobileType
        {
            /// <summary>
            /// OP_Name
            /// </summary>
            public string OP { get { return "SelectMealPromotionByMobileType"; } }
            /// <summary>
            /// Action
            /// </summary>
            public string Action { get { return string.Format("http://tempuri.org/{0}", this.OP); } }
            /// <summary>
            /// 檔案資料格式
            /// </summary>
            public string SoapEnvelope
            {
                get
                {
                    // {0} marks the element named after the operation and {1} the promoType value.
                    // The template is returned as is, without these being filled in.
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
                                <{0} xmlns=""http://tempuri.org/"">
                                  <promoType>{1}</promoType>
                                </{0}>
                            </soap:Body>
                        </soap:Envelope>";
                }
            }
        }
    }
}
