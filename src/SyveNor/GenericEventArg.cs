using System;

namespace SyveNor
{
    /// <summary>
    /// Event arguments that carry one value of type T to the handlers.
    /// </summary>
    public class GenericEventArg<T> : EventArgs
    {
        public GenericEventArg(T data, string description)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
