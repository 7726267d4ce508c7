using System;

namespace fenneRen
{
    /// <summary>
    /// Error handling delegate to allow for more detailed error messaging 
    /// when an exception is thrown while attempting to execute one of the 
    /// thread methods. 
    /// </summary>
    /// <param name="oWorkItem"></param>
    /// <param name="oError"></param>
    public delegate void ThreadErrorHandlerDelegate(ThreadPoolWorkItem oWorkItem, System.Exception oError);
}
