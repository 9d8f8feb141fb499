/*
 * Calls methods and reads or writes properties on an object by name through Type.InvokeMember, so
 * late-bound objects such as COM automation objects can be used without compiled interfaces. Every
 * overload passes into the four-argument Invoke, adding the BindingFlags for a method call,
 * property get or property set and wrapping a single value in an argument array.
 */
using System.Reflection;

namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// Класс, инкапсулирующий вызов метода, используя Reflection.
	/// </summary>
	public static class Dispatch
	{
		public static object Invoke(string name,
		                            BindingFlags invokeAttr,
		                            object target,
		                            object[] args)
		{
			// Any exception, including one from a null target or a missing member, is caught and
			// turned into null, so a null result can mean failure as well as a real null return.
			try
			{
				System.Type ttarget = target.GetType();
				return ttarget.InvokeMember(name,
				                            invokeAttr,
				                            null,
				                            target,
				                            args);
			}
			catch
			{
				return null;
			}
		}

		public static void SetProp(string name,
		                           object target,
		                           object Val)
		{
			// A property set takes the new value as the argument array's only element; the result
			// of the set is discarded.
			object[] myArray = new object[1];
			myArray[0] = Val;

			Invoke(name, BindingFlags.SetProperty, target, myArray);
		}

		public static object GetProp(string name, object target)
		{
			return Invoke(name, BindingFlags.GetProperty, target, null);
		}

		public static object GetProp(string name, object target, object[] args)
		{
			return Invoke(name, BindingFlags.GetProperty, target, args);
		}

		public static object Invoke(string name, object target)
		{
			return Invoke(name, BindingFlags.InvokeMethod, target, null);
		}

		public static object Invoke(string name,
		                            object target,
		                            object Param1)
		{
			object[] myArray = new object[1];
			myArray[0] = Param1;

			return Invoke(name, BindingFlags.InvokeMethod, target, myArray);
		}

		public static object Invoke(string name,
		                            object target,
		                            object[] args)
		{
			return Invoke(name, BindingFlags.InvokeMethod, target, args);
		}
	}
}
