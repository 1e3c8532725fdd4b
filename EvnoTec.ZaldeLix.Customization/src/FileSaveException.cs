/*
 * IOException type for a failure to save a file, which wraps the underlying cause.
 */
using System;
using System.IO;

namespace EvnoTec.ZaldeLix.Customization
{
	public class FileSaveException : IOException
	{
		public FileSaveException(string message, System.Exception inner)
			: base(message, inner)
		{
		}
	}
}
