using System;

namespace Quasario.Client.Annotations
{
	/// <summary>
	/// Marks the method that raises PropertyChanged (INotifyPropertyChanged) for code analysis;
	/// parameterName names the parameter that carries the property's name when it is not the
	/// method's only string parameter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
		public NotifyPropertyChangedInvocatorAttribute()
		{
		}

		public NotifyPropertyChangedInvocatorAttribute(string parameterName)
		{
			ParameterName = parameterName;
		}

		public string ParameterName { get; private set; }
	}
}
