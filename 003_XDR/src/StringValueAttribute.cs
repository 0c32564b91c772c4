using System;

/// <summary>
/// A display string for an enum member, read by ChatExtensions.GetString; the last one given wins.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class StringValueAttribute : Attribute
{
	public string Value { get; private set; }

	public StringValueAttribute(string value)
	{
		Value = value;
	}
}
