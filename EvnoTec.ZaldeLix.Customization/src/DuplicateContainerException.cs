/*
 * Exception for a duplicate customization container. Only the alias-taking constructor records a
 * conflicting alias, so IsAliasConflict is true only when that alias is non-null.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public class DuplicateContainerException : ExceptionDataMgd
	{
		public bool IsAliasConflict => base.Str["mConflictingAliasName"] != null;

		public string ConflictingAliasName => base.Str["mConflictingAliasName"];

		public DuplicateContainerException()
		{
		}

		public DuplicateContainerException(string conflictingAliasName)
		{
			base.Str["mConflictingAliasName"] = conflictingAliasName;
		}
	}
}
