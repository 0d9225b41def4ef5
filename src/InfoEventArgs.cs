using System;

namespace SOLRINIX.Bases
{
    public sealed class InfoEventArgs:EventArgs
    {
        public Object Info { get; set; }
        public InfoEventArgs(object value)
        {
            Info = value;
        }
    }
}
