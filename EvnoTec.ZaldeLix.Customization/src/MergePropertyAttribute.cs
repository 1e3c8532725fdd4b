namespace JalraFen
{
	using System;

	/// <summary>
	/// Marks whether a ribbon element property takes part when elements are merged.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class MergePropertyAttribute : Attribute
	{
		/// <summary>
		/// Gets whether the property is merged.
		/// </summary>
		public bool Merge { get; }

		/// <summary>
		/// AllowMultiple defaults to false, so a property carries at most one of these attributes.
		/// </summary>
		public MergePropertyAttribute(bool merge)
		{
			Merge = merge;
		}
	}
}
