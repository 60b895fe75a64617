/*
 * Exception that carries a plain description message for Clipper errors.
 */
using System;

namespace ClipperLib
{
    internal class ClipperException : System.Exception
    {
        public ClipperException(string description) : base(description) { }
    }
}
