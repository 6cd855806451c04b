/*
 * Event arguments that carry one value of any type in a settable Data property.
 */
using System;
namespace Common
{
    public class CustomEventArgs<T> : EventArgs
    {
        public CustomEventArgs(T Data)
        {
            this.Data = Data;
        }
        public T Data { get; set; }
    }
}
