// Stand-in for Stan's Assets' common singleton pattern (SA.Common.Pattern.Singleton).
using UnityEngine;

namespace SA.Common.Pattern
{
	public static class Singleton<T> where T : class, new()
	{
		static T instance;
		static Singleton() { Host.resetting += () => instance = null; }
		public static T Instance => instance ?? (instance = new T());
	}
}
