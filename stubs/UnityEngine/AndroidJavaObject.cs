// Stand-in for Unity's engine (UnityEngine.AndroidJavaObject): not the engine; just enough for the game's scripts to run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// No Java here: every call is recorded in Calls ("class.method(args)"); an object prints as its
	// class and the calls made on it, and startActivity prints the intent it is given.
	public class AndroidJavaObject
	{
		public static readonly List<string> Calls = new List<string>();

		protected string mClassName;
		string mDescription;
		List<string> mSteps = new List<string>();

		public AndroidJavaObject(string className, params object[] args)
		{
			mClassName = className;
			mDescription = args.Length > 0 ? className + "(" + Join(args) + ")" : className;
			Calls.Add("new " + mDescription);
		}
		AndroidJavaObject(string description, bool result) { mClassName = mDescription = description; }

		public void Call(string methodName, params object[] args)
		{
			string step = methodName + "(" + Join(args) + ")";
			mSteps.Add(step);
			Calls.Add(mDescription + "." + step);
			if (methodName == "startActivity") Console.WriteLine("startActivity: " + Join(args));
		}
		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return Result<T>(this + "." + methodName + "()");
		}
		public T CallStatic<T>(string methodName, params object[] args)
		{
			string call = mClassName + "." + methodName + "(" + Join(args) + ")";
			Calls.Add(call);
			return Result<T>(call);
		}
		// A string field reads as its qualified name, e.g. "android.content.Intent.ACTION_SEND".
		public T GetStatic<T>(string fieldName)
		{
			string field = mClassName + "." + fieldName;
			return typeof(T) == typeof(string) ? (T)(object)field : Result<T>(field);
		}

		static T Result<T>(string description) { return typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject(description, true) : default(T); }
		static string Join(object[] args) { return string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString())); }
		public override string ToString() { return mSteps.Count == 0 ? mDescription : mDescription + "{" + string.Join("; ", mSteps) + "}"; }
	}
}
