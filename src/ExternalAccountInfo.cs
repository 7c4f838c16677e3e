/*
 * Holds one external account record read from an XML element, with value equality and a readable
 * text form. The XML constructor walks the element's direct children once and copies each
 * recognised one into a property. Because the setters are protected, only that constructor and
 * subclasses fill the fields, so other callers can only read a parsed instance.
 */
using System;
using System.Xml;
using Gaffeine.Data.Models.NPData;
namespace ApiClient
{
    public class ExternalAccountInfo
    {
        private String authProviderCode;
        private String externalAccountKey;
        private String externalAccountName;
        private String externalAccountData;
        private String externalUserAppKey;
        private ExternalAccountCreateStatus createStatus;
        /// <summary>
        /// The parameterless constructor leaves every string null and CreateStatus at its zero
        /// value; the XML constructor chains to it first.
        /// </summary>
        public ExternalAccountInfo()
        {
            
        }
        public ExternalAccountInfo(System.Xml.XmlNode node) : this()
        {
            // Only direct children are read, matched by exact, case-sensitive name. Unknown
            // children are skipped, a missing child leaves its property at null or the enum
            // default, and a repeated child overwrites the earlier one, so the last occurrence
            // wins.
            foreach (System.Xml.XmlNode child in node.ChildNodes)
            {
                if (child.Name.Equals(@"authProviderCode"))
                {
                    this.AuthProviderCode = child.InnerText;
                }
                else if (child.Name.Equals(@"externalAccountKey"))
                {
                    this.ExternalAccountKey = child.InnerText;
                }
                else if (child.Name.Equals(@"externalAccountName"))
                {
                    this.ExternalAccountName = child.InnerText;
                }
                else if (child.Name.Equals(@"externalAccountData"))
                {
                    this.ExternalAccountData = child.InnerText;
                }
                else if (child.Name.Equals(@"externalUserAppKey"))
                {
                    this.ExternalUserAppKey = child.InnerText;
                }
                else if (child.Name.Equals(@"createStatus"))
                {
                    // Parsing is case-sensitive, so the text must match a member name exactly or
                    // be a number; any other text, including an empty element, makes Enum.Parse
                    // throw and ends construction.
                    this.CreateStatus = (ExternalAccountCreateStatus)Enum.Parse(typeof(ExternalAccountCreateStatus), child.InnerText, false);
                }
            }
        }
        public String AuthProviderCode
        {
            get { return  authProviderCode; }
            protected set { authProviderCode = value; }
        }
        public String ExternalAccountKey
        {
            get { return  externalAccountKey; }
            protected set { externalAccountKey = value; }
        }
        public String ExternalAccountName
        {
            get { return  externalAccountName; }
            protected set { externalAccountName = value; }
        }
        public String ExternalAccountData
        {
            get { return  externalAccountData; }
            protected set { externalAccountData = value; }
        }
        public String ExternalUserAppKey
        {
            get { return  externalUserAppKey; }
            protected set { externalUserAppKey = value; }
        }
        public ExternalAccountCreateStatus CreateStatus
        {
            get { return  createStatus; }
            protected set { createStatus = value; }
        }
        public override Boolean Equals(Object obj)
        {
            ExternalAccountInfo other = obj as ExternalAccountInfo;
            if (other == null)
            {
                return false;
            }
            // Strings compare by value with ==, so two instances parsed from identical XML are
            // equal; the nested checks stop at the first field that differs.
            if (this.AuthProviderCode==other.AuthProviderCode)
            {
                if (this.ExternalAccountKey==other.ExternalAccountKey)
                {
                    if (this.ExternalAccountName==other.ExternalAccountName)
                    {
                        if (this.ExternalAccountData==other.ExternalAccountData)
                        {
                            if (this.ExternalUserAppKey==other.ExternalUserAppKey)
                            {
                                return this.CreateStatus==other.CreateStatus;
                            }
                        }
                    }
                }
            }
            return false;
        }
        public override Int32 GetHashCode()
        {
            // XORs the hashes of the same six fields that Equals compares, so equal instances
            // yield the same hash.
            return this.AuthProviderCode.GetHashCode()^this.ExternalAccountKey.GetHashCode()^this.ExternalAccountName.GetHashCode()^this.ExternalAccountData.GetHashCode()^this.ExternalUserAppKey.GetHashCode()^this.CreateStatus.GetHashCode();
        }
        public override String ToString()
        {
            String format=@"authProviderCode: {0}, externalAccountKey: {1}, externalAccountName: {2}, externalAccountData: {3}, externalUserAppKey: {4}, createStatus: {5}";
            // The array slots follow the placeholder order in the format string; a null property
            // prints as an empty string.
            Object[] args = new Object[6];
            args[0] = this.AuthProviderCode;
            args[1] = this.ExternalAccountKey;
            args[2] = this.ExternalAccountName;
            args[3] = this.ExternalAccountData;
            args[4] = this.ExternalUserAppKey;
            args[5] = this.CreateStatus;
            return String.Format(format, args);
        }
    }
}
