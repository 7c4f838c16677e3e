/*
 * ErrorInfo holds an error's domain, code and message. Its factory loads the response's Subject as
 * XML and walks the root element's attributes, matching two attribute names to fill Domain and
 * Message. After that walk it assigns Domain from the response's Tier and Message from its Origin,
 * so those are the values returned. ToString formats the three values through a resource string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace ApiClient
{
    public class ErrorInfo
    {
        // Fields
        private int domain;
        private int code;
        private string message;

        // Properties
        public int Domain
        {
            get { return this.domain; }
            set { this.domain = value; }
        }

        public int Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        public static ErrorInfo CreateFromResponse(ProtocolMessage response)
        {
            ErrorInfo result = new ErrorInfo();
            XmlDocument document = new XmlDocument();
            {
                // LoadXml throws XmlException when Subject is not well-formed XML, and nothing
                // here catches it, so it reaches the caller.
                document.LoadXml(response.Subject);
                IEnumerator enumerator = document.DocumentElement.Attributes.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var attribute = (XmlAttribute) ((XmlNode) enumerator.Current);
                        if (string.Equals(attribute.Name, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3224)))
                        {
                            // int.Parse throws FormatException when this attribute value is not
                            // numeric.
                            result.Domain = int.Parse(attribute.Value);
                        }
                        else if (string.Equals(attribute.Name, StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(3289)))
                        {
                            result.Message = attribute.Value;
                        }
                    }
                }
                finally
                {
                    // The finally disposes the enumerator when it implements IDisposable, as a
                    // foreach loop would.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }

                // These two assignments run after the loop and replace whatever it set.
                result.Domain = (int) response.Tier;
                result.Message = response.Origin;
                return result;
            }
        }

        public override string ToString()
        {
            return string.Format(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(7014), this.Domain, this.Code, this.Message);
        }
    }
}
