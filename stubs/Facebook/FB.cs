// Stand-in for the Facebook SDK (Facebook.Unity): FB and the result interfaces the game reads.
// Init succeeds; nobody is logged in, so a login reports cancelled, and AppRequest and ShareLink
// answer with an error as without a login; after a login, AppRequest's invite dialog is closed
// without picking anyone, so it reports cancelled. As after the SDK's dialog, these three answer on
// the next frame, not inside the call. Each call logs what it was asked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	public interface IAppRequestResult : IResult
	{
		IEnumerable<string> To { get; }
	}

	class Result : ILoginResult, IShareResult, IAppRequestResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public string PostId { get; set; }
		public IEnumerable<string> To { get; set; }
	}

	public static class FB
	{
		// Not Facebook's: a test sets this so that its next login call succeeds; a login lasts while
		// it stays set.
		public static bool testLoginSucceeds;
		static bool loggedIn;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return loggedIn && testLoginSucceeds; } }

		public static void Init(Action onInitComplete, Action<bool> onHideUnity)
		{
			Debug.Log("FB stand-in: Init");
			IsInitialized = true;
			onInitComplete();
		}

		public static void ActivateApp()
		{
			Debug.Log("FB stand-in: ActivateApp");
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
		{
			Debug.Log("FB stand-in: LogInWithReadPermissions " + string.Join(",", permissions));
			loggedIn = testLoginSucceeds;
			later(() => callback(new Result { Cancelled = !IsLoggedIn, RawResult = IsLoggedIn ? "{\"access_token\":\"test\"}" : "" }));
		}

		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, Action<IAppRequestResult> callback)
		{
			Debug.Log("FB stand-in: AppRequest \"" + title + "\" \"" + message + "\"");
			later(() => callback(new Result { Error = IsLoggedIn ? null : "not logged in", Cancelled = IsLoggedIn }));
		}

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, Action<IShareResult> callback)
		{
			Debug.Log("FB stand-in: ShareLink " + contentURL + " \"" + contentTitle + "\" \"" + contentDescription + "\"");
			later(() => callback(new Result { Error = "not logged in" }));
		}

		static void later(Action answer)
		{
			new GameObject("FB answer").AddComponent<Answer>().answer = answer;
		}
	}

	// Gives an answer on the next frame, then goes.
	class Answer : MonoBehaviour
	{
		public Action answer;

		void Update()
		{
			Destroy(gameObject);
			answer();
		}
	}
}
