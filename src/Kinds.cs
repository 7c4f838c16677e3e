namespace ApiClient
{
    /// <summary>
    /// Status of a reply; its values come from the constant pool.
    /// </summary>
    public enum ResultKind
    {
    }

    /// <summary>
    /// Login method of a connection; its values come from the constant pool.
    /// </summary>
    public enum OptionKind
    {
    }

    /// <summary>
    /// Status tier read from a protocol message header.
    /// </summary>
    public enum StatusPolicy
    {
    }

    /// <summary>
    /// Auth provider of the last login; its values come from the constant pool.
    /// </summary>
    public enum ProcessingStage
    {
    }

    /// <summary>
    /// Currency group sent as a number with a virtual currency request.
    /// </summary>
    public enum CurrencyGroups
    {
    }
}
