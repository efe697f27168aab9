using System;

namespace Ixmebex.Helpers
{

    /// <summary>
    /// Defines a small class which can be used for executing a delegate asynchronously and 
    /// waiting for invokation end
    /// </summary>
    /// <typeparam name="T">Input parameter</typeparam>
    /// <typeparam name="R">Result type</typeparam>
    [Serializable]
    public class AsyncMethodInvoker<T, R>
    {

        private T m_InputParameter;
        private GenericDelegate<T, R> m_MethodToInvoke;
        private AsyncCallback m_MethodToCallBack;

        /// <summary>
        /// Constructor that takes the parameters that are required for invoking the method asynchronously 
        /// </summary>
        /// <param name="InputParameter">Parameter to be passed</param>
        /// <param name="MethodToInvoke">Method to be invoked</param>
        /// <param name="MethodToCallback">Method to be called after the invokation is over</param>
        public AsyncMethodInvoker(T InputParameter, GenericDelegate<T, R> MethodToInvoke, AsyncCallback MethodToCallback)
        {
            this.m_InputParameter = InputParameter;
            this.m_MethodToInvoke = MethodToInvoke;
            this.m_MethodToCallBack = MethodToCallback;
        }

        /// <summary>
        /// Executes the method asynchronously
        /// </summary>
        /// <returns></returns>
        public bool Execute()
        {
            // Returns true only when the call was actually started, not when it finished.
            bool succeeded = false;
            // Fails without starting anything if either delegate is null. The invoker itself is
            // passed as the async state, so the callback can reach it through
            // IAsyncResult.AsyncState.
            if ((((this.m_MethodToInvoke != null) && (this.m_MethodToCallBack != null)) && (this.m_MethodToInvoke.BeginInvoke(this.m_InputParameter, this.m_MethodToCallBack, this) != null)))
            {
                succeeded = true;
            }
            return succeeded;

        }
    }
}
