/*
 * Exposes the inherited date parsing and formatting as a nullable Value property; empty or invalid
 * text reads as null.
 */
using System;

namespace ExControls
{
    public class ExDateTimePicker : ExDateEditor
    {
        public DateTime? Value
        {
            get { return getDate(); }
            set { setDate(value); }
        }
    }
}
