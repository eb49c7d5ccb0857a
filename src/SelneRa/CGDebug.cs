/*
 * Each method passes its message to the matching UnityEngine.Debug call; errors and both exception
 * overloads go to LogError.
 */
using System;
using UnityEngine;

namespace SelneRa
{
	/// <summary>
	/// The game's logger: every line goes to UnityEngine.Debug. Mask says which feature logs, Priority how much it matters.
	/// </summary>
	public static class CGDebug
	{
		public enum Mask { None, Gameplay, Friends, Sale, Tournament }
		public enum Priority { Low, Mid, High }

		public static void Log(string inMessage, Mask inMask = Mask.None, Priority inPriority = Priority.Low)
		{
			Debug.Log(Format(inMessage, inMask));
		}

		public static void LogWarning(string inMessage, Mask inMask = Mask.None, Priority inPriority = Priority.Mid)
		{
			Debug.LogWarning(Format(inMessage, inMask));
		}

		public static void LogError(string inMessage, Mask inMask = Mask.None, Priority inPriority = Priority.High)
		{
			Debug.LogError(Format(inMessage, inMask));
		}

		/// <summary>
		/// The exception overloads take no mask and prefix "Exception: ". The Exception overload
		/// uses the exception's ToString, so its type, message and stack trace appear.
		/// </summary>
		public static void LogException(string inMessage, Priority inPriority = Priority.High)
		{
			Debug.LogError("Exception: " + inMessage);
		}

		public static void LogException(Exception inException, Priority inPriority = Priority.High)
		{
			Debug.LogError("Exception: " + inException);
		}

		/// <summary>
		/// For example, Mask.Friends with "hi" gives "[Friends] hi", while Mask.None leaves the
		/// message unchanged.
		/// </summary>
		static string Format(string inMessage, Mask inMask)
		{
			return inMask == Mask.None ? inMessage : "[" + inMask + "] " + inMessage;
		}
	}
}
