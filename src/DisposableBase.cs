using System;

namespace ApiClient
{
    /// <summary>
    /// Base for resources needing disposal; Dispose does nothing unless overridden.
    /// </summary>
    public abstract class DisposableBase : ResourceBase, IDisposable
    {
        protected DisposableBase()
        {
        }
        public virtual void Dispose()
        {
            
        }
    }
}
