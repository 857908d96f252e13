using System;
using System.Reflection;

namespace FileCourier.Tests
{
	/// <summary>Reaches a form's private controls and event handlers, as a user's typing and clicks would.</summary>
	public static class Handlers
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, Private).GetValue(form);
		}

		public static void Click(object form, string handler)
		{
			form.GetType().GetMethod(handler, Private).Invoke(form, new object[] {form, EventArgs.Empty});
		}
	}
}
