/*
 * OperationResult bundles a success flag with result data and an ErrorInfo as plain settable
 * properties with no checks tying them together, and ToString formats all three through a resource
 * string.
 */
namespace ApiClient
{
    public class OperationResult
    {
        // Fields
        private bool isSucceed;
        private ResultData data;
        private ErrorInfo error;

        // Properties
        public bool IsSucceed
        {
            get { return this.isSucceed; }
            set { this.isSucceed = value; }
        }

        public ResultData Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        public ErrorInfo Error
        {
            get { return this.error; }
            set { this.error = value; }
        }

        // Methods
        public override string ToString()
        {
            // A null Data or Error formats as an empty string here.
            return string.Format(StringResources.cebdcd28f67bc68e8e7c03483cbdea75f(7099), this.IsSucceed, this.Data, this.Error);
        }
    }
}
