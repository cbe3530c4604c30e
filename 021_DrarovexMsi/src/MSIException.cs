/*
 * An exception for Windows error codes; each constructor passes its arguments unchanged to
 * Win32Exception, which exposes the code as NativeErrorCode.
 */
using System;
using System.ComponentModel;

namespace Drarovex.Msi;

public class MSIException : Win32Exception
{
	/// <summary>
	/// The base class looks up the message text from the system for this code.
	/// </summary>
	public MSIException(int win32Error)
		: base(win32Error)
	{
	}

	public MSIException(string message)
		: base(message)
	{
	}

	public MSIException(int win32Error, string message)
		: base(win32Error, message)
	{
	}

	public MSIException(string message, Exception inner)
		: base(message, inner)
	{
	}
}
