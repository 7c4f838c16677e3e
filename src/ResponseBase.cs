/*
 * Base for the response objects: the constructor records the given ResultKind, and Error holds an
 * XmlMessage that stays null until a caller sets it.
 */
namespace ApiClient
{
    public class ResponseBase
    {
        private ResultKind status;
        private XmlMessage error;
        public ResponseBase(ResultKind g)
        {
            this.Status = g;
        }
        public ResultKind Status
        {
            get { return  status; }
            set { status = value; }
        }
        public XmlMessage Error
        {
            get { return  error; }
            set { error = value; }
        }
    }
}
