using System;
using System.ComponentModel;

namespace MibeNo.Framework
{
    /// <summary>
    /// Cancellable event arguments carrying a strongly-typed value.
    /// </summary>
    /// <typeparam name="T">Type of the value that the event handles.</typeparam>
    public class ValueEventArgs<T> : CancelEventArgs
    {
        #region Properties

        /// <summary>
        /// Value is read and written through this field only; it starts with the constructor's
        /// payload and stays mutable, so a handler can replace what the raiser later reads back.
        /// </summary>
        private T value;
        /// <summary>
        /// Event payload.
        /// </summary>
        public T Value
        {
            get
            {
                return value;
            }
            set
            {
                // Setting Value does not touch Cancel, so a handler may change the payload and
                // cancel independently.
                this.value = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, which creates an instance that is initially not cancelled.
        /// </summary>
        /// <param name="value">Payload instance.</param>
        public ValueEventArgs(T value)
        {
            // The base constructor leaves Cancel false here.
            this.value = value;
        }

        /// <summary>
        /// Constructor, which creates an instance with the given cancel state.
        /// </summary>
        /// <param name="value">Payload instance.</param>
        /// <param name="cancel">Initial value of the cancel flag.</param>
        public ValueEventArgs(T value, bool cancel)
            : base(cancel)
        {
            this.value = value;
        }

        #endregion
    }
}
