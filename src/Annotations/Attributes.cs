/*
 * Attribute classes that attach a name, a flag or a pattern to code: two take a name string, two
 * carry no data, and two assembly-level ones take a pattern string, each exposed through a
 * read-only property.
 */
using System;

namespace Annotations
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | 
		AttributeTargets.Delegate, AllowMultiple = false)]
	public class TypeNameAttribute : Attribute
	{
		private string _name;

		public TypeNameAttribute(string name)
		{
			_name = name;
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}
	}

	/// <summary>
	/// Without an AttributeUsage, this attribute may go on any target, at most once per target.
	/// </summary>
	public class MemberNameAttribute : Attribute
	{
		private string _name;

		public MemberNameAttribute(string name)
		{
			_name = name;
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}
	}

	public class SkipAttribute : Attribute
	{
		public SkipAttribute()
		{
		}
	}

	public class MarkerAttribute : Attribute
	{
		public MarkerAttribute()
		{
		}
	}

	/// <summary>
	/// This attribute may be applied several times to one assembly, and each instance holds one
	/// pattern.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class IncludePatternAttribute : Attribute
	{
		protected string _pattern = string.Empty;

		public IncludePatternAttribute(string pattern)
		{
			_pattern = pattern;
		}

		public string Pattern
		{
			get { return _pattern; }
		}
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class ExcludePatternAttribute : Attribute
	{
		protected string _pattern = string.Empty;

		public ExcludePatternAttribute(string pattern)
		{
			_pattern = pattern;
		}

		public string Pattern
		{
			get { return _pattern; }
		}
	}
}
