/*
 * Holds a license id and an activation flag parsed from XML, with value equality over both fields.
 */
using System;
using System.Xml;
namespace ApiClient
{
    public class LicenseInfo
    {
        private Int64 licenseId;
        private Boolean activation;
        public LicenseInfo()
        {
            
        }
        public LicenseInfo(System.Xml.XmlNode node) : this()
        {
            foreach (System.Xml.XmlNode child in node.ChildNodes)
            {
                if (child.Name.Equals(@"licenseId"))
                {
                    // Convert.ToInt64 throws on empty or non-numeric text or on a value outside
                    // the Int64 range, while a missing element leaves the id at 0.
                    this.LinceseId = Convert.ToInt64(child.InnerText);
                }
                else if (child.Name.Equals(@"activation"))
                {
                    // Convert.ToBoolean accepts only "true" or "false" in any case, ignoring
                    // surrounding whitespace; text such as "1" throws.
                    this.Activation = Convert.ToBoolean(child.InnerText);
                }
            }
        }
        public Int64 LinceseId
        {
            get { return  licenseId; }
            protected set { licenseId = value; }
        }
        public Boolean Activation
        {
            get { return  activation; }
            protected set { activation = value; }
        }
        public override Boolean Equals(Object obj)
        {
            LicenseInfo other = obj as LicenseInfo;
            if (other == null)
            {
                return false;
            }
            if (this.LinceseId==other.LinceseId)
            {
                return this.Activation==other.Activation;
            }
            return false;
        }
        public override Int32 GetHashCode()
        {
            // In an unchecked context the cast keeps only the low 32 bits of the id, so 4294967301
            // hashes like 5 before the XOR.
            return this.Activation.GetHashCode()^(Int32)this.LinceseId;
        }
        public override String ToString()
        {
            return String.Format(@"licenseId: {0}, activation: {1}", this.LinceseId, this.Activation);
        }
    }
}
