/*
 * Builds a read-only account snapshot from an XML login response. Parse loads the response text
 * into an XmlDocument and passes it to the protected constructor. The constructor walks the root
 * element's direct children and copies each recognised element into its matching property.
 * Unrecognised elements are ignored, and any property whose element never appears keeps its
 * default of null or zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Gaffeine.Data.Enums;

namespace ApiClient
{
    public class UserAccount : DisposableBase
    {
        /// <summary>
        /// The user centers you are logged into.
        /// </summary>
        public int UserCenter { get; private set; }

        /// <summary>
        /// The user roles you have for the current session.
        /// </summary>
        public List<int> Roles { get; private set; }

        /// <summary>
        /// Presence ID of current session.
        /// </summary>
        public string PresenceId { get; private set; }

        /// <summary>
        /// Your current location.
        /// </summary>
        public string LocationId { get; private set; }

        /// <summary>
        /// Current user name.
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// If you are using two-factor authentication.
        /// </summary>
        public SecondaryAuthType AuthType { get; private set; }

        /// <summary>
        /// Current user status.
        /// </summary>
        public string Status { get; private set; }

        public List<string> Aliases { get; private set; }

        public ExternalAccountInfo ExternalAccount { get; private set; }

        public string AccessMask { get; private set; }

        public List<string> PcCafe { get; private set; }

        public List<LicenseInfo> Licenses { get; private set; }

        public string GameAccountId { get; private set; }

        public string LoginName { get; private set; }

        public string Session { get; private set; }
        
        /// <summary>
        /// Protected, so outside callers go through Parse. If an element appears more than once, it
        /// is read again and the later one wins; list-valued properties are replaced by a new list
        /// rather than appended to.
        /// </summary>
        protected UserAccount(XmlDocument response)
        {
            // Only direct children of the root are examined here; nested data is read by the list
            // cases or handed to the info classes.
            foreach (XmlNode xmlNode in response.DocumentElement.ChildNodes)
            {
                var n = xmlNode.Name;

                switch (n)
                {
                    case "UserCenter":
                        // Convert.ToInt32 throws FormatException on empty or non-numeric text and
                        // OverflowException on values outside the int range, which aborts the
                        // whole parse.
                        UserCenter = Convert.ToInt32(xmlNode.InnerText);
                        break;
                    case "Roles":
                        Roles = new List<int>();
                        // Each child becomes one role whatever its element name, so
                        // <Roles><a>3</a><b>7</b></Roles> gives [3, 7]; a non-numeric child throws
                        // as above.
                        foreach (XmlNode child in xmlNode.ChildNodes)
                        {
                            Roles.Add(Convert.ToInt32(child.InnerText));
                        }
                        break;
                    case "PresenceId":
                        PresenceId = xmlNode.InnerText;
                        break;
                    case "LocationId":
                        LocationId = xmlNode.InnerText;
                        break;
                    case "UserName":
                        UserName = xmlNode.InnerText;
                        break;
                    case "AuthType":
                        // TryParse here is case-sensitive and also accepts numeric text such as
                        // "2" even when no named value matches it; when parsing fails, AuthType
                        // keeps its default value.
                        if (Enum.TryParse(xmlNode.InnerText, out SecondaryAuthType AuthTypeParse))
                            AuthType = AuthTypeParse;
                        break;
                    case "Session":
                        Status = xmlNode.InnerText;
                        break;
                    case "Aliases":
                        Aliases = new List<string>();
                        foreach (XmlNode child in xmlNode.ChildNodes)
                        {
                            Aliases.Add(child.InnerText);
                        }
                        break;
                    case "ExternalAccount":
                        // The whole element is handed over, so ExternalAccountInfo reads its own
                        // child fields.
                        ExternalAccount = new ExternalAccountInfo(xmlNode);
                        break;
                    case "AccessMask":
                        AccessMask = xmlNode.InnerText;
                        break;
                    case "PcCafe":
                        PcCafe = new List<string>();
                        foreach (XmlNode child in xmlNode.ChildNodes)
                        {
                            PcCafe.Add(child.InnerText);
                        }
                        break;
                    case "Licenses":
                        Licenses = new List<LicenseInfo>();
                        foreach (XmlNode child in xmlNode.ChildNodes)
                        {
                            // Each child node, whatever its name, is turned into one LicenseInfo.
                            Licenses.Add(new LicenseInfo(child));
                        }
                        break;
                    case "GameAccountId":
                        GameAccountId = xmlNode.InnerText;
                        break;
                    case "LoginName":
                        LoginName = xmlNode.InnerText;
                        break;
                    case "c21515cf39e9eb52b9ff78684e2303d6b":
                        Session = xmlNode.InnerText;
                        break;
                }
            }
        }
        
        public static UserAccount Parse(string response)
        {
            // A null response makes StringReader throw ArgumentNullException, and Load throws
            // XmlException when the text is not well-formed XML. The using block disposes the
            // reader whether or not loading succeeds.
            using (var reader = XmlReader.Create(new StringReader(response)))
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(reader);
                return new UserAccount(xmlDoc);
            }
        }
    }
}
