/*
 * Adds a settable StatusResponse reply to ResponseBase's status and error, in the same shape as
 * the other variants.
 */
namespace ApiClient
{
    public class TertiaryReplyResponse : ResponseBase
    {
        private StatusResponse reply;
        public TertiaryReplyResponse(ResultKind g) : base(g)
        {
        }
        public StatusResponse Reply
        {
            get { return  reply; }
            set { reply = value; }
        }
    }
}
