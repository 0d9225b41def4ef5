/*
 * Event arguments that carry one payload, either as an untyped object paired with the
 * InfoEventHandler delegate or as a typed value through the generic class; both expose it as a
 * settable Info property.
 */
using System;

namespace SOLRINIX.Bases
{
    public delegate void InfoEventHandler(object sender, InfoEventArgs e);

    public sealed class InfoEventArgs:EventArgs
    {
        public Object Info { get; set; }
        public InfoEventArgs(object value)
        {
            Info = value;
        }
    }

    public class InfoEventArgs<T> : EventArgs
    {
        private T _info;
        public T Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }

        public InfoEventArgs(T value)
        {
            this.Info = value;
        }
    }
}
