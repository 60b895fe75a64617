/*
 * Exception with the three standard constructors: none, a message, or a message with an inner
 * exception.
 */
using System;

namespace FENRANIA.WCFDomain.Helpers;

public class RoofParameterIvalidException : Exception
{
    public RoofParameterIvalidException()
    {
    }

    public RoofParameterIvalidException(string message) : base(message)
    {
    }

    public RoofParameterIvalidException(string message, Exception inner) : base(message, inner)
    {
    }
}
