using System;

namespace EasyExcel
{
	/// <summary>
	/// Attaches the sheet's column label (its header text) to a generated field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class EELabelFieldAttribute : Attribute
	{
		public readonly string content;

		/// <summary>
		/// Stores the text as given, including null.
		/// </summary>
		public EELabelFieldAttribute(string text)
		{
			content = text;
		}

	}
}
