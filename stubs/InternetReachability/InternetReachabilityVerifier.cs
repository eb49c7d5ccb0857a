// Stand-in for the InternetReachabilityVerifier asset: not the asset; an HTTP GET to REACHABILITY_URL every few seconds (default a refused local port).
using System;
using System.Collections;
using System.Net.Http;
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
	public enum Status { Offline, PendingVerification, Error, NetVerified }

	public delegate void StatusChangedDelegate(Status newStatus);

	static readonly HttpClient mClient = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

	public static InternetReachabilityVerifier Instance { get; private set; }

	public StatusChangedDelegate statusChangedDelegate;

	Status mStatus = Status.PendingVerification;

	public Status status
	{
		get { return mStatus; }
		private set
		{
			if (value == mStatus)
				return;
			mStatus = value;
			if (statusChangedDelegate != null)
				statusChangedDelegate(value);
		}
	}

	// The first one stays the instance (a copy on a later object does not replace it).
	void Awake()
	{
		if (Instance == null)
			Instance = this;
	}

	// Checks at once, then again every few seconds.
	IEnumerator Start()
	{
		while (true)
		{
			Verify();
			yield return new WaitForSeconds(5f);
		}
	}

	// Checks now (synchronously): a success answer verifies the net, another answer is an Error, no answer is Offline.
	public void Verify()
	{
		string url = Environment.GetEnvironmentVariable("REACHABILITY_URL");
		if (string.IsNullOrEmpty(url))
			url = "http://127.0.0.1:9/";
		try
		{
			using (HttpResponseMessage response = mClient.Send(new HttpRequestMessage(HttpMethod.Get, url)))
				status = response.IsSuccessStatusCode ? Status.NetVerified : Status.Error;
		}
		catch (Exception)
		{
			status = Status.Offline;
		}
	}
}
