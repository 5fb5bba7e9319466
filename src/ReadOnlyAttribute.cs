using System;

/// <summary>
/// Marks a serialized field that the inspector shows but does not let you edit.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ReadOnlyAttribute : Attribute
{
}
