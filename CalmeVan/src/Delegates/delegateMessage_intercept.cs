using System;

namespace CalmeVan.Delegates
{
    /// <summary>
    /// Base handler whose default swallows messages; subclasses override internalHandler.
    /// </summary>
    [Serializable]
    public class delegateMessage_intercept
    {

        public delegateMessage getDelegate
        {
            get { return new delegateMessage(this.internalHandler); }
        }

        public virtual void internalHandler(string msg, DalvitraDevice dev)
        {
            return;
        }
    }
}
