/*
 * Null-tolerant dispatch helpers for System.Action delegates with up to three arguments, so an
 * event with no subscribers can be raised without a null check, plus onceOnly wrappers that pass
 * only the first call through.
 */
using System;

namespace SynoRel
{
	public static class ActionExtension
	{
	
		public static void dispatch(this Action action)
		{
			if (action != null) action(); 
		}
		
		public static void dispatch<T>(this Action<T> action, T param)
		{
			if (action != null) action(param); 
		}
		
		public static void dispatch<T1, T2>(this Action<T1, T2> action, T1 param1, T2 param2)
		{
			if (action != null) action(param1, param2); 
		}
		
		public static void dispatch<T1, T2, T3>(this Action<T1, T2, T3> action, T1 param1, T2 param2, T3 param3)
		{
			if (action != null) action(param1, param2, param3); 
		}
		
		public static Action onceOnly(this Action act)
		{
			// Each returned wrapper captures its own flag, which is set before act runs.
			bool called = false;
			return () => 
			{
				if(!called)
				{
					called = true;
					act();
				}
			};
		}
		
		public static Action<T> onceOnly<T>(this Action<T> act)
		{
			bool called = false;
			return (t) => 
			{
				if(!called)
				{
					called = true;
					act(t);
				}
			};
		}
	}
}
