/*
 * IOException type for a failure to open a file, which wraps the underlying cause.
 */
using System.IO;

namespace EvnoTec.ZaldeLix.Customization
{
	public class FileOpenException : IOException
	{
		public FileOpenException(string message, System.Exception inner)
			: base(message, inner)
		{
		}
	}
}
