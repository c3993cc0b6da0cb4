/*
 * Attribute for properties, allowed once per property and not inherited, carrying an optional
 * InitValue that defaults to null.
 */
using System;

namespace RalneNex.Model.AttributeModel;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
public class DependencyPropertyAttribute : Attribute
{
  public object? InitValue { get; }

  public DependencyPropertyAttribute() : this(null) { }

  public DependencyPropertyAttribute(object? value)
  {
    InitValue = value;
  }
}
