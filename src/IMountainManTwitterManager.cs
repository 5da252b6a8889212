/*
 * Contract for a Twitter wrapper, set up through init with app keys and a callback scheme. It is
 * then used to log in, compose or post tweets with an image path, or send requests whose
 * parameters are string pairs.
 */
using UnityEngine;

public interface IMountainManTwitterManager {

	void init(string consumerKey, string secretKey, string callbackURLScheme);
	bool isLoggedIn();
	void showTweetComposer(string text, string pathToImage, string link);
	void showLoginDialog();
	void performRequest(string requestType, string requestURL, System.Collections.Generic.Dictionary<string, string> requestParams);
	void postStatusUpdate(string text, string pathToImage);
}
