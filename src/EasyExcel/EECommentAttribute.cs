/*
 * Attribute that carries one text string, content, on a property or field.
 */
using System;

namespace EasyExcel
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class EECommentAttribute : Attribute
	{
		public readonly string content;

		public EECommentAttribute(string text)
		{
			content = text;
		}

	}
}
