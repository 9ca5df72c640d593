using Facebook.Unity;
using PlayFab;
using PlayFab.ClientModels;
using RSG;
using System;
using UnityEngine;

public static class LoginService
{
	private const string FACEBOOK_LOGIN_ERROR_MESSAGE = "There's been an error login with Facebook!";
	private const string LINK_FACEBOOK_ACCOUNT_ERROR_MESSAGE = "There's been an error linking this Facebook account!";

	/// <summary>
	/// Init FB SDK and return Facebook as UserType if the SDK was already initialized
	/// </summary>
	public static Promise<UserType> Init()
	{
		var promise = new Promise<UserType>();

		try
		{

			if (!FB.IsInitialized)
			{
				FB.Init(() =>
				{
					// A first initialisation always reports Unregistered. Only a call made after
					// the SDK is already initialised reports Facebook.
					promise.Resolve(UserType.Unregistered);
					FB.ActivateApp();
				});
			}
			else
			{
				promise.Resolve(UserType.Facebook);
			}
		}
		catch (Exception e)
		{
			promise.Reject(e);
		}

		return promise;
	}

	/// <summary>
	/// Login in with device custom ID
	/// </summary>
	public static Promise LoginWithCustomID(string customID = "")
	{
		var promise = new Promise();
		// With CreateAccount set, the first login with an ID creates the account; without a given ID
		// the device identifier keys the player.
		var request = new LoginWithCustomIDRequest { CreateAccount = true, CustomId = string.IsNullOrEmpty(customID) ? SystemInfo.deviceUniqueIdentifier : customID };

		try
		{
			PlayFabClientAPI.LoginWithCustomID(request,
			(LoginResult result) =>
			{
				promise.Resolve();
			},
			(PlayFabError error) =>
			{
				// Only the error message is carried into the rejection.
				promise.Reject(new Exception(error.ErrorMessage));
			});
		}
		catch (Exception e)
		{
			promise.Reject(e);
		}

		return promise;
	}
}
