/*
 * Wraps Facebook SDK Graph API calls for the player's identity, profile pictures, friend list, app
 * requests and life requests. Login state is the static fbid, and IsLoggedIn only tests that it is
 * non-empty. The picture, friend and request loads do nothing until GetSelfID has filled it.
 * Friends are stored under the MD5 of their Facebook ID, so lookups hash a raw ID before
 * comparing. Loading the friend list adds each friend first and then starts its server data and
 * picture requests, whose callbacks fill in that stored entry.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;

public class FacebookManager
{
	/// <summary>
	/// Static, so it is shared by every instance; an empty string means signed out.
	/// </summary>
	public static string fbid = string.Empty;
	public static string fbname = string.Empty;

	private const int PICTURE_WIDE = 200;

	public Sprite profilePicture;
	/// <summary>
	/// Entries hold hashed IDs, never the raw ones.
	/// </summary>
	public List<FacebookFriend> facebookFriends = new List<FacebookFriend>();
	public List<FacebookAppRequest> facebookAppRequests = new List<FacebookAppRequest>();

	[Inject]
	public DatabaseManager databaseManager { get; set; }

	[Inject]
	public LoadFriendDataFromServerCommand loadFriendDataFromServerCommand { get; set; }

	public FacebookManager()
	{

	}

	public void AddFacebookFriend(FacebookFriend facebookFriend)
	{
		facebookFriends.Add(facebookFriend);
	}

	public List<FacebookFriend> GetFacebookFriends()
	{
		return facebookFriends;
	}

	public void SetFacebookFriendProfilePicture(string facebookID, Sprite sprite, Action<FacebookFriend> callback = null)
	{
		// Hashes the raw ID and updates only the first matching friend; when there is no match,
		// the callback is not called.
		foreach (FacebookFriend friend in facebookFriends)
		{
			string fbid_md5 = Utils.Md5Sum(facebookID);
			if (friend.GetFacebookID() == fbid_md5)
			{
				friend.SetProfilePicture(sprite);

				if (callback != null)
				{
					callback(friend);
				}
				break;
			}
		}
	}

	//// FRIEND SCORE
	public void AddFacebookFriendScore(string fbid_md5, string rawText, Action<FacebookFriend> callback = null)
	{
		// Unlike the picture setter, this takes an already hashed ID and applies the scores to
		// every matching entry, calling the callback for each.
		for (int i = 0; i < facebookFriends.Count; i++)
		{
			if (facebookFriends[i].GetFacebookID() == fbid_md5)
			{
				facebookFriends[i].AddScoresFromServerData(rawText);
				if (callback != null)
				{
					callback(facebookFriends[i]);
				}
			}
		}
	}

	//// LOGIN
	public void GetSelfID(TweenCallback callback = null, TweenCallback failedCallback = null)
	{
		try
		{
			string query = "/me?fields=id,first_name";
			FB.API(query, HttpMethod.GET, delegate (IGraphResult result)
			{
				// On success the callback runs even if id or first_name is missing; the fields
				// then keep their earlier values.
				if (result != null && string.IsNullOrEmpty(result.Error) && result.ResultDictionary != null)
				{
					// Existing User.
					object idValue;
					if (result.ResultDictionary.TryGetValue("id", out idValue) && !string.IsNullOrEmpty((string)idValue))
					{
						fbid = (string)idValue;
					}

					object firstNameValue;
					if (result.ResultDictionary.TryGetValue("first_name", out firstNameValue) && !string.IsNullOrEmpty((string)firstNameValue))
					{
						fbname = (string)firstNameValue;
					}
					if (callback != null)
					{
						callback();
					}
				}
				else
				{
					// Log error
					if (result != null && result.Error != null)
						Debug.LogError(result.Error);

					if (failedCallback != null)
					{
						failedCallback();
					}
				}
			});
		}
		catch (Exception e)
		{
			Debug.LogError(e.ToString());

			if (failedCallback != null)
			{
				failedCallback();
			}
		}
	}

	//// SELF PROFILE PICTURE
	private void OnSelfProfilePictureRequest(IGraphResult result, TweenCallback callback)
	{
		Debug.Log("LoadSelfProfilePicture");

		// An error, a cancel or a missing texture ends quietly, and the callback is not called.
		if (result != null && string.IsNullOrEmpty(result.Error) && !result.Cancelled)
		{
			if (result.Texture != null)
			{
				// The sprite covers the whole texture with its pivot in the centre.
				profilePicture = Sprite.Create(
									 result.Texture,
									 new Rect(0, 0, result.Texture.width, result.Texture.height),
									 Vector2.one / 2f);
				// Successful load.

				if (callback != null)
				{
					callback();
				}
			}
		}
	}

	public void LoadSelfProfilePicture(TweenCallback callback)
	{
		if (IsLoggedIn())
		{
			FacebookDelegate<IGraphResult> func = (IGraphResult r) =>
			{
				OnSelfProfilePictureRequest(r, callback);
			};

			FB.API(GraphUtil.GetPictureQuery("me", PICTURE_WIDE, PICTURE_WIDE), HttpMethod.GET, func);
		}
	}

	//// FRIEND PROFILE PICTURE
	private void OnFacebookFriendProfilePictureRequest(IGraphResult result, string facebookID, Action<FacebookFriend> callback)
	{
		if (result != null && string.IsNullOrEmpty(result.Error) && !result.Cancelled)
		{
			if (result.Texture != null)
			{
				Sprite sprite = Sprite.Create(
									result.Texture,
									new Rect(0, 0, result.Texture.width, result.Texture.height),
									Vector2.one / 2f);

				// Successful load.
				SetFacebookFriendProfilePicture(facebookID, sprite, callback);
			}
		}
	}

	public void LoadFacebookFriendProfilePicture(string facebookID, Action<FacebookFriend> callback = null)
	{
		if (IsLoggedIn())
		{
			FacebookDelegate<IGraphResult> func = delegate (IGraphResult r)
			{
				OnFacebookFriendProfilePictureRequest(r, facebookID, callback);
			};

			FB.API(GraphUtil.GetPictureQuery(facebookID, PICTURE_WIDE, PICTURE_WIDE), HttpMethod.GET, func);
		}
	}

	//// FRIEND LIST
	public void LoadFacebookFriends(Action<FacebookFriend> friendDataCallback = null, Action<FacebookFriend> profilePictureCallback = null)
	{
		if (IsLoggedIn())
		{
			// Only one page of up to 100 friends is read; the response's paging data is not
			// followed.
			string query = "/me/friends?fields=id,first_name&limit=100";
			FB.API(query, HttpMethod.GET, delegate (IGraphResult result)
			{
				Debug.Log("GetFriendsCallback");

				if (result.Error != null)
				{
					Debug.LogError(result.Error);
					return;
				}

				object resultsVal;
				if (result.ResultDictionary.TryGetValue("data", out resultsVal))
				{
					List<object> results = (List<object>)resultsVal;
					foreach (object item in results)
					{
						Dictionary<string, object> itemDict = (Dictionary<string, object>)item;

						object val;
						val = itemDict["id"];

						// Load friend profile picture and play's data.
						if (val != null)
						{
							string facebookID = (string)val;
							string fbid_md5 = Utils.Md5Sum(facebookID);
							string fbname = (string)itemDict["first_name"];

							// The friend is stored before the two requests start, so their
							// callbacks can find it by hash.
							AddFacebookFriend(new FacebookFriend(fbid_md5, fbname));

							loadFriendDataFromServerCommand.Execute(facebookID, friendDataCallback);
							LoadFacebookFriendProfilePicture(facebookID, profilePictureCallback);
						}
					}
				}
			});
		}
	}

	//// INVITE FRIENDS
	public void InviteFriends()
	{
		string message = "Please check out this game!!";

		// Optionally, filter friends.
		List<object> filters = new List<object>();

		// Only suggest to those who don't already have the app.
		filters.Add("app_non_users");

		FB.AppRequest(
			message,
			null,
			filters,
			null,
			null,
			string.Empty,
			"Invite Friends",
			null
		);
	}

	//// ASK FOR LIFE
	public void AskForLife()
	{
		string message = "Please send me a life!";

		var filters = new List<object>();
		filters.Add("app_users");

		// The data string "askforlife" is what OnGetAppRequest later maps back to ASK_FOR_LIFE.
		FB.AppRequest(
			message,
			null,
			filters,
			null,
			null,
			"askforlife",
			"Ask for Life",
			null
		);
	}

	//// SEND LIFE
	public void SendLife(List<string> fbids)
	{
		// Sends to the given IDs with no filter; the data string "sendlife" maps back to
		// SEND_LIFE.
		FB.AppRequest(
			"Sending you a life!",
			fbids,
			null,
			null,
			null,
			"sendlife",
			"Sending a Life",
			null
		);
	}

	//// GET REQUESTS
	public void GetAppRequests(TweenCallback callback = null)
	{
		if (IsLoggedIn())
		{
			string query = "/me/apprequests";

			// Parsed requests are appended to facebookAppRequests; the list is not cleared here.
			FB.API(query, HttpMethod.GET, delegate (IGraphResult result)
			{
				Debug.Log("GetGameRequestsCallback");

				if (result != null)
				{
					if (!string.IsNullOrEmpty(result.Error))
					{
						Debug.LogError(result.Error);
					}
					else
					{
						object resultsVal;
						// The callback runs only when a data collection is present, so an error or
						// a missing list means no callback.
						if (result.ResultDictionary != null && result.ResultDictionary.TryGetValue("data", out resultsVal) && resultsVal is ICollection<object>)
						{

							ICollection<object> results = (ICollection<object>)resultsVal;
							foreach (object item in results)
							{
								if (!(item is IDictionary<string, object>))
									continue;

								OnGetAppRequest((IDictionary<string, object>)item);
							}
							if (callback != null)
							{
								callback();
							}
						}
					}
				}
			});
		}
	}

	private void OnGetAppRequest(IDictionary<string, object> request)
	{
		// Extract message id.
		object requestId;
		// A request is kept only if it has an id, a data string of "askforlife" or "sendlife", and
		// a from.id; any other request is skipped.
		if (request != null && request.TryGetValue("id", out requestId)
			&& !string.IsNullOrEmpty((string)requestId))
		{
			// Get App Data from JSON and extract Action Type Key and Obtain Ref.
			object appData;
			if (request.TryGetValue("data", out appData) && !string.IsNullOrEmpty((string)appData))
			{
				string appDataString = (string)appData;
				ActionType actionType = appDataString == "askforlife" ? ActionType.ASK_FOR_LIFE
					: appDataString == "sendlife" ? ActionType.SEND_LIFE
					: ActionType.NONE;

				if (actionType != ActionType.NONE)
				{
					object from;
					if (request.TryGetValue("from", out from) && from is IDictionary<string, object>)
					{
						IDictionary<string, object> fromData = (IDictionary<string, object>)from;

						// Extract from Facebook ID.
						object fromFacebookID;
						if (fromData.TryGetValue("id", out fromFacebookID)
							&& !string.IsNullOrEmpty((string)fromFacebookID))
						{
							// Add App Request to List.
							facebookAppRequests.Add(new FacebookAppRequest((string)requestId, (string)fromFacebookID, actionType));
						}
					}
				}
			}
		}
	}

	//// ACCEPT AND SEND LIFE
	public void AcceptRequestsAndSends(List<string> fbids)
	{
		// Send Life to FBIDs.
		SendLife(fbids);

		// Delete each request.
		for (int i = 0; i < fbids.Count; i++)
		{
			DeleteAppRequest(fbids[i]);
		}
	}

	//// DELETE
	public void DeleteAppRequest(string requestId)
	{
		// Issues a Graph DELETE on the ID path; the result is only logged.
		FB.API(requestId, HttpMethod.DELETE, delegate (IGraphResult result)
		{
			Debug.Log(requestId + " deleted");
		});
	}


	public FacebookFriend GetFacebookFriendByID(string fbid)
	{
		// Hashes the raw ID. The first hash match decides the result, and that friend is returned
		// only if it has a non-empty name; otherwise the result is null.
		string fbid_md5 = Utils.Md5Sum(fbid);

		for (int i = 0; i < facebookFriends.Count; i++)
		{
			FacebookFriend item = facebookFriends[i];
			if (item.GetFacebookID() == fbid_md5)
			{
				if (item.GetFacebookName() != string.Empty)
				{
					return item;
				}
				break;
			}
		}
		return null;
	}

	//// SIGN OUT
	public bool IsLoggedIn()
	{
		return fbid != string.Empty;
	}

	public void SignOut()
	{
		// Clears the identity, the picture and the friend list; facebookAppRequests is left as is.
		fbid = string.Empty;
		fbname = string.Empty;
		profilePicture = null;
		facebookFriends.Clear();
	}
}
